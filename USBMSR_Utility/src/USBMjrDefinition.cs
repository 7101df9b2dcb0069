/*
 * Converts between raw reader bytes and display strings. Up to two chosen byte values are swapped
 * for symbol strings, and every other byte is decoded as ASCII. A caller registers the pairs with
 * AddReplaceByteWithString first, because every conversion method reads that same table. The
 * ByteArrayTransString overloads all end in the (array, start, length) form, which collapses CRLF
 * to CR and then maps each byte through ReplaceWithString. ReplaceWithByte turns the symbols in
 * text back into their bytes. Three structs hold report settings as byte, char and bool fields.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace USBMSR_Utility
{
    /// <summary>
    /// 轉換Byte/String用的Class
    /// </summary>
    class StringByteTrans
    {
        #region Fields
        /// <summary>
        /// Parallel arrays: slot i of the byte array pairs with slot i of the symbol array, and
        /// only the first m_iReplAryOffset slots are filled.
        /// </summary>
        private byte[] m_arrReplaceByteVal;
        private string[] m_arrReplaceByteStr;
        /// <summary>
        /// Counts the free slots down from 2, so at most two replacements can ever be registered.
        /// </summary>
        protected int m_CanReplaceByteNum;
        private int m_iReplAryOffset;
        #endregion

        public StringByteTrans(){
            m_iReplAryOffset = 0;
            m_CanReplaceByteNum = 2;
            m_arrReplaceByteVal = new byte[m_CanReplaceByteNum];
            m_arrReplaceByteStr = new string[m_CanReplaceByteNum];
        }

        /// <summary>
        /// 加入要取代的Byte數據和定義取代後的字串
        /// </summary>
        /// <param name="bReplaceByte">要被取代掉的Byte值</param>
        /// <param name="Symbol">要用來代表被取代掉的有效取代代號</param>
        public bool AddReplaceByteWithString(byte bReplaceByte,string Symbol){
            // Once two pairs are stored the count is 0, and later calls return false and leave the
            // table unchanged.
            if (m_CanReplaceByteNum > 0 ){
                m_arrReplaceByteStr[m_iReplAryOffset] = Symbol;
                m_arrReplaceByteVal[m_iReplAryOffset] = bReplaceByte;
                m_iReplAryOffset++;
                m_CanReplaceByteNum--;
                return true;
            } else return false; 
        }

        public bool ByteArrayTransString(byte[] arrData, out string outStr)
        {
            // Null input gives a null string, while the other overloads give an empty string on
            // failure.
            if (arrData != null) return ByteArrayTransString(arrData,0,arrData.Length,out outStr);
            else
            {
                outStr = null;
                return false;
            }
        }

        public bool ByteArrayTransString(byte[] arrData, int startIdx, int iLen,out string outStr)
        {
            int endIdx= -1;
            string strTmp = string.Empty;
            byte[] byteData = null;

            outStr = string.Empty;
            if (arrData == null) return false;
            if( startIdx> 0 ){
                endIdx= startIdx + iLen - 1;
            }
            // Conversion runs on the CRLF-collapsed copy, so the loop bounds come from that copy's
            // length.
            byteData = NewLine2ByteTrans1ByteStr(arrData,startIdx,iLen);
            if (byteData != null)
            {
                endIdx = byteData.Length - 1;
                startIdx = 0;
            }else
            {
                endIdx = -1;
                startIdx = 0;
            }
            for (int i = startIdx; i <= endIdx; i++)
            {
                // Adds one symbol or one ASCII char per byte; e.g. with 0x0D mapped to "<CR>",
                // bytes 41 0D 0A give "A<CR>".
                strTmp = ReplaceWithString(byteData[i]);
                outStr += strTmp;
            }
            byteData=null;
            return true;
        }

        private byte[] NewLine2ByteTrans1ByteStr(byte[] arrData,int start,int iLen)
        {
            string strAsc = string.Empty;
            // ASCII decoding turns bytes above 0x7F into '?', so those bytes reach the table as
            // 0x3F.
            strAsc = Encoding.ASCII.GetString(arrData, start, iLen);
            // Each CRLF pair becomes a single CR, so one line break yields one replacement symbol.
            strAsc = strAsc.Replace("\r\n", "\r");
            return Encoding.ASCII.GetBytes(strAsc);
        }

        public bool ByteArrayTransString(byte[] arrData, int startIdx, out string outStr)
        {
            int endIdx=-1;
            // arrData must be non-null here, because its Length is read before any check.
            int dataLen = arrData.Length;
            int iNullCount=0;

            outStr = string.Empty;
            if ((startIdx < 0) || (startIdx >= dataLen)) return false;
            // Trace: bytes 41 42 00 43 with startIdx 0 reach the zero at index 2, which sets
            // endIdx to 1, so "AB" is converted. A zero right at startIdx leaves endIdx equal to
            // startIdx, so that one byte is converted.
            for (int i = startIdx; i < dataLen; i++){
                if (arrData[i] == 0x00){
                    if (endIdx == -1){
                        endIdx = i;
                        if (i > startIdx) endIdx--;
                    }
                    iNullCount++;
                }
                // Scanning stops at the third zero byte; only the first zero sets endIdx.
                if(iNullCount==3){
                    break;
                }
            }
            // With no zero byte, everything from startIdx to the array end is converted.
            if (endIdx == -1) endIdx = dataLen - 1;
            return ByteArrayTransString(arrData, startIdx, endIdx - startIdx + 1, out outStr);
        }

        /// <summary>
        /// 把Byte用設定好的代表字符義取代，如果沒有取代的Byte就轉成Ascii輸出
        /// </summary>
        /// <param name="bval">原來的Byte數據</param>
        public string ReplaceWithString(byte bval)
        {
            // Entries are checked in the order they were added, so if a byte is registered twice,
            // its first symbol wins.
            for (int i = 0; i < m_iReplAryOffset; i++)
            {
                if (bval == m_arrReplaceByteVal[i])
                {
                    return m_arrReplaceByteStr[i];
                }
            }
            // Unmatched bytes decode as single ASCII chars, and values above 0x7F come out as '?'.
            return Encoding.ASCII.GetString(new byte[] { bval });
        }

        /// <summary>
        /// 把字串中設定好的代表字符還原成原來的Byte字元
        /// </summary>
        /// <param name="sStr">含代表字符的字串</param>
        public string ReplaceWithByte(string sStr)
        {
            string sOldStr = string.Empty;
            string sRepStr = string.Empty;
            int iIndex = -1;
            sOldStr = sStr;
            // Symbols are applied in registration order, each to the text already rewritten by
            // earlier ones; sOldStr carries the running result.
            for (int i = 0; i < m_iReplAryOffset; i++)
            {
                // IndexOf only decides whether to replace; Replace then swaps every occurrence,
                // e.g. "A<CR>B<CR>" becomes "A\rB\r".
                iIndex = sStr.IndexOf(m_arrReplaceByteStr[i], 0);
                if ( iIndex >-1  ){
                    if (m_arrReplaceByteVal[i] == 0x0D )
                    {
                        sRepStr = "\r";
                    }
                    else
                    {
                        // Convert.ToChar gives the char whose code equals the byte value.
                        sRepStr = Convert.ToChar(m_arrReplaceByteVal[i]).ToString();
                    }
                    sStr = sOldStr.Replace(m_arrReplaceByteStr[i], sRepStr);
                }
                sOldStr = sStr;
            }
            return sOldStr;
        }

        /// <summary>
        /// 把ASCII字串轉換成實際正確輸出的Unicode字串
        /// </summary>
        /// <param name="sAscSrc">原來的字串(Ascii)</param>
        /// <returns>實際正確輸出的字串(Unicode)</returns>
        private string AscTransUnicode(string sAscSrc)
        {
            // ASCII 字碼格式物件。
            System.Text.Encoding ascii = System.Text.Encoding.ASCII;
            // Unicode 字碼格式物件。
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;

            // 取得 ASCII 編碼的輸出字串陣列。
            byte[] ascBytes = ascii.GetBytes(sAscSrc);
            // 將 ASCII 編碼的字串陣列轉存成 Unicode 編碼的字串陣列。
            byte[] uniBytes = Encoding.Convert(ascii, unicode, ascBytes);

            // 取得字串長度
            char[] uniChars = new char[unicode.GetCharCount(uniBytes, 0, uniBytes.Length)];
            // 進行解碼並顯示成字串。
            unicode.GetChars(uniBytes, 0, uniBytes.Length, uniChars, 0);
            // Because of the trip through ASCII, any char outside 0–127 in the input is already
            // '?' here.
            string sUniSrc = new string(uniChars);
            return sUniSrc;
        }

        /// <summary>
        /// 把Unicode字轉換成ANSI字串
        /// </summary>
        /// <param name="sUnicSrc">原來的字串(Unicode)</param>
        /// <returns>實際正確輸出的字串(Ansi)</returns>
        private string UnicodeTransAsc(string sUnicSrc)
        {
            // ASCII 字碼格式物件。
            System.Text.Encoding ascii = Encoding.ASCII;
            // Unicode 字碼格式物件。
            System.Text.Encoding unicode = Encoding.Unicode;

            // 取得 Unicode 編碼的輸出字串陣列。
            byte[] unicBytes = unicode.GetBytes(sUnicSrc);
            // 將 Unicode 編碼的字串陣列轉存成 ASCII 編碼的字串陣列。
            byte[] AscBytes = Encoding.Convert(unicode, ascii, unicBytes);

            // 取得字串長度
            char[] asciChars = new char[ascii.GetCharCount(AscBytes, 0, AscBytes.Length)];
            // 進行解碼並顯示成字串。
            ascii.GetChars(AscBytes, 0, AscBytes.Length, asciChars, 0);
            // Any input char outside 0–127 was turned into '?' by the UTF-16 to ASCII conversion.
            string sAscSrc = new string(asciChars);
            return sAscSrc;
        }
    }

    /// <summary>
    /// Output Data Detail
    /// </summary>
    public struct stMSROutputDetail
    {
        /// <summary>
        /// Each track's start and end sentinel is a char, while the other settings are single
        /// bytes.
        /// </summary>
        public Byte RptID;
        public Byte CmdCode;
        public Byte Fixed;
        public Byte TK1Decode;
        public Byte TK2Decode;
        public Byte TK3Decode;
        public char TK1SS;
        public char TK1ES;
        public char TK2SS;
        public char TK2ES;
        public char TK3SS;
        public char TK3ES;
        public Byte OutputOrder;
        public Byte TK1SC;
        public Byte TK1Len;
        public Byte TK2SC;
        public Byte TK2Len;
        public Byte TK3SC;
        public Byte TK3Len;
    }

    public struct stModePowerBeepOPOSPoll
    {
        public Byte RptID;
        public Byte CmdCode;
        public Byte Fixed;
        public Boolean blMode;
        public Boolean blReaderEnable;
        public Boolean blBeepEnable;
        public Boolean blOPOS;
        public Byte polling;
        public Byte sisoFlag;
    }

    public struct stModeReadBeep
    {
        public Byte RptID;
        public Byte CmdCode;
        public Byte Fixed;
        public Boolean blMode;
        public Boolean blReaderEnable;
        public Boolean blBeepEnable;
    }
}
