/*
 * Drives each job of the utility against the reader that answers VID 04D8 and PID 0100. The
 * reader's settings outlive any single connection within the process. Each test gets a fresh
 * temporary directory and a UsbHidComm whose arrival handler declares the feature reports, as the
 * form's does, so the reader is ready before the test body sends commands. Dispose closes the
 * device and deletes the directory. Write jobs are checked through later reads, so a test sees
 * whatever reader state earlier commands left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CMSRLib;
using CUSBLib;
using USBMSR_Utility;
using Xunit;

// The reader keeps its settings for the life of the process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USBMSRUtility.Tests
{
    /// <summary>
    /// Each job of the utility against the reader, through UsbHidComm and CSpecifiedHidMSR joined
    /// as FormMJR joins them.
    /// </summary>
    public class ReaderJobTests : IDisposable
    {
        /// <summary>
        /// Hex strings, as the form's text boxes give them; the reader answers only this pair.
        /// </summary>
        private const string READER_VID = "04D8";
        private const string READER_PID = "0100";

        private CSpecifiedHidMSR m_oMSR;
        private UsbHidComm m_oComm;
        private string m_sTempDir;

        public ReaderJobTests()
        {
            // A random name per test keeps key, save and history files of different tests apart.
            m_sTempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(m_sTempDir);

            m_oMSR = new CSpecifiedHidMSR();
            m_oMSR.SymbolTrans.AddReplaceByteWithString(0x0D, "<CR>");
            m_oMSR.SymbolTrans.AddReplaceByteWithString(0x09, "<TAB>");

            m_oComm = new UsbHidComm();
            // Wired before EnabledDevice so the arrival it raises declares the feature reports, as
            // FormMJR does.
            m_oComm.OnSpecifiedDeviceArrived += (s, e) => m_oMSR.DeclareSetFeature(m_oComm.SpecifiedUsbhid);
            m_oComm.Vendor_ID = READER_VID;
            m_oComm.Product_ID = READER_PID;
            m_oComm.CreateSpecifedUsbPort();
            m_oComm.SpecifiedUsbhid.EnabledDevice();
        }

        public void Dispose()
        {
            // Closes the device so the next test opens it afresh.
            m_oComm.Dispose();
            Directory.Delete(m_sTempDir, true);
        }

        private string WriteFile(string sName, string sText)
        {
            string sPath = CTextStreamReadWrite.CombineDirAndFile(m_sTempDir, sName);
            new CTextStreamReadWrite(sPath).Write(sText);
            return sPath;
        }

        [Fact]
        public void Connect_ReaderArrives_OtherPidIsRemovedAndCommandsFail_DisposeClosesDevice()
        {
            bool blArrived = false;
            bool blRemoved = false;
            UsbHidComm oComm = new UsbHidComm();
            oComm.OnSpecifiedDeviceArrived += (s, e) => blArrived = true;
            oComm.OnSpecifiedDeviceRemoved += (s, e) => blRemoved = true;

            oComm.Vendor_ID = READER_VID;
            oComm.Product_ID = READER_PID;
            oComm.CreateSpecifedUsbPort();
            // Arrival is raised before EnabledDevice returns, so blArrived is already set.
            Assert.True(oComm.SpecifiedUsbhid.EnabledDevice());
            Assert.True(blArrived);

            // FFFF is an ID the reader does not answer, so the port cannot open, removal is raised
            // and commands on it fail.
            oComm.CreateOtherSpecifedUsbPort(READER_VID, "FFFF");
            Assert.False(oComm.SpecifiedUsbhid.EnabledDevice());
            Assert.True(blRemoved);
            Assert.False(m_oMSR.setMJRSetting(oComm.SpecifiedUsbhid, true));

            // The device is taken before Dispose so its ConnectStatus can be read after.
            SpecifiedHidUsbDevice oUsb = m_oComm.SpecifiedUsbhid;
            m_oComm.Dispose();
            Assert.False(oUsb.ConnectStatus);
        }

        [Fact]
        public void CreateOtherSpecifedUsbPort_KeepsSameIdsInOtherCase_ThrowsOnEmptyId()
        {
            SpecifiedHidUsbDevice oFirst = m_oComm.SpecifiedUsbhid;

            // IDs match regardless of case: 04d8 keeps the same device object, while a new PID
            // makes a new one.
            m_oComm.CreateOtherSpecifedUsbPort("04d8", READER_PID);
            Assert.Same(oFirst, m_oComm.SpecifiedUsbhid);

            m_oComm.CreateOtherSpecifedUsbPort(READER_VID, "0200");
            Assert.NotSame(oFirst, m_oComm.SpecifiedUsbhid);

            // An empty ID throws rather than making a port, and a UsbHidComm with no port cannot
            // be recreated.
            Assert.Throws<ApplicationException>(() => m_oComm.CreateOtherSpecifedUsbPort(READER_VID, string.Empty));
            Assert.False(new UsbHidComm().ReCreateSpecifedUsbPortUsbPort());
        }

        [Fact]
        public void Update_ThenRestore_GivesBackWhatWasWritten()
        {
            string[] arrsVal;
            // In Update order: 8 strings, decode TK1-3 as 2, 1, 0, output order 1, JIS2 lock 0, 6
            // sentinels, 5 strings, then SC 2, 3, 4 and lengths 70, 30, 100.
            string[] arrsUpdate = { "P<CR>", "S", "1P", "1S", "2P", "2S", "3P", "3S", "2", "1", "0", "1", "0",
                "%", "?", ";", "?", "+", "?", "E1", "E2", "E3", "OK", "NG", "2", "3", "4", "70", "30", "100" };
            // Read from the test output directory, so ENGLISH.KEY must be there.
            string sKeyMap = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ENGLISH.KEY");

            Assert.Equal(0, m_oMSR.Update(m_oComm.SpecifiedUsbhid, sKeyMap, arrsUpdate));
            Assert.Equal(0, m_oMSR.Restore(m_oComm.SpecifiedUsbhid, 31, out arrsVal));
            // Restore gives the 13 strings first; index 13, the JIS2 lock, is not checked here,
            // and 14 to 29 hold decode, order, sentinels and the numbers.
            Assert.Equal(new[] { "P<CR>", "S", "1P", "1S", "2P", "2S", "3P", "3S", "E1", "E2", "E3", "OK", "NG" }, arrsVal.Take(13));
            Assert.Equal(new[] { "2", "1", "0", "1", "%", "?", ";", "?", "+", "?", "2", "3", "4", "70", "30", "100" }, arrsVal.Skip(14).Take(16));

            // A missing key map file is counted as 4 errors, not thrown.
            Assert.Equal(4, m_oMSR.Update(m_oComm.SpecifiedUsbhid, Path.Combine(m_sTempDir, "NONE.KEY"), arrsUpdate));
        }

        [Fact]
        public void GetFirmwareVersion_GivesReaderVersion()
        {
            string sFv;

            Assert.True(m_oMSR.GetFirmwareVersion(m_oComm.SpecifiedUsbhid, out sFv));
            Assert.Equal("MSR KB 1.00", sFv);
        }

        [Fact]
        public void ModeSettings_AreReadBack()
        {
            bool blMode, blRead, blBeep, blOpos;
            byte poll, sisoFlag;
            SpecifiedHidUsbDevice oUsb = m_oComm.SpecifiedUsbhid;

            Assert.True(m_oMSR.SetMSRSetting(oUsb, false, true, false));
            Assert.True(m_oMSR.GetMSRSetting(oUsb, out blMode, out blRead, out blBeep));
            Assert.Equal(new[] { false, true, false }, new[] { blMode, blRead, blBeep });

            Assert.True(m_oMSR.setMJRSettingMdPrBpOpPl(oUsb, true, false, true, true, 5, 2));
            Assert.True(m_oMSR.GetMJRMdPrBpOpPl(oUsb, out blMode, out blRead, out blBeep, out blOpos, out poll, out sisoFlag));
            Assert.Equal(new[] { true, false, true, true }, new[] { blMode, blRead, blBeep, blOpos });
            Assert.Equal(new byte[] { 5, 2 }, new[] { poll, sisoFlag });

            // setMJRSetting changes only the mode; read and beep keep false and true from the call
            // above, giving false, false, true.
            Assert.True(m_oMSR.setMJRSetting(oUsb, false));
            Assert.True(m_oMSR.GetMSRSetting(oUsb, out blMode, out blRead, out blBeep));
            Assert.Equal(new[] { false, false, true }, new[] { blMode, blRead, blBeep });
        }

        [Fact]
        public void UpdateJis2Mode_LockStatusComesBackFromRestore()
        {
            string[] arrsVal;

            // Lock 1 with value J2; Restore gives the lock back as text at index 13.
            Assert.Equal(0, m_oMSR.UpdateJis2Mode(m_oComm.SpecifiedUsbhid, 1, "J2"));
            Assert.Equal(0, m_oMSR.Restore(m_oComm.SpecifiedUsbhid, 31, out arrsVal));
            Assert.Equal("1", arrsVal[13]);
        }

        [Fact]
        public void SaveInfo_LinesAreReadBackIntoControls_FileWithLineTooFewRefused()
        {
            string[] arrsVal;
            TextBox txtTK1Prefix = new TextBox { Name = "txtTK1Prefix", Text = "A<CR>" };
            ComboBox cboTK1Decode = new ComboBox { Name = "cboTK1Decode" };
            cboTK1Decode.Items.AddRange(new object[] { "Disabled", "ISO", "Raw" });
            cboTK1Decode.SelectedIndex = 2;
            NumericUpDown nudTK1Len = new NumericUpDown { Name = "nudTK1Len", Maximum = 104, Value = 70 };
            Control[] arrCtl = { txtTK1Prefix, cboTK1Decode, nudTK1Len };

            // Each control becomes one line ending in a line break, and the combo saves its index,
            // so 2 here.
            string sPath = WriteFile("SAVE.TXT", string.Concat(arrCtl.Select(ctl => m_oMSR.GetUIValueToSaveInfo(ctl, "=", true))));
            Assert.Contains("TK1Decode=2\r\n", File.ReadAllText(sPath));

            // Cleared first so the asserts prove the values came from the file.
            txtTK1Prefix.Text = string.Empty;
            cboTK1Decode.SelectedIndex = 0;
            nudTK1Len.Value = 0;
            Assert.True(m_oMSR.ReadSaveInfo(sPath, "=", 3, out arrsVal));
            for (int i = 0; i < arrCtl.Length; i++)
                Assert.True(m_oMSR.SetUIValueFromSaveInfo(arrCtl[i], arrsVal[i]));
            Assert.Equal("A<CR>", txtTK1Prefix.Text);
            Assert.Equal(2, cboTK1Decode.SelectedIndex);
            Assert.Equal(70, nudTK1Len.Value);

            // Asking for 4 lines from a 3-line file fails rather than giving a short array.
            Assert.False(m_oMSR.ReadSaveInfo(sPath, "=", 4, out arrsVal));
        }

        [Fact]
        public void SetUIValueFromSaveInfo_ScOverLimitResetsToOne_LenIsClamped()
        {
            NumericUpDown nudTK2SC = new NumericUpDown { Name = "nudTK2SC", Maximum = 104 };
            NumericUpDown nudTK2Len = new NumericUpDown { Name = "nudTK2Len", Maximum = 104 };

            // 40 is over the TK2 SC limit, so it resets to 1; as a length it is clamped to 37.
            m_oMSR.SetUIValueFromSaveInfo(nudTK2SC, "40");
            m_oMSR.SetUIValueFromSaveInfo(nudTK2Len, "40");

            Assert.Equal(1, nudTK2SC.Value);
            Assert.Equal(37, nudTK2Len.Value);
        }

        [Fact]
        public void LoadLanuage_ReadsBothLineFormsAndStopsAtLineWithNoComma()
        {
            byte[] arrbKeyMap;
            // Each of the first two lines gives two bytes, written in &H hex or in decimal; STOP
            // has no comma, so the B line is never read.
            string sPath = WriteFile("TEST.KEY", "A=&H04,97\r\nKEY30,&H1E\r\nSTOP\r\nB=&H05,98\r\n");

            Assert.True(m_oMSR.LoadLanuage(sPath, out arrbKeyMap));
            // The rest of the map stays 0.
            Assert.Equal(new byte[] { 0x04, 97, 30, 0x1E, 0, 0 }, arrbKeyMap.Take(6));
        }

        [Fact]
        public void InitialLanuageItems_PicksJapaneseWhenThere_ElseFirst()
        {
            ComboBox cboLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

            // With only ENGLISH.KEY the first entry is picked; names appear without the .KEY
            // extension.
            WriteFile("ENGLISH.KEY", string.Empty);
            m_oMSR.InitialLanuageItems(m_sTempDir, cboLanguage);
            Assert.Equal(0, cboLanguage.SelectedIndex);

            // Once JAPANESE.KEY exists, it is picked.
            WriteFile("JAPANESE.KEY", string.Empty);
            m_oMSR.InitialLanuageItems(m_sTempDir, cboLanguage);
            Assert.Equal("JAPANESE", cboLanguage.SelectedItem);
        }

        [Fact]
        public void getHistoryFileList_GivesNonEmptyLines_NullForMissingFile()
        {
            // Mixed CR LF and LF endings and a blank line.
            WriteFile("HISTORY.TXT", "a.txt\r\n\r\nb.txt\n");

            Assert.Equal(new[] { "a.txt", "b.txt" }, m_oMSR.getHistoryFileList(m_sTempDir, "HISTORY.TXT"));
            Assert.Null(m_oMSR.getHistoryFileList(m_sTempDir, "NONE.TXT"));
        }

        [Fact]
        public void StringByteTrans_CollapsesCrLf_AndSwapsSymbolsBothWays()
        {
            string sOut;

            // 0x0D 0x0A collapses to one <CR>, so turning back gives \r alone, without the LF.
            Assert.True(m_oMSR.SymbolTrans.ByteArrayTransString(new byte[] { 0x41, 0x0D, 0x0A, 0x09 }, out sOut));
            Assert.Equal("A<CR><TAB>", sOut);
            Assert.Equal("A\r\t", m_oMSR.SymbolTrans.ReplaceWithByte(sOut));
        }
    }
}
