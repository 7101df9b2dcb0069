using System;
using System.Collections.Generic;
using System.Text;

namespace CMSRLib
{
    /// <summary>
    /// Builds the feature-report commands of the reader in keyboard mode. A command is the report
    /// ID, the command code, then its data; a string goes as its length, then its bytes. A reply
    /// is the report ID, the command code, a fixed byte, then its fields. After the package-prefix
    /// request the reader answers the next 14 reads one string each, under the codes
    /// CODE_SET_PACKAGE_PREFIX to CODE_SET_JIS2_MODE in turn.
    /// </summary>
    class CMsrKeyboardModeCmd
    {
        #region Command codes
        private const byte REPORT_ID = 0x00;

        private const byte CODE_GET_FIRMWARE_VERSION = 0x10;
        private const byte CODE_SET_MODE_READER_BUZZER = 0x20;
        private const byte CODE_GET_MODE_READER_BUZZER = 0x21;
        private const byte CODE_SET_MODE = 0x22;
        private const byte CODE_SET_MODE_POWER_BEEP_OPOS = 0x23;
        private const byte CODE_GET_MODE_POWER_BEEP_OPOS = 0x24;
        private const byte CODE_SET_OUTPUT_MODE = 0x30;
        private const byte CODE_GET_OUTPUT_MODE = 0x31;
        private const byte CODE_GET_PACKAGE_PREFIX = 0x40;
        private const byte CODE_SET_PACKAGE_PREFIX = 0x41;
        private const byte CODE_SET_PACKAGE_SUFFIX = 0x42;
        private const byte CODE_SET_PREFIX_TRACK1 = 0x43;
        private const byte CODE_SET_SUFFIX_TRACK1 = 0x44;
        private const byte CODE_SET_PREFIX_TRACK2 = 0x45;
        private const byte CODE_SET_SUFFIX_TRACK2 = 0x46;
        private const byte CODE_SET_PREFIX_TRACK3 = 0x47;
        private const byte CODE_SET_SUFFIX_TRACK3 = 0x48;
        private const byte CODE_SET_TK1_ERR = 0x49;
        private const byte CODE_SET_TK2_ERR = 0x4A;
        private const byte CODE_SET_TK3_ERR = 0x4B;
        private const byte CODE_SET_SUCCESS_PREFIX = 0x4C;
        private const byte CODE_SET_FAILURE_PREFIX = 0x4D;
        private const byte CODE_SET_JIS2_MODE = 0x4E;
        private const byte CODE_SET_LANGUAGE_KEYMAP = 0x50;

        /// <summary>
        /// A key map block carries 128 bytes of the 512-byte map.
        /// </summary>
        private const int KEYMAP_BLOCK_SIZE = 128;
        #endregion

        #region Reader mode
        public byte[] CMD_MJRsetMode(bool blMode)
        {
            return BuildCmd(CODE_SET_MODE, null, Convert.ToByte(blMode));
        }

        public byte[] CMD_MJRsetModePowerBeepOPOS(bool blMode, bool blPwr, bool blBep, bool blOps, byte poll, byte sisoFlag)
        {
            return BuildCmd(CODE_SET_MODE_POWER_BEEP_OPOS, null, Convert.ToByte(blMode), Convert.ToByte(blPwr),
                Convert.ToByte(blBep), Convert.ToByte(blOps), poll, sisoFlag);
        }

        public byte[] CMD_MJRGetModePowerBeepOPOS()
        {
            return BuildCmd(CODE_GET_MODE_POWER_BEEP_OPOS, null);
        }

        public byte[] CMD_getModeReaderBuzzer()
        {
            return BuildCmd(CODE_GET_MODE_READER_BUZZER, null);
        }

        public byte[] CMD_setModeReaderBuzzer(bool blMode, bool blRead, bool blBeep)
        {
            return BuildCmd(CODE_SET_MODE_READER_BUZZER, null, Convert.ToByte(blMode), Convert.ToByte(blRead), Convert.ToByte(blBeep));
        }

        public byte[] CMD_getFirmwareVersion()
        {
            return BuildCmd(CODE_GET_FIRMWARE_VERSION, null);
        }
        #endregion

        #region Output mode
        public byte[] CMD_getMSROutputMode()
        {
            return BuildCmd(CODE_GET_OUTPUT_MODE, null);
        }

        /// <summary>
        /// The data bytes follow the parameter order, the same order in which the reply carries
        /// them after its three-byte header.
        /// </summary>
        public byte[] CMD_setMSROutputMode(byte tk1Decode, byte tk2Decode, byte tk3Decode,
            char tk1SS, char tk1ES, char tk2SS, char tk2ES, char tk3SS, char tk3ES, byte outputOrder,
            byte tk1SC, byte tk1Len, byte tk2SC, byte tk2Len, byte tk3SC, byte tk3Len)
        {
            return BuildCmd(CODE_SET_OUTPUT_MODE, null, tk1Decode, tk2Decode, tk3Decode,
                (byte)tk1SS, (byte)tk1ES, (byte)tk2SS, (byte)tk2ES, (byte)tk3SS, (byte)tk3ES, outputOrder,
                tk1SC, tk1Len, tk2SC, tk2Len, tk3SC, tk3Len);
        }
        #endregion

        #region Package and track strings
        public byte[] CMD_getPackagePrefix()
        {
            return BuildCmd(CODE_GET_PACKAGE_PREFIX, null);
        }

        public byte[] CMD_SetPackagePrefix(string sVal) { return BuildCmd(CODE_SET_PACKAGE_PREFIX, sVal); }
        public byte[] CMD_SetPackageSuffix(string sVal) { return BuildCmd(CODE_SET_PACKAGE_SUFFIX, sVal); }
        public byte[] CMD_SetPrefixTrack1(string sVal) { return BuildCmd(CODE_SET_PREFIX_TRACK1, sVal); }
        public byte[] CMD_SetSuffixTrack1(string sVal) { return BuildCmd(CODE_SET_SUFFIX_TRACK1, sVal); }
        public byte[] CMD_SetPrefixTrack2(string sVal) { return BuildCmd(CODE_SET_PREFIX_TRACK2, sVal); }
        public byte[] CMD_SetSuffixTrack2(string sVal) { return BuildCmd(CODE_SET_SUFFIX_TRACK2, sVal); }
        public byte[] CMD_SetPrefixTrack3(string sVal) { return BuildCmd(CODE_SET_PREFIX_TRACK3, sVal); }
        public byte[] CMD_SetSuffixTrack3(string sVal) { return BuildCmd(CODE_SET_SUFFIX_TRACK3, sVal); }
        public byte[] CMD_SetTK1Err(string sVal) { return BuildCmd(CODE_SET_TK1_ERR, sVal); }
        public byte[] CMD_SetTK2Err(string sVal) { return BuildCmd(CODE_SET_TK2_ERR, sVal); }
        public byte[] CMD_SetTK3Err(string sVal) { return BuildCmd(CODE_SET_TK3_ERR, sVal); }
        public byte[] CMD_SetSuccessPrefix(string sVal) { return BuildCmd(CODE_SET_SUCCESS_PREFIX, sVal); }
        public byte[] CMD_SetFailurePrefix(string sVal) { return BuildCmd(CODE_SET_FAILURE_PREFIX, sVal); }

        /// <summary>
        /// The lock status byte, then the JIS2 value as a string.
        /// </summary>
        public byte[] CMD_SetJis2Mode(byte lockSts, string sVal)
        {
            return BuildCmd(CODE_SET_JIS2_MODE, sVal, lockSts);
        }
        #endregion

        #region Key map
        /// <summary>
        /// Block 0-3 carries bytes block*128 to block*128+127 of the 512-byte map, after the block
        /// number.
        /// </summary>
        public byte[] CMD_setLanguageKeyMap(byte[] arrbKeyMap, byte block)
        {
            byte[] arrbData = new byte[KEYMAP_BLOCK_SIZE + 1];

            arrbData[0] = block;
            Array.Copy(arrbKeyMap, block * KEYMAP_BLOCK_SIZE, arrbData, 1, KEYMAP_BLOCK_SIZE);

            return BuildCmd(CODE_SET_LANGUAGE_KEYMAP, null, arrbData);
        }
        #endregion

        /// <summary>
        /// Gives where the string of a reply lies: the offset of its length byte and of its first
        /// byte. Type is 1 for a reply that carries a string, 0 with -1 offsets for any other code.
        /// </summary>
        public void GetCmdInfo(int iCode, out int iType, out int iLenOffset, out int iDataOffset)
        {
            if (iCode == CODE_GET_FIRMWARE_VERSION || (iCode >= CODE_SET_PACKAGE_PREFIX && iCode <= CODE_SET_JIS2_MODE))
            {
                iType = 1;
                iLenOffset = 3;
                iDataOffset = 4;
            }
            else
            {
                iType = 0;
                iLenOffset = -1;
                iDataOffset = -1;
            }
        }

        /// <summary>
        /// Report ID, command code, the data bytes, then the string, when there is one, as its
        /// length and its ASCII bytes.
        /// </summary>
        private byte[] BuildCmd(byte bCode, string sVal, params byte[] arrbData)
        {
            List<byte> lstCmd = new List<byte>();

            lstCmd.Add(REPORT_ID);
            lstCmd.Add(bCode);
            lstCmd.AddRange(arrbData);

            if (sVal != null)
            {
                byte[] arrbStr = Encoding.ASCII.GetBytes(sVal);
                lstCmd.Add((byte)arrbStr.Length);
                lstCmd.AddRange(arrbStr);
            }

            return lstCmd.ToArray();
        }
    }
}
