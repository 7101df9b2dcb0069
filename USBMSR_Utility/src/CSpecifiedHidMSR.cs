/*
 * Drives a HID magnetic stripe reader through feature reports and links it to a WinForms settings
 * screen. Device calls follow one fixed order. DeclareSetFeature creates the shared
 * SpecifiedSetFeature buffer. RefreshSendFeature then loads a command built by CMsrKeyboardModeCmd
 * into that buffer. An ImmediateCommand overload pushes the buffer with SetFeature and, for reads,
 * parses the GetFeature reply. Update writes a language key map taken from a .KEY file, then the
 * reader's strings and output mode, and Restore reads those settings back into a string array. The
 * other methods move control values to and from delimited text lines and fill a language list from
 * .KEY files.
 */
using System;
using System.Text;

using CMSRLib;
using CUSBLib;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace USBMSR_Utility
{
    /// <summary>
    /// Every device method on an instance goes through the same command builder and the same
    /// feature buffer, and every string conversion goes through the same symbol translator.
    /// </summary>
    class CSpecifiedHidMSR
    {

        # region varable define

        /// <summary>
        /// Converts between display strings and device bytes: ReplaceWithByte before writes,
        /// ReplaceWithString and ByteArrayTransString after reads.
        /// </summary>
        private StringByteTrans m_sbt;
        /// <summary>
        /// Builds each command's byte array and, through GetCmdInfo, tells where a reply's length
        /// byte and data begin.
        /// </summary>
        private CMsrKeyboardModeCmd m_KBCmd;
        /// <summary>
        /// Feature report buffer shared by all device commands. It stays null until
        /// DeclareSetFeature runs, and while it is null every send or read returns false or counts
        /// an error.
        /// </summary>
        private SpecifiedSetFeature m_oSetfeature;

        # endregion

        # region public property define

        /// <summary>
        /// Exposes the same translator instance that Restore and Update use, so callers map symbols
        /// the same way the device methods do.
        /// </summary>
        public StringByteTrans SymbolTrans
        {
            get { return m_sbt; }
        } 

        # endregion 

        # region Form function call mothed

        /// <summary>
        /// Leaves the feature buffer null, so DeclareSetFeature must be called with a device before
        /// any command can succeed.
        /// </summary>
        public CSpecifiedHidMSR()
        {
            m_KBCmd = new CMsrKeyboardModeCmd();
            m_sbt = new StringByteTrans();
            m_oSetfeature = null;
        }

        /// <summary>
        /// Fills the combo box with the upper-cased names of the .KEY files in baseDir, without
        /// folder or extension, and prefers JAPANESE as the shown choice. The box is cleared first,
        /// so an empty baseDir leaves it empty.
        /// </summary>
        public void InitialLanuageItems(string baseDir, ComboBox cobx)
        {
            string workStr = string.Empty;
            string itemStr = string.Empty;
            int iStart = 0;
            int iEnd = 0;
            bool blFindJP = false;

            cobx.Items.Clear();

            if (baseDir == string.Empty) return ;

            string[] arrSFiles = Directory.GetFiles(baseDir, "*.KEY");

            for (int j = 0; j < arrSFiles.Length; j++)
            {
                workStr = arrSFiles[j].ToUpper();
                iEnd = workStr.IndexOf(".KEY");

                // Skips baseDir plus one separator character. Example: with baseDir "C:\App"
                // (length 6) and file "C:\APP\JAPANESE.KEY", iStart is 7 and ".KEY" is at 15, so
                // the length is 8 and the item is "JAPANESE".
                iStart = baseDir.Length + 1;
                iEnd = iEnd - iStart;

                if (iStart > 0)
                { 
                    itemStr = workStr.Substring(iStart, iEnd);
                    cobx.Items.Add(itemStr);
                    // Any item that merely contains JAPANESE sets the flag; the text shown
                    // afterwards is always exactly "JAPANESE".
                    if (itemStr.IndexOf("JAPANESE") > -1)
                    {
                        blFindJP = true;
                    }
                }
            }

            // When no name contains JAPANESE, the first file found is selected; with no files
            // nothing is selected.
            if (blFindJP)
                cobx.Text = "JAPANESE";
            else if (cobx.Items.Count > 0)
                cobx.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the non-empty lines of sDir combined with sFileName, or null when the file does
        /// not exist or is empty.
        /// </summary>
        public string[] getHistoryFileList(string sDir, string sFileName)
        {
            string fileSTR = string.Empty;
            string fileResult = string.Empty;

            fileSTR = CTextStreamReadWrite.CombineDirAndFile(sDir, sFileName);
            try
            {
                if (CTextStreamReadWrite.IsFileExist(fileSTR))
                {
                    CTextStreamReadWrite textRW = new CTextStreamReadWrite(fileSTR);
                    fileResult = textRW.Read();
                    if (fileResult.Length > 0)
                    {
                        char[] dp = { '\r', '\n' };
                        // CR and LF are both separators and empty entries are removed, so CRLF
                        // endings and blank lines leave no empty strings.
                        return fileResult.Split(dp, StringSplitOptions.RemoveEmptyEntries);
                    }
                }

                return null;
            }
            catch (Exception cEx)
            {
                throw cEx;
            }
        }

        /// <summary>
        /// Takes the folder of the running program's entry assembly and returns true when that path
        /// is non-empty.
        /// </summary>
        public bool InitialCurrentDirectoryPath(out string sbaseDir)
        {
            sbaseDir = String.Empty;

            Assembly asm = Assembly.GetEntryAssembly();
            sbaseDir = Path.GetDirectoryName(asm.Location);

            if (sbaseDir.Length > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true with the chosen file only when the dialog closes with OK; any other result
        /// gives an empty path.
        /// </summary>
        public bool ShowOpenFileDialog(OpenFileDialog opendlg, out string sDlgTxt)
        {
            DialogResult bResult = opendlg.ShowDialog();

            if (bResult == DialogResult.OK)
            {
                sDlgTxt = opendlg.FileName;
                return true;
            }
            else
            {
                sDlgTxt = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// Same contract as ShowOpenFileDialog, for a save dialog.
        /// </summary>
        public bool ShowSaveFileDialog(SaveFileDialog savedlg, out string sSavePath)
        {
            DialogResult bResult = savedlg.ShowDialog();

            if (bResult == DialogResult.OK)
            {
                sSavePath = savedlg.FileName;
                return true;
            }
            else
            {
                sSavePath = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so a control derived from TextBox, ComboBox or
        /// NumericUpDown does not match and false is returned. A null obx throws at GetType.
        /// </summary>
        public bool SetUIValueFromSaveInfo(object obx, string sValue)
        {
            Type bType = obx.GetType();

            if (bType == typeof(TextBox))
            {
                return SetTextBoxFromSaveInfo(obx, sValue);
            }
            else if (bType == typeof(ComboBox))
            {
                return SetComboBoxFromSaveInfo(obx, sValue); 
            }
            else if (bType == typeof(NumericUpDown))
            {
                return SetNumericUpDownFromSaveInfo(obx, sValue);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the saved text unchanged; false only when obx is null.
        /// </summary>
        private bool SetTextBoxFromSaveInfo(object obx, string sval)
        {
            TextBox txb = null;

            if (obx != null)
                txb = (TextBox)obx;

            if (txb == null)
                return false;
            
            txb.Text = sval;

            return true;
        }

        /// <summary>
        /// A box whose name contains LANGUAGE, in any case, gets the saved text back; every other
        /// combo box expects a saved item index.
        /// </summary>
        private bool SetComboBoxFromSaveInfo(object obx, string sval)
        {
            ComboBox cOB = null;
            string checkStr = string.Empty;
            bool blres = false;
            int iItem = 0;
            int iset = 0;

            if (obx != null)
                cOB = (ComboBox)obx;

            if (cOB == null)
                return false;

            checkStr = cOB.Name.ToUpper();
            if (checkStr.IndexOf("LANGUAGE") > -1)
            {
                cOB.Text = sval;
                blres = true;
            }
            else
            {
                // Non-numeric text throws FormatException here. The index is applied only inside
                // 0..Count-1: with 3 items, "2" selects the third item and "3" returns false.
                iset = Convert.ToInt32(sval);
                iItem = cOB.Items.Count;

                if (iItem > 0 && iset > -1 && iset < iItem)
                {
                    cOB.SelectedIndex = iset;
                    blres = true;
                }
                else
                    blres = false;
            }

            return blres;
        }

        /// <summary>
        /// Restores a track start-count (SC) or length (LEN) box, chosen by its name, with
        /// per-track limits TK1 76, TK2 37, TK3 104 and JIS 69.
        /// </summary>
        private bool SetNumericUpDownFromSaveInfo(object obx, string sval)
        {
            NumericUpDown nudX = null;
            string checkStr = string.Empty;
            bool blres = false;

            int ibx = 0;

            if (obx != null)
                nudX = (NumericUpDown)obx;

            if (nudX == null)
                return false;

            // An empty saved value becomes 1 before conversion.
            if (!(sval.Length > 0))
                sval = "1";

            ibx = Convert.ToInt32(sval);

            checkStr = nudX.Name.ToUpper();
            // SC is tested before LEN, so a name that holds both takes the SC branch.
            if (checkStr.IndexOf("SC") > -1)       //SC
            {
                if (checkStr.IndexOf("TK1") > -1)
                {
                    // In the SC branch an over-limit value resets to 1, so TK1 80 becomes 1, while
                    // the LEN branch clamps to the limit, so TK1 80 becomes 76. Setting Value
                    // outside the control's Minimum..Maximum throws.
                    if (ibx > 76) ibx = 1;
                    nudX.Value = ibx;
                    blres = true;
                }
                else if (checkStr.IndexOf("TK2") > -1)
                {
                    if (ibx > 37) ibx = 1;
                    nudX.Value = ibx;
                    blres = true;
                }
                else if (checkStr.IndexOf("TK3") > -1)
                {
                    if (ibx > 104) ibx = 1;
                    nudX.Value = ibx;
                    blres = true;
                }
                else if (checkStr.IndexOf("JIS") > -1)
                {
                    if (ibx > 69) ibx = 1;
                    nudX.Value = ibx;
                    blres = true;
                }
                else
                {
                    blres = false;
                }
            }
            else if (checkStr.IndexOf("LEN") > -1)      //Len
            {
                if (checkStr.IndexOf("TK1") > -1)
                {
                    if (ibx > 76) ibx = 76;

                    nudX.Value = ibx;
                    blres = true;
                }
                else if (checkStr.IndexOf("TK2") > -1)
                {
                    if (ibx > 37) ibx = 37;
                    
                    nudX.Value = ibx;
                    blres = true;
                }
                else if (checkStr.IndexOf("TK3") > -1)
                {
                    if (ibx > 104) ibx = 104;
                    
                    nudX.Value = ibx;
                    blres = true;
                }
                else if (checkStr.IndexOf("JIS") > -1)
                {
                    if (ibx > 69) ibx = 69;
                    
                    nudX.Value = ibx;
                    blres = true;
                }
                else
                {
                    blres = false;
                }
            }
            else
            {
                // Names with neither SC nor LEN are not restored and return false.
                blres = false;
            }
            return blres;
        }

        /// <summary>
        /// Builds one line of the form name, delimiter, value, dropping the first three characters
        /// of the control name. Example: nudTK1Len holding 40 with "=" gives "TK1Len=40". Names
        /// shorter than three characters throw.
        /// </summary>
        public string GetUIValueToSaveInfo(object obx, string sDelimeter, bool blAddNewLine)
        {
            string sOut = string.Empty;
            string bName = string.Empty;
            int lenStr = 0;

            TextBox txb;
            ComboBox cmb;
            NumericUpDown nud;
            Type bType = obx.GetType();

            if (bType == typeof(TextBox))
            {
                txb = (TextBox)obx;
                bName = txb.Name;

                lenStr = bName.Length - 3;
                sOut = bName.Substring(3, lenStr) + sDelimeter + txb.Text;
            }
            else if (bType == typeof(ComboBox))
            {
                cmb = (ComboBox)obx;
                bName = cmb.Name;

                lenStr = bName.Length - 3;
                // Only the control named exactly cboLanguage saves its text. Other combo boxes
                // save SelectedIndex, which is -1 when nothing is selected.
                if (bName.Equals("cboLanguage"))
                {
                    sOut = bName.Substring(3, lenStr) + sDelimeter + cmb.Text;
                }
                else
                {
                    sOut = bName.Substring(3, lenStr) + sDelimeter + Convert.ToString(cmb.SelectedIndex);
                }
            }
            else if (bType == typeof(NumericUpDown))
            {
                nud = (NumericUpDown)obx;
                bName = nud.Name;

                lenStr = bName.Length - 3;
                // Value is a decimal and is written with any decimal places it has.
                sOut = bName.Substring(3, lenStr) + sDelimeter + Convert.ToString(nud.Value);
            }

            // An unsupported control type still yields an empty string, plus CRLF when a newline
            // is requested.
            if (blAddNewLine)
            {
                sOut += "\r\n";
            }

            return sOut;
        }

        /// <summary>
        /// Returns null for an empty source and drops empty pieces, so consecutive separators never
        /// yield empty entries; sSrc must not be null.
        /// </summary>
        public string[] StringSpilt(string sSrc, char[] arrch)
        {
            if (!(sSrc.Length > 0))
                return null;
            
            return sSrc.Split(arrch, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Reads a saved settings file and replaces each non-empty line with the text after its
        /// first delimiter. Returns true only when the file held exactly iNeedNum such lines.
        /// </summary>
        public bool ReadSaveInfo(string sPath, string Delimeter, int iNeedNum, out string[] arrVal )
        {
            int vstart = -1;
            int valen = 0;
            int iItem = 0;

            string holdStr = "";
            string srcStr = string.Empty;

            CTextStreamReadWrite textRW = null;
            arrVal = null;

            textRW = new CTextStreamReadWrite(sPath);
            srcStr = textRW.Read();

            // Blank lines are dropped here, so values come back in file order without gaps, and
            // the count check below counts only non-empty lines.
            arrVal = StringSpilt(srcStr, new char[] { '\r', '\n' });

            if (arrVal != null)
            {
                for (iItem = 0; iItem < arrVal.Length; iItem++)
                {
                    holdStr = string.Empty;

                    // A delimiter at index 0, or no delimiter, leaves an empty value. Example: for
                    // "TK1Len=40" with "=", the delimiter is at 6, the value starts at 7 with
                    // length 2, giving "40".
                    vstart = arrVal[iItem].IndexOf(Delimeter);
                    if (vstart > 0)
                    {
                        vstart += Delimeter.Length;
                        valen = arrVal[iItem].Length - vstart;

                        if (valen > 0)
                            holdStr = arrVal[iItem].Substring(vstart, valen);
                    }

                    arrVal[iItem] = holdStr;
                }
            }

            // When the line count differs from iNeedNum the result is false, but arrVal still
            // holds the parsed values, or null for an empty file.
            if (arrVal != null && arrVal.Length == iNeedNum)
            {
                if (iItem < iNeedNum)
                    for (; iItem < iNeedNum; iItem++)
                        arrVal[iItem] = string.Empty;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Reads a .KEY file into a 512-byte map, two bytes per line in file order. It stops at 512
        /// bytes or at the first line that is not a key map entry, and unfilled bytes stay zero.
        /// Exceptions from reading or parsing are rethrown to the caller.
        /// </summary>
        public bool LoadLanuage(string sLanuagePath, out byte[] arrbKeyMap)
        {
            CTextStreamReadWrite textRW = null;
            string hString = string.Empty;

            int j = 0;
            int iSmax = 512;        //256 * 2
            arrbKeyMap = null;
            
           try
            {
                textRW = new CTextStreamReadWrite(sLanuagePath);
                hString = textRW.Read();

                string[] resStr = StringSpilt(hString, new char[] { '\r', '\n' });

                if (resStr != null)
                {
                    // The array exists only when the file had at least one non-empty line;
                    // otherwise arrbKeyMap stays null.
                    arrbKeyMap = new byte[iSmax];

                    foreach (string sLin in resStr)
                    {
                        if (j == iSmax)
                        {
                            break;                      //Out of marginer while setting          
                        }
                        // Each line writes its first value at j and its second at j+1. Since j
                        // stays even and below 512, j+1 never leaves the array.
                        if (PrepareLanuageKeyMap(sLin, ref arrbKeyMap[j], ref arrbKeyMap[j + 1]))
                            j += 2;
                        else
                        {
                             // Loading ends at the first line that fails to parse, keeping the
                             // pairs read before it.
                             break;              //this file has other symbol
                        }
                    }

                }

                if (j == iSmax)
                    return true;
                else
                    return true;

            }
            catch (Exception cEx)
            {
                throw cEx;
            }
        }

        /// <summary>
        /// Picks a parser by the line's shape. A line with both '=' and ',' goes to
        /// TokenEquCmaSymbol, a line with only ',' goes to TokenCmaSymbol, and anything else is
        /// refused. Both parsers search from the last '=' and the last ','.
        /// </summary>
        private bool PrepareLanuageKeyMap(string sKeyMapLine, ref byte bCi, ref byte bIi)
        {
            int iEqu = -1;
            int iCma = -1;

            if (sKeyMapLine.Length == 0)
                return false;
    
            sKeyMapLine = sKeyMapLine.ToUpper();

            iEqu = sKeyMapLine.LastIndexOf('=');
            iCma = sKeyMapLine.LastIndexOf(",");

            if (iEqu > -1 && iCma > -1)
            {
                return TokenEquCmaSymbol(sKeyMapLine, out bCi, out bIi);
            }
            else if (iCma > -1)          //dual keymap support
            {
                return TokenCmaSymbol(sKeyMapLine, out bCi, out bIi);
            }
            else
            {
                return false;   
            }
        }

        /// <summary>
        /// Parses a line shaped as text, then digits, then a comma and a value. The value after the
        /// last comma goes to bIi, and the run of decimal digits just before the comma goes to bCi.
        /// An "&amp;H" before the comma makes those digits hex; an "&amp;H" after it makes the
        /// value hex.
        /// </summary>
        private bool TokenCmaSymbol(string sKeyMapLine, out byte bCi, out byte bIi)
        {
            bool blres = false;

            int iCma = -1;
            int iLen = 0;
            int iCi = -1;
            int iIi = -1;
            int iStart = 0;
            int Numtype = 10;

            string subStr = string.Empty;
            string matStr = string.Empty;
            byte[] arrData = null;

            bCi = 0x00;
            bIi = 0x00;

            iLen = sKeyMapLine.Length;

            iCma = sKeyMapLine.LastIndexOf(",");
            if (iCma > -1)
            {
                // Moves past the comma so that iLen becomes the count of characters after it. A
                // trailing comma gives 0 and leaves bIi unparsed, so the method returns false.
                iCma++;
                iLen -= iCma;
            }

            if (iLen > 0)
            {
                subStr = sKeyMapLine.Substring(iCma, iLen).Trim();

                iStart = subStr.IndexOf("&H");
                if (iStart < 0)
                { Numtype = 10; }
                else
                {
                    Numtype = 16;
                    // Convert.ToInt32 with base 16 accepts a 0X prefix, so "&H1E" becomes "0X1E"
                    // and parses as 30. Values above 255 throw OverflowException in
                    // Convert.ToByte.
                    subStr = subStr.Replace("&H", "0X");
                }

                iIi = Convert.ToInt32(subStr, Numtype);
                bIi = Convert.ToByte(iIi);
            }

            ////============= for Code value Computing ======================================

            matStr = sKeyMapLine.Substring(0, iCma - 1);

            iStart = matStr.IndexOf("&H");

            // Scans the text before the comma backwards, collecting decimal digits until the first
            // other byte. Example: "K 65,&H1E" yields "65", so bCi is 65 and bIi is 30; in "K
            // &H41,&H1E" the digits "41" are read as hex, giving 65. A final hex letter, as in
            // &H4F, leaves no digits and the line is refused.
            arrData = Encoding.ASCII.GetBytes(matStr);

            subStr = string.Empty;
            matStr = string.Empty;

            iLen = arrData.Length - 1;

            for (int j = iLen; j >= 0; j--)
            {
                if (arrData[j] >= 0x30 && arrData[j] <= 0x39)
                {
                    matStr = Encoding.ASCII.GetString(arrData, j, 1);
                    subStr = subStr.Insert(0, matStr);
                }
                else
                {
                    break;
                }
            }

            iLen = subStr.Length;
            if (iLen > 0)
            {
                if (iStart < 0)
                { Numtype = 10; }
                else
                {
                    Numtype = 16;
                    subStr = subStr.Replace("&H", "0X");
                }

                iCi = Convert.ToInt32(subStr, Numtype);
                bCi = Convert.ToByte(iCi);
            }

            // Both values must have parsed. Either one still at -1 makes the line a failure and
            // ends LoadLanuage's loop.
            if (iIi > -1 && iCi > -1)
                blres = true;
            else
                blres = false;

            return blres;
        }

        /// <summary>
        /// Parses a line of the form name = code, value. Text between the last '=' and the last ','
        /// becomes bCi, and text after the last ',' becomes bIi, each read as decimal or, with
        /// "&amp;H", as hex. Example: "A=&amp;H41,30" gives bCi 65 and bIi 30. A '=' after the last
        /// ',' leaves bCi unparsed and returns false.
        /// </summary>
        private bool TokenEquCmaSymbol(string sKeyMapLine, out byte bCi, out byte bIi)
        {
            int iEqu = -1;
            int iCma = -1;

            int iLen = 0;
            int iCi = -1;
            int iIi = -1;
            int iStart = 0;
            int Numtype = 10;

            string hString = string.Empty;

            bCi = 0x00;
            bIi = 0x00;

            sKeyMapLine = sKeyMapLine.ToUpper();

            iEqu = sKeyMapLine.LastIndexOf('=');
            iCma = sKeyMapLine.LastIndexOf(",");

            // After the increment iEqu points just past '=', so iLen is the length of the text
            // between '=' and ','.
            iEqu++;
            iLen = iCma - iEqu;

            if (iLen > 0)
            {
                hString = sKeyMapLine.Substring(iEqu, iLen).Trim();

                iStart = hString.IndexOf("&H");
                if (iStart < 0)
                { Numtype = 10; }
                else
                {
                    Numtype = 16;
                    hString = hString.Replace("&H", "0X");
                }

                iCi = Convert.ToInt32(hString, Numtype);
                bCi = Convert.ToByte(iCi);
            }

            iLen = sKeyMapLine.Length;

            iCma++;
            iLen -= iCma;

            if (iLen > 0)
            {
                hString = sKeyMapLine.Substring(iCma, iLen).Trim();

                iStart = hString.IndexOf("&H");
                if (iStart < 0)
                { Numtype = 10; }
                else
                {
                    Numtype = 16;
                    hString = hString.Replace("&H", "0X");
                }

                iIi = Convert.ToInt32(hString, Numtype);
                bIi = Convert.ToByte(iIi);
            }

            if (iIi > -1 && iCi > -1)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sends the mode command and reports success only when both the buffer fill and SetFeature
        /// worked.
        /// </summary>
        public bool setMJRSetting(SpecifiedHidUsbDevice oUsb, bool blMode)
        {
            int errCount = 0;
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_MJRsetMode(blMode), ref errCount);

            if (errCount == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes mode, power, beep, OPOS, polling and SISO flag in a single command, with the same
        /// success rule as setMJRSetting.
        /// </summary>
        public bool setMJRSettingMdPrBpOpPl(SpecifiedHidUsbDevice oUsb, bool blMode, bool blPwr, bool blBep, bool blOps, byte poll, byte sisoFlag)
        {
            int errCount = 0;
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_MJRsetModePowerBeepOPOS(blMode, blPwr, blBep, blOps, poll, sisoFlag), ref errCount);

            if (errCount == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the same six settings back. The outputs stay false or zero unless the command and
        /// its reply both succeed.
        /// </summary>
        public bool GetMJRMdPrBpOpPl(SpecifiedHidUsbDevice oUsb, out bool blMode, out bool blRead, out bool blBeep, out bool blOpos, out byte poll, out byte sisoFlag)
        {
            bool dRes = false;

            blMode = false;
            blRead = false;
            blBeep = false;
            blOpos = false;
            poll = 0x00;
            sisoFlag = 0x00;

            stModePowerBeepOPOSPoll param;
            if (RefreshSendFeature(m_KBCmd.CMD_MJRGetModePowerBeepOPOS()) == true)
                dRes = ImmediateCommand(oUsb, out param);
            else
                param = new stModePowerBeepOPOSPoll();

            if (dRes == true)
            {
                blMode = param.blMode;
                blRead = param.blReaderEnable;
                blBeep = param.blBeepEnable;
                blOpos = param.blOPOS;
                poll = param.polling;
                sisoFlag = param.sisoFlag;
            }

            return dRes;
        }
        
        /// <summary>
        /// Reads the mode, reader-enable and beep flags; all three outputs stay false on any
        /// failure.
        /// </summary>
        public bool GetMSRSetting(SpecifiedHidUsbDevice oUsb, out bool blMode, out bool blRead, out bool blBeep) 
        {
            bool dRes = false;
            
            blMode = false;
            blRead = false;
            blBeep = false;

            stModeReadBeep param;
            if (RefreshSendFeature(m_KBCmd.CMD_getModeReaderBuzzer()) == true)
                dRes = ImmediateCommand(oUsb, out param);
            else
                param = new stModeReadBeep();

            if (dRes == true)
            {
                blMode = param.blMode;
                blRead = param.blReaderEnable;
                blBeep = param.blBeepEnable;
            }
            
            return dRes;
        }

        /// <summary>
        /// Writes the three flags read by GetMSRSetting in one command.
        /// </summary>
        public bool SetMSRSetting(SpecifiedHidUsbDevice oUsb, bool blMode, bool blRead, bool blBeep)
        {
            int errCount = 0;
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_setModeReaderBuzzer(blMode, blRead, blBeep), ref errCount);

            if (errCount == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The version reply is decoded as plain ASCII without symbol translation; sFv is empty on
        /// failure.
        /// </summary>
        public bool GetFirmwareVersion(SpecifiedHidUsbDevice oUsb, out string sFv)
        {
            bool blRes = false;

            blRes = RefreshSendFeature(m_KBCmd.CMD_getFirmwareVersion());
            if (blRes)
                blRes = ImmediateCommand(oUsb, false, out sFv);
            else
                sFv = string.Empty;

            return blRes;
        }

        /// <summary>
        /// Reads the device settings into 31 strings. Indexes 0-13 are package strings read one
        /// reply after another, following a single package-prefix request. Indexes 14-29 are the 16
        /// output-mode fields, and index 30 stays null. If iPropNum is not 31, nothing is read and
        /// iPropNum itself is returned. Otherwise the return value is the number of failed reads.
        /// </summary>
        public int Restore(SpecifiedHidUsbDevice oUsb, int iPropNum, out string[] arrsVal)
        {
            int errCount = 0;
            int iCountItem = 31;
            int iOrder = 0;
            bool blRes = false; 
            // Last package-string index. The loop runs for 0 through 13, giving 14 reads.
            int iTopick = 13;

            arrsVal = new string[iCountItem];

            if (iPropNum != iCountItem)
                return iPropNum;

            stMSROutputDetail param;

            // One package-prefix request is followed by 14 GetFeature calls with no new SetFeature
            // between them, each stored as the next string.
            if (RefreshSendFeature(m_KBCmd.CMD_getPackagePrefix()))
            {
                // If this request fails, the loop is skipped, iOrder stays 0 and no error is
                // counted for it, so the output-mode values below land at indexes 0-15.
                if (ImmediateCommand(oUsb))
                {
                    for (byte j = 0x00; j <= iTopick; j++)
                    {
                        blRes = ReplaceGetFeatureWithSymbol(oUsb.GetFeature(), true, out arrsVal[iOrder++]);

                        if (blRes)
                        {
                            if (j == iTopick)
                            {
                                byte[] arrB = Encoding.ASCII.GetBytes(arrsVal[iTopick]);
                                // Turns the first byte of the last package string into an ASCII
                                // digit, so a raw 0x02 becomes '2' (0x32).
                                arrB[0] += 0x30;
                                arrsVal[iTopick] = Encoding.ASCII.GetString(arrB);
                            }
                        }

                        if (!blRes)
                            errCount += 1;
                    }
                }
            }

            // On failure the output-mode struct keeps its default values and errCount rises by
            // one. The strings below are written either way.
            RestoreOutputMode(oUsb, m_KBCmd.CMD_getMSROutputMode(), ref errCount, out param);

                        arrsVal[iOrder++] = param.TK1Decode.ToString();
                        arrsVal[iOrder++] = param.TK2Decode.ToString();
                        arrsVal[iOrder++] = param.TK3Decode.ToString();
                        arrsVal[iOrder++] = param.OutputOrder.ToString();

                        // Sentinel characters go back through the symbol translator, the reverse
                        // of PrepareSentrySymbolTransByte in Update.
                        arrsVal[iOrder++] = this.m_sbt.ReplaceWithString(Convert.ToByte(param.TK1SS));
                        arrsVal[iOrder++] = this.m_sbt.ReplaceWithString(Convert.ToByte(param.TK1ES));
                        arrsVal[iOrder++] = this.m_sbt.ReplaceWithString(Convert.ToByte(param.TK2SS));
                        arrsVal[iOrder++] = this.m_sbt.ReplaceWithString(Convert.ToByte(param.TK2ES));
                        arrsVal[iOrder++] = this.m_sbt.ReplaceWithString(Convert.ToByte(param.TK3SS));
                        arrsVal[iOrder++] = this.m_sbt.ReplaceWithString(Convert.ToByte(param.TK3ES));

                        arrsVal[iOrder++] = param.TK1SC.ToString();
                        arrsVal[iOrder++] = param.TK2SC.ToString();
                        arrsVal[iOrder++] = param.TK3SC.ToString();

                        arrsVal[iOrder++] = param.TK1Len.ToString();
                        arrsVal[iOrder++] = param.TK2Len.ToString();
                        arrsVal[iOrder] = param.TK3Len.ToString();
            
            return errCount;
        }

        /// <summary>
        /// Sends an output-mode read and parses the reply, adding one error when either step fails.
        /// </summary>
        private void RestoreOutputMode(SpecifiedHidUsbDevice oUsb, byte[] arrbCmd, ref int iErrCount, out stMSROutputDetail msrOO)
        {
            bool blRes = false;

            if (RefreshSendFeature(arrbCmd))
                blRes = ImmediateCommand(oUsb, out msrOO);
            else
            {
                msrOO = new stMSROutputDetail();
                blRes = false;
            }

            if (!blRes)
                iErrCount += 1;

            arrbCmd = null;
        }

        /// <summary>
        /// Sends one JIS2 mode command and returns 0 or 1 as the error count.
        /// </summary>
        public int UpdateJis2Mode(SpecifiedHidUsbDevice oUsb, byte lockSts, string sVal)
        {
            int errCount = 0;

            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetJis2Mode(lockSts, sVal), ref errCount);

            return errCount;
        }

        /// <summary>
        /// Writes the key map and then every setting from arrsVal, returning the number of failed
        /// commands. Index map: 0-1 package prefix and suffix, 2-7 track 1-3 prefix and suffix
        /// pairs, 8-11 decode and output order, 12 unused, 13-18 sentinels, 19-23 track error
        /// strings and success/failure prefixes, 24-26 SC, 27-29 lengths. This differs from
        /// Restore's layout.
        /// </summary>
        public int Update(SpecifiedHidUsbDevice oUsb, string sKeyMapPath,string[] arrsVal)
        {
            int errCount = 0;
            int orderItem = 0;

            string hStr = string.Empty;
            byte[] arrbCmd = null;
            stMSROutputDetail msrOO;

            msrOO = new stMSROutputDetail();
            
            ////============================= language Keymap =====================================
            this.UpdateLanuage(oUsb, sKeyMapPath, ref errCount);
            ////============================= Package ===================================
            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            // Each string setting is translated to bytes and sent at once as its own command. The
            // numeric and sentinel fields only fill msrOO until the single output-mode command at
            // the end.
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetPackagePrefix(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetPackageSuffix(hStr), ref errCount);
            ////============================= track =====================================
            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetPrefixTrack1(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetSuffixTrack1(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetPrefixTrack2(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetSuffixTrack2(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetPrefixTrack3(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetSuffixTrack3(hStr), ref errCount);

            // Convert.ToByte throws on non-numeric or above-255 text, which ends Update after the
            // string commands already sent.
            msrOO.TK1Decode = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.TK2Decode = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.TK3Decode = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.OutputOrder = Convert.ToByte(arrsVal[orderItem++]);

            ////============================= Sentry Symbol =======================
            orderItem++;     //Fixed

            msrOO.TK1SS = PrepareSentrySymbolTransByte(arrsVal[orderItem++]);
            msrOO.TK1ES = PrepareSentrySymbolTransByte(arrsVal[orderItem++]);
            msrOO.TK2SS = PrepareSentrySymbolTransByte(arrsVal[orderItem++]);
            msrOO.TK2ES = PrepareSentrySymbolTransByte(arrsVal[orderItem++]);
            msrOO.TK3SS = PrepareSentrySymbolTransByte(arrsVal[orderItem++]);
            msrOO.TK3ES = PrepareSentrySymbolTransByte(arrsVal[orderItem++]);
             
            //============================= Message Start/End String===================

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetTK1Err(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetTK2Err(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetTK3Err(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetSuccessPrefix(hStr), ref errCount);

            hStr = m_sbt.ReplaceWithByte(arrsVal[orderItem++]);
            this.UpdateSetFeature(oUsb, m_KBCmd.CMD_SetFailurePrefix(hStr), ref errCount);

            msrOO.TK1SC = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.TK2SC = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.TK3SC = Convert.ToByte(arrsVal[orderItem++]);

            msrOO.TK1Len = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.TK2Len = Convert.ToByte(arrsVal[orderItem++]);
            msrOO.TK3Len = Convert.ToByte(arrsVal[orderItem++]);

            // The argument order is decode bytes, sentinels, output order, then SC/length pairs
            // per track, not the order in which the fields were read from arrsVal.
            arrbCmd = m_KBCmd.CMD_setMSROutputMode(
                            msrOO.TK1Decode,
                            msrOO.TK2Decode,
                            msrOO.TK3Decode,

                            msrOO.TK1SS,
                            msrOO.TK1ES,
                            msrOO.TK2SS,
                            msrOO.TK2ES,
                            msrOO.TK3SS,
                            msrOO.TK3ES,
                            msrOO.OutputOrder,
                            msrOO.TK1SC,
                            msrOO.TK1Len,
                            msrOO.TK2SC,
                            msrOO.TK2Len,
                            msrOO.TK3SC,
                            msrOO.TK3Len
                            );

            this.UpdateSetFeature(oUsb, arrbCmd, ref errCount);
            arrbCmd = null;

            return errCount;
        }

        /// <summary>
        /// Maps a sentinel display string to bytes through the translator and keeps only the first
        /// character; an empty result gives '\0'. Encoding.ASCII turns characters above 0x7F into
        /// '?'.
        /// </summary>
        private char PrepareSentrySymbolTransByte(string sSentry)
        {
            byte[] arrB = null;
            char Ci = '\0';
            string hStr = string.Empty;

            hStr = m_sbt.ReplaceWithByte(sSentry);
            arrB = Encoding.ASCII.GetBytes(hStr);

            if (!(arrB.Length < 1))
            {
                Ci = Convert.ToChar(arrB[0]);
            }
            return Ci;
        }

        /// <summary>
        /// Loads the key map and sends it as four commands with selectors 0x00 to 0x03, each given
        /// the whole 512-byte array. Any exception while loading is swallowed and, like a missing
        /// map, counts as 4 errors.
        /// </summary>
        private void UpdateLanuage(SpecifiedHidUsbDevice oUsb, string sPath, ref int iErrCount)
        {
            bool blRes = false;
            byte[] arrbData = null;

            try
            {
                blRes = LoadLanuage(sPath, out arrbData);
            }
            catch (Exception)
            {
                blRes = false;
            }

            if (blRes && arrbData != null)
            {
                this.UpdateSetFeature(oUsb, m_KBCmd.CMD_setLanguageKeyMap(arrbData, 0x00), ref iErrCount);
                this.UpdateSetFeature(oUsb, m_KBCmd.CMD_setLanguageKeyMap(arrbData, 0x01), ref iErrCount);
                this.UpdateSetFeature(oUsb, m_KBCmd.CMD_setLanguageKeyMap(arrbData, 0x02), ref iErrCount);
                this.UpdateSetFeature(oUsb, m_KBCmd.CMD_setLanguageKeyMap(arrbData, 0x03), ref iErrCount);
            }
            else
            {
                iErrCount += 4;
            }

            arrbData = null;
        }
       
        /// <summary>
        /// The common write path: fill the shared buffer, then push it with SetFeature. Either step
        /// failing adds one to iErrCount.
        /// </summary>
        private void UpdateSetFeature(SpecifiedHidUsbDevice oUsb, byte[] arrbCmd, ref int iErrCount)
        {
            bool blRes = false;

            if (RefreshSendFeature(arrbCmd))
                blRes = ImmediateCommand(oUsb);
            else
                blRes = false;

            if (!blRes)
                iErrCount += 1;
            
            arrbCmd = null;
        }

        /// <summary>
        /// Declare HID Report
        /// </summary>
        /// <param name="oUsb"></param>
        /// <returns>feature report buffer length</returns>
        public int DeclareSetFeature(SpecifiedHidUsbDevice oUsb)
        {
            // Reuses the buffer while its length matches the device's feature report length, and
            // builds a new one for a device with another report length.
            if (m_oSetfeature != null)
            {
                if (m_oSetfeature.BufferLength != oUsb.FeatureReportLength)
                    m_oSetfeature = null;
            }

            if (m_oSetfeature == null)
                m_oSetfeature = new SpecifiedSetFeature(oUsb);

            return m_oSetfeature.BufferLength;
        }

        /// <summary>
        /// Hands the command and its length to the shared buffer's SendFeature. Nothing reaches the
        /// device until an ImmediateCommand overload runs; a null command or an undeclared buffer
        /// returns false.
        /// </summary>
        private bool RefreshSendFeature(byte[] arrbData)
        {
            int iLen = 0;

            if (arrbData == null)
                return false;

            if (m_oSetfeature == null)
                return false;

            iLen = arrbData.Length;

            return m_oSetfeature.SendFeature(arrbData, iLen);
        }

        /// <summary>
        /// Pushes the prepared buffer without reading a reply. It needs a connected device and a
        /// declared buffer.
        /// </summary>
        private bool ImmediateCommand(SpecifiedHidUsbDevice oUsb)
        {
            bool blRes = false;

            if (oUsb.ConnectStatus && m_oSetfeature != null)
                blRes = oUsb.SetFeature(m_oSetfeature.Buffer);
            else
                blRes = false;

            return blRes;
        }

        /// <summary>
        /// Reply layout: report ID, command code, fixed byte, then TK1-3 decode, six sentinel bytes
        /// (start and end for each track), output order, and SC/length pairs for tracks 1-3. That
        /// is 19 bytes, read at indexes 0-18.
        /// </summary>
        private bool ImmediateCommand(SpecifiedHidUsbDevice oUsb, out stMSROutputDetail msrOO)
        {
            bool blRes = false;
            byte[] arrGR = null;

            int j = 0;
             
            msrOO = new stMSROutputDetail();

            // The reply is read only after SetFeature succeeds; otherwise the struct stays at its
            // default values.
            if (oUsb.ConnectStatus && m_oSetfeature != null)
            {
                if (oUsb.SetFeature(m_oSetfeature.Buffer))
                {
                    arrGR = oUsb.GetFeature();

                    if (arrGR != null)
                    {
                        // Fields are read by position without a length check, so GetFeature must
                        // return at least 19 bytes here.
                        msrOO.RptID = arrGR[j++];
                        msrOO.CmdCode = arrGR[j++];
                        msrOO.Fixed = arrGR[j++];

                        msrOO.TK1Decode = arrGR[j++];
                        msrOO.TK2Decode = arrGR[j++];
                        msrOO.TK3Decode = arrGR[j++];

                        msrOO.TK1SS = Convert.ToChar(arrGR[j++]);
                        msrOO.TK1ES = Convert.ToChar(arrGR[j++]);
                        msrOO.TK2SS = Convert.ToChar(arrGR[j++]);
                        msrOO.TK2ES = Convert.ToChar(arrGR[j++]);
                        msrOO.TK3SS = Convert.ToChar(arrGR[j++]);
                        msrOO.TK3ES = Convert.ToChar(arrGR[j++]);

                        msrOO.OutputOrder = arrGR[j++];

                        msrOO.TK1SC = arrGR[j++];
                        msrOO.TK1Len = arrGR[j++];

                        msrOO.TK2SC = arrGR[j++];
                        msrOO.TK2Len = arrGR[j++]; 
                        
                        msrOO.TK3SC = arrGR[j++];
                        msrOO.TK3Len = arrGR[j]; 
                        blRes = true;
                    }
                }
            }

            return blRes;
        }

        /// <summary>
        /// Sends the buffered command and decodes the reply as a string, with or without symbol
        /// translation.
        /// </summary>
        private bool ImmediateCommand(SpecifiedHidUsbDevice oUsb, bool blGetFeatureByteTransSymbo, out string sOut)
        {
            bool blRes = false;
            sOut = string.Empty;

            if (oUsb.ConnectStatus && m_oSetfeature != null)
            {
                if (oUsb.SetFeature(m_oSetfeature.Buffer))
                {
                    blRes = ReplaceGetFeatureWithSymbol(oUsb.GetFeature(), blGetFeatureByteTransSymbo, out sOut);
                }
            }

            return blRes;
        }

        /// <summary>
        /// Locates the reply's data from its command code at byte 1. GetCmdInfo gives the index of
        /// the length byte (iPoint) and of the first data byte (iEnd). Example: with iPoint 2, iEnd
        /// 3 and a length byte of 4, bytes 3-6 are decoded.
        /// </summary>
        private bool ReplaceGetFeatureWithSymbol(byte[] arrbGetfeat, bool blTransSymbo, out string sFeatureStr)
        {
            int iPoint = -1;
            int iEnd = -1;
            int iCmdTyp = -1;
            int iLen = -1;

            bool blRes = false;

            sFeatureStr = string.Empty;

            if (arrbGetfeat == null)
                return false;

            m_KBCmd.GetCmdInfo(arrbGetfeat[1], out iCmdTyp, out iPoint, out iEnd);

            if (!(iPoint < 0))
            {
                iLen = arrbGetfeat[iPoint];
            }
            else
            {
                iLen = 0x00;
            }

            // A zero length, or no known length or data position, leaves the string empty. The
            // result is false only for a null reply; an empty string still counts as success.
            if (iLen > 0 && iEnd > -1)
            {
                if (blTransSymbo)
                {
                    blRes = this.m_sbt.ByteArrayTransString(arrbGetfeat, iEnd, iLen, out sFeatureStr);
                }
                else
                {
                    sFeatureStr = Encoding.ASCII.GetString(arrbGetfeat, iEnd, iLen);
                }
            }

            blRes = true;
            arrbGetfeat = null;
            return blRes;
        }

        /// <summary>
        /// Reply bytes 3-8 hold the mode, reader, beep and OPOS flags, where any nonzero byte is
        /// true, followed by polling and the SISO flag.
        /// </summary>
        private bool ImmediateCommand(SpecifiedHidUsbDevice oUsb, out stModePowerBeepOPOSPoll mpbop)
        {
            bool blRes = false;
            int iItem = 0;

            mpbop = new stModePowerBeepOPOSPoll();

            if (oUsb.ConnectStatus && m_oSetfeature != null)
            {
                if (oUsb.SetFeature(m_oSetfeature.Buffer))
                {
                    byte[] arrGR = oUsb.GetFeature();

                    if (arrGR != null)
                    {
                        mpbop.RptID = arrGR[iItem++];
                        mpbop.CmdCode = arrGR[iItem++];
                        mpbop.Fixed = arrGR[iItem++];

                        mpbop.blMode = Convert.ToBoolean(arrGR[iItem++]);
                        mpbop.blReaderEnable = Convert.ToBoolean(arrGR[iItem++]);
                        mpbop.blBeepEnable = Convert.ToBoolean(arrGR[iItem++]);
                        mpbop.blOPOS = Convert.ToBoolean(arrGR[iItem++]);
                        mpbop.polling = arrGR[iItem++];
                        mpbop.sisoFlag = arrGR[iItem++];

                        blRes = true;
                    } 
                }
            }

            return blRes;
        }

        /// <summary>
        /// Reply bytes 3-5 hold the mode, reader and beep flags; any nonzero byte reads as true.
        /// </summary>
        private bool ImmediateCommand(SpecifiedHidUsbDevice oUsb, out stModeReadBeep mrb)
        {
            bool blRes = false;
            int iItem = 0;

            mrb = new stModeReadBeep();

            if (oUsb.ConnectStatus && m_oSetfeature != null)
            {
                if (oUsb.SetFeature(m_oSetfeature.Buffer))
                {
                    byte[] arrGR = oUsb.GetFeature();

                    if (arrGR != null)
                    {
                        mrb.RptID = arrGR[iItem++];
                        mrb.CmdCode = arrGR[iItem++];
                        mrb.Fixed = arrGR[iItem++];

                        mrb.blMode = Convert.ToBoolean(arrGR[iItem++]);
                        mrb.blReaderEnable = Convert.ToBoolean(arrGR[iItem++]);
                        mrb.blBeepEnable = Convert.ToBoolean(arrGR[iItem++]);

                        blRes = true;
                    } 
                }
            }

            return blRes;
        }


        # endregion
    }
}
