// Stand-in for the Windows HID calls of CUSBLib/src/HidDeviceIO.cs, compiled in their place
// off Windows. It emulates one reader plugged in, VID 04D8 and PID 0100, and answers no other IDs.
// The reader keeps its settings in memory for the life of the process, across close and reopen:
// a set command stores what it carries and a get command answers from what is stored, in the
// command layout of CMSRLib.CMsrKeyboardModeCmd.
using System;
using System.Text;

namespace CUSBLib
{
	internal class HidDeviceIO
	{
		private const int READER_VID = 0x04D8;
		private const int READER_PID = 0x0100;
		// Report ID, command code, block number and a 128-byte key map block.
		private const int FEATURE_REPORT_LENGTH = 131;
		private const byte REPLY_FIXED = 0x00;
		private const string FIRMWARE_VERSION = "MSR KB 1.00";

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
		private const byte CODE_SET_FAILURE_PREFIX = 0x4D;
		private const byte CODE_SET_JIS2_MODE = 0x4E;
		private const byte CODE_SET_LANGUAGE_KEYMAP = 0x50;

		/// <summary>
		/// Mode, reader enable, beep, OPOS, polling, SISO.
		/// </summary>
		private static byte[] s_arrbMode = { 1, 1, 1, 0, 1, 0 };
		/// <summary>
		/// Decode TK1-3, start and end sentinels TK1-3, output order, SC and length TK1-3.
		/// </summary>
		private static byte[] s_arrbOutputMode = { 1, 1, 1, (byte)'%', (byte)'?', (byte)';', (byte)'?', (byte)';', (byte)'?', 0, 1, 76, 1, 37, 1, 104 };
		/// <summary>
		/// The 13 strings of codes 0x41 to 0x4D: package prefix and suffix, TK1-3 prefix and
		/// suffix, TK1-3 error, success and failure prefix.
		/// </summary>
		private static byte[][] s_arrbStrings = { new byte[0], new byte[] { 0x0D }, new byte[0], new byte[0], new byte[0], new byte[0], new byte[0], new byte[0], new byte[0], new byte[0], new byte[0], new byte[0], new byte[0] };
		private static byte s_bJis2Lock = 0;
		private static byte[] s_arrbJis2Value = new byte[0];
		private static byte[] s_arrbKeyMap = new byte[512];
		/// <summary>
		/// The code of the reply that the next GetFeature gives.
		/// </summary>
		private static byte s_bReplyCode = CODE_GET_FIRMWARE_VERSION;

		private bool m_blOpen;

		public bool Open(int iVID, int iPID, out int iFeatureLen)
		{
			m_blOpen = (iVID == READER_VID && iPID == READER_PID);
			iFeatureLen = m_blOpen ? FEATURE_REPORT_LENGTH : 0;

			return m_blOpen;
		}

		public bool SetFeature(byte[] arrbData)
		{
			if(!m_blOpen || arrbData.Length != FEATURE_REPORT_LENGTH) return false;

			byte bCode = arrbData[1];
			// After the package-prefix request the next reads give the 14 strings in turn.
			s_bReplyCode = (bCode == CODE_GET_PACKAGE_PREFIX) ? CODE_SET_PACKAGE_PREFIX : bCode;

			switch(bCode)
			{
				case CODE_SET_MODE_READER_BUZZER:
					Array.Copy(arrbData, 2, s_arrbMode, 0, 3);
					break;
				case CODE_SET_MODE:
					s_arrbMode[0] = arrbData[2];
					break;
				case CODE_SET_MODE_POWER_BEEP_OPOS:
					Array.Copy(arrbData, 2, s_arrbMode, 0, 6);
					break;
				case CODE_SET_OUTPUT_MODE:
					Array.Copy(arrbData, 2, s_arrbOutputMode, 0, s_arrbOutputMode.Length);
					break;
				case CODE_SET_JIS2_MODE:
					s_bJis2Lock = arrbData[2];
					s_arrbJis2Value = TakeString(arrbData, 3);
					break;
				case CODE_SET_LANGUAGE_KEYMAP:
					Array.Copy(arrbData, 3, s_arrbKeyMap, arrbData[2] * 128, 128);
					break;
				default:
					if(bCode >= CODE_SET_PACKAGE_PREFIX && bCode <= CODE_SET_FAILURE_PREFIX)
					{
						s_arrbStrings[bCode - CODE_SET_PACKAGE_PREFIX] = TakeString(arrbData, 2);
					}
					break;
			}

			return true;
		}

		public bool GetFeature(byte[] arrbData)
		{
			if(!m_blOpen || arrbData.Length != FEATURE_REPORT_LENGTH) return false;

			byte bCode = s_bReplyCode;
			Array.Clear(arrbData, 0, arrbData.Length);
			arrbData[1] = bCode;
			arrbData[2] = REPLY_FIXED;

			switch(bCode)
			{
				case CODE_GET_FIRMWARE_VERSION:
					PutString(arrbData, Encoding.ASCII.GetBytes(FIRMWARE_VERSION));
					break;
				case CODE_GET_MODE_READER_BUZZER:
					Array.Copy(s_arrbMode, 0, arrbData, 3, 3);
					break;
				case CODE_GET_MODE_POWER_BEEP_OPOS:
					s_arrbMode.CopyTo(arrbData, 3);
					break;
				case CODE_GET_OUTPUT_MODE:
					s_arrbOutputMode.CopyTo(arrbData, 3);
					break;
				case CODE_SET_JIS2_MODE:
					PutString(arrbData, new byte[] { s_bJis2Lock });
					break;
				default:
					if(bCode >= CODE_SET_PACKAGE_PREFIX && bCode <= CODE_SET_FAILURE_PREFIX)
					{
						PutString(arrbData, s_arrbStrings[bCode - CODE_SET_PACKAGE_PREFIX]);
						s_bReplyCode++;
					}
					break;
			}

			return true;
		}

		public void Close()
		{
			m_blOpen = false;
		}

		/// <summary>
		/// A string in a command: its length at iOffset, then its bytes.
		/// </summary>
		private static byte[] TakeString(byte[] arrbData, int iOffset)
		{
			byte[] arrbStr = new byte[arrbData[iOffset]];
			Array.Copy(arrbData, iOffset + 1, arrbStr, 0, arrbStr.Length);
			return arrbStr;
		}

		/// <summary>
		/// A string in a reply: its length at 3, its bytes from 4.
		/// </summary>
		private static void PutString(byte[] arrbData, byte[] arrbStr)
		{
			arrbData[3] = (byte)arrbStr.Length;
			arrbStr.CopyTo(arrbData, 4);
		}
	}
}
