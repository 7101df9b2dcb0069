/*
 * Lets a user drive the reader from one window. The UsbHidComm component finds the device by the
 * VID and PID text boxes and raises arrival, removal and data events. Each reader job passes
 * usbHidComm.SpecifiedUsbhid to one shared CSpecifiedHidMSR. Settings move between 30 controls and
 * the reader in two fixed orders, one for Update and one for Restore. They also move between those
 * controls plus cboLanguage and a save file of 31 delimited lines. Paths of saved or loaded files
 * are kept in a history file in the base directory and offered in cboHistory.
 */
using System;
using System.Windows.Forms;

using CMSRLib;
using CUSBLib;

namespace USBMSR_Utility
{
    /// <summary>
    /// The main window: connects to the reader through UsbHidComm and puts each job of
    /// CSpecifiedHidMSR in front of the user.
    /// </summary>
    public partial class FormMJR : Form
    {
        # region varable define

        /// <summary>
        /// Kept in m_sBaseDir with one path per line; read through getHistoryFileList and rewritten
        /// whole by AddHistory.
        /// </summary>
        private const string HISTORY_FILE = "HISTORY.TXT";
        /// <summary>
        /// Splits each save-file line into the control's key and its value; GetUIValue cuts at the
        /// first one.
        /// </summary>
        private const string SAVE_DELIMITER = "=";
        /// <summary>
        /// cboLanguage and the 30 setting controls.
        /// </summary>
        private const int SAVE_ITEM_COUNT = 31;

        /// <summary>
        /// Shared by every handler, so the symbol replacements added in FormMJR_Load apply to all
        /// text it converts.
        /// </summary>
        private CSpecifiedHidMSR m_oMSR;
        /// <summary>
        /// Empty until FormMJR_Load calls InitialCurrentDirectoryPath, so KeyMapPath and the
        /// history file depend on the load handler having run.
        /// </summary>
        private string m_sBaseDir;

        # endregion

        public FormMJR()
        {
            InitializeComponent();
            m_oMSR = new CSpecifiedHidMSR();
            m_sBaseDir = string.Empty;
        }

        # region setting controls

        /// <summary>
        /// The 30 setting controls in the order in which Update consumes its values.
        /// </summary>
        private Control[] UpdateOrderControls()
        {
            // Position i here must match position i of the array Update takes: 8 prefix and suffix
            // strings, 3 decode combos, output order, JIS2 lock, 6 sentinels, 3 error strings,
            // success and failure prefix, then 3 SC and 3 length values. The save file uses this
            // order too, after its language line.
            return new Control[] {
                txtPackagePrefix, txtPackageSuffix, txtTK1Prefix, txtTK1Suffix, txtTK2Prefix, txtTK2Suffix, txtTK3Prefix, txtTK3Suffix,
                cboTK1Decode, cboTK2Decode, cboTK3Decode, cboOutputOrder, cboJis2Lock,
                txtTK1SS, txtTK1ES, txtTK2SS, txtTK2ES, txtTK3SS, txtTK3ES,
                txtTK1Err, txtTK2Err, txtTK3Err, txtSuccessPrefix, txtFailurePrefix,
                nudTK1SC, nudTK2SC, nudTK3SC, nudTK1Len, nudTK2Len, nudTK3Len };
        }

        /// <summary>
        /// The same controls in the order in which Restore gives its values.
        /// </summary>
        private Control[] RestoreOrderControls()
        {
            // Restore puts the 13 strings first, then JIS2 lock, then decode and order, sentinels
            // and the 6 numbers; btnRead relies on index i matching this list.
            return new Control[] {
                txtPackagePrefix, txtPackageSuffix, txtTK1Prefix, txtTK1Suffix, txtTK2Prefix, txtTK2Suffix, txtTK3Prefix, txtTK3Suffix,
                txtTK1Err, txtTK2Err, txtTK3Err, txtSuccessPrefix, txtFailurePrefix, cboJis2Lock,
                cboTK1Decode, cboTK2Decode, cboTK3Decode, cboOutputOrder,
                txtTK1SS, txtTK1ES, txtTK2SS, txtTK2ES, txtTK3SS, txtTK3ES,
                nudTK1SC, nudTK2SC, nudTK3SC, nudTK1Len, nudTK2Len, nudTK3Len };
        }

        /// <summary>
        /// The value of a control as the save file holds it: the text after the delimiter.
        /// </summary>
        private string GetUIValue(Control ctl)
        {
            // For a line such as TK1Decode=2, IndexOf finds the delimiter at 9 and the value
            // starts at 10, giving 2; a value that itself holds the delimiter stays whole, as only
            // the first one is cut.
            string sLine = m_oMSR.GetUIValueToSaveInfo(ctl, SAVE_DELIMITER, false);
            return sLine.Substring(sLine.IndexOf(SAVE_DELIMITER) + SAVE_DELIMITER.Length);
        }

        private string KeyMapPath()
        {
            // The picked language names the key map file, e.g. ENGLISH gives ENGLISH.KEY in the
            // base directory; when it is missing Update counts errors.
            return CTextStreamReadWrite.CombineDirAndFile(m_sBaseDir, cboLanguage.Text + ".KEY");
        }

        # endregion

        # region connect

        private void FormMJR_Load(object sender, EventArgs e)
        {
            // With these, bytes 0x0D and 0x09 show in text boxes as <CR> and <TAB> and turn back
            // into bytes on write; a CR LF pair also shows as one <CR>.
            m_oMSR.SymbolTrans.AddReplaceByteWithString(0x0D, "<CR>");
            m_oMSR.SymbolTrans.AddReplaceByteWithString(0x09, "<TAB>");

            // The base directory must be known before the language list and history are read from
            // it.
            m_oMSR.InitialCurrentDirectoryPath(out m_sBaseDir);
            m_oMSR.InitialLanuageItems(m_sBaseDir, cboLanguage);
            RefreshHistory();

            // EnabledDevice raises OnSpecifiedDeviceArrived when a matching reader is found, which
            // declares the feature reports and shows the firmware.
            usbHidComm.Vendor_ID = txtVID.Text;
            usbHidComm.Product_ID = txtPID.Text;
            usbHidComm.CreateSpecifedUsbPort();
            usbHidComm.SpecifiedUsbhid.EnabledDevice();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The same IDs in other letter case keep the current device object, and an empty
                // ID throws ApplicationException, shown here. An ID no reader answers makes
                // EnabledDevice fail and raises removal, so the label reads Disconnected.
                usbHidComm.CreateOtherSpecifedUsbPort(txtVID.Text, txtPID.Text);
                usbHidComm.SpecifiedUsbhid.EnabledDevice();
            }
            catch (ApplicationException cEx)
            {
                MessageBox.Show(cEx.Message);
            }
        }

        private void btnReconnect_Click(object sender, EventArgs e)
        {
            // Returns false when no port has been created yet; the result is not shown.
            usbHidComm.ReCreateSpecifedUsbPortUsbPort();
        }

        private void usbHidComm_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            string sFv;

            lblStatus.Text = "Connected";
            // Declared on each arrival before the firmware query uses the device; the firmware
            // label changes only when the query succeeds.
            m_oMSR.DeclareSetFeature(usbHidComm.SpecifiedUsbhid);

            if (m_oMSR.GetFirmwareVersion(usbHidComm.SpecifiedUsbhid, out sFv))
                lblFirmware.Text = "Firmware: " + sFv;
        }

        private void usbHidComm_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            lblStatus.Text = "Disconnected";
        }

        private void usbHidComm_OnDataSend(object sender, EventArgs e)
        {
            // Send events come as plain EventArgs and are cast; a flagged exception logs the send
            // as failed instead of bytes.
            DataSendEventArgs args = (DataSendEventArgs)e;
            AddLog("Send", args.Exception ? null : args.Recieved);
        }

        private void usbHidComm_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            AddLog("Receive", args.Exception ? null : args.Recieved);
        }

        private void AddLog(string sWay, byte[] arrbData)
        {
            // BitConverter gives 0A-1B, which is logged as 0A 1B.
            if (arrbData == null)
                txtLog.AppendText(sWay + ": failed\r\n");
            else
                txtLog.AppendText(sWay + ": " + BitConverter.ToString(arrbData).Replace("-", " ") + "\r\n");
        }

        # endregion

        # region read and write

        private void btnRead_Click(object sender, EventArgs e)
        {
            string[] arrsVal;
            Control[] arrCtl = RestoreOrderControls();

            // The return counts failed reads; on any error no control changes.
            int errCount = m_oMSR.Restore(usbHidComm.SpecifiedUsbhid, SAVE_ITEM_COUNT, out arrsVal);
            if (errCount > 0)
            {
                MessageBox.Show("Read failed: " + errCount + " errors.");
                return;
            }

            // SetUIValueFromSaveInfo may adjust numbers: a TK2 SC of 40 becomes 1 and a TK2 length
            // of 40 becomes 37.
            for (int i = 0; i < arrCtl.Length; i++)
                m_oMSR.SetUIValueFromSaveInfo(arrCtl[i], arrsVal[i]);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            Control[] arrCtl = UpdateOrderControls();
            string[] arrsVal = new string[arrCtl.Length];

            // Each value is taken as the save file would hold it, so a combo gives its index and
            // text keeps symbols such as <CR>.
            for (int i = 0; i < arrCtl.Length; i++)
                arrsVal[i] = GetUIValue(arrCtl[i]);

            try
            {
                // Update returns how many steps failed, e.g. 4 when the key map file is missing;
                // the count is shown even when 0.
                int errCount = m_oMSR.Update(usbHidComm.SpecifiedUsbhid, KeyMapPath(), arrsVal);
                MessageBox.Show("Write done: " + errCount + " errors.");
            }
            catch (Exception cEx)
            {
                MessageBox.Show(cEx.Message);
            }
        }

        private void btnJis2_Click(object sender, EventArgs e)
        {
            // The lock status sent here comes back from Restore at index 13 into cboJis2Lock; a
            // count above 0 means failure.
            if (m_oMSR.UpdateJis2Mode(usbHidComm.SpecifiedUsbhid, (byte)cboJis2Lock.SelectedIndex, txtJis2Value.Text) > 0)
                ShowFailure();
        }

        # endregion

        # region save and load

        private void btnSave_Click(object sender, EventArgs e)
        {
            string sSavePath;

            // False when the user cancels; nothing is written.
            if (!m_oMSR.ShowSaveFileDialog(dlgSave, out sSavePath))
                return;

            // Language line first, then the 30 controls in Update order, 31 lines in all; the true
            // flag ends each line with a line break.
            string sOut = m_oMSR.GetUIValueToSaveInfo(cboLanguage, SAVE_DELIMITER, true);
            foreach (Control ctl in UpdateOrderControls())
                sOut += m_oMSR.GetUIValueToSaveInfo(ctl, SAVE_DELIMITER, true);

            try
            {
                new CTextStreamReadWrite(sSavePath).Write(sOut);
            }
            catch (Exception cEx)
            {
                MessageBox.Show(cEx.Message);
                return;
            }

            // Reached only after a successful write, so a failed save never enters the history.
            AddHistory(sSavePath);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            string sDlgTxt;

            if (m_oMSR.ShowOpenFileDialog(dlgOpen, out sDlgTxt))
                LoadSaveFile(sDlgTxt);
        }

        private void cboHistory_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Fires only when the user picks an item, so filling the list never triggers a load.
            LoadSaveFile((string)cboHistory.SelectedItem);
        }

        /// <summary>
        /// Puts the lines of a save file into cboLanguage and the 30 setting controls.
        /// </summary>
        private void LoadSaveFile(string sPath)
        {
            string[] arrsVal;
            Control[] arrCtl = UpdateOrderControls();

            try
            {
                // False when the file holds fewer lines than asked; the controls are then left as
                // they were.
                if (!m_oMSR.ReadSaveInfo(sPath, SAVE_DELIMITER, SAVE_ITEM_COUNT, out arrsVal))
                {
                    MessageBox.Show("This file does not hold " + SAVE_ITEM_COUNT + " settings.");
                    return;
                }

                m_oMSR.SetUIValueFromSaveInfo(cboLanguage, arrsVal[0]);
                for (int i = 0; i < arrCtl.Length; i++)
                    m_oMSR.SetUIValueFromSaveInfo(arrCtl[i], arrsVal[i + 1]);
            }
            catch (Exception cEx)
            {
                MessageBox.Show(cEx.Message);
                return;
            }

            AddHistory(sPath);
        }

        /// <summary>
        /// Adds the path to the history file when it is not listed yet.
        /// </summary>
        private void AddHistory(string sPath)
        {
            string sText = string.Empty;
            // Null when the history file does not exist; blank lines are dropped.
            string[] arrsHistory = m_oMSR.getHistoryFileList(m_sBaseDir, HISTORY_FILE);

            if (arrsHistory != null)
            {
                // Array.IndexOf compares strings exactly, letter case included.
                if (Array.IndexOf(arrsHistory, sPath) > -1)
                    return;
                sText = string.Join("\r\n", arrsHistory) + "\r\n";
            }

            // The whole file is rewritten with the old lines and the new path last, keeping the
            // order in which paths were first used.
            new CTextStreamReadWrite(CTextStreamReadWrite.CombineDirAndFile(m_sBaseDir, HISTORY_FILE)).Write(sText + sPath + "\r\n");
            cboHistory.Items.Add(sPath);
        }

        private void RefreshHistory()
        {
            string[] arrsHistory = m_oMSR.getHistoryFileList(m_sBaseDir, HISTORY_FILE);

            // Cleared first so a repeated call does not duplicate entries.
            cboHistory.Items.Clear();
            if (arrsHistory != null)
                cboHistory.Items.AddRange(arrsHistory);
        }

        # endregion

        # region reader mode

        private void btnGetMSRSetting_Click(object sender, EventArgs e)
        {
            bool blMode, blRead, blBeep;

            // The check boxes change only on success.
            if (m_oMSR.GetMSRSetting(usbHidComm.SpecifiedUsbhid, out blMode, out blRead, out blBeep))
            {
                chkMode.Checked = blMode;
                chkReader.Checked = blRead;
                chkBeep.Checked = blBeep;
            }
            else
                ShowFailure();
        }

        private void btnSetMSRSetting_Click(object sender, EventArgs e)
        {
            if (!m_oMSR.SetMSRSetting(usbHidComm.SpecifiedUsbhid, chkMode.Checked, chkReader.Checked, chkBeep.Checked))
                ShowFailure();
        }

        private void btnGetMJRMdPrBpOpPl_Click(object sender, EventArgs e)
        {
            bool blMode, blRead, blBeep, blOpos;
            byte poll, sisoFlag;

            if (m_oMSR.GetMJRMdPrBpOpPl(usbHidComm.SpecifiedUsbhid, out blMode, out blRead, out blBeep, out blOpos, out poll, out sisoFlag))
            {
                chkMode.Checked = blMode;
                chkReader.Checked = blRead;
                chkBeep.Checked = blBeep;
                chkOPOS.Checked = blOpos;
                nudPolling.Value = poll;
                nudSISO.Value = sisoFlag;
            }
            else
                ShowFailure();
        }

        private void btnSetMJRMdPrBpOpPl_Click(object sender, EventArgs e)
        {
            // All six values go in one command, the up-down values cast to byte.
            if (!m_oMSR.setMJRSettingMdPrBpOpPl(usbHidComm.SpecifiedUsbhid, chkMode.Checked, chkReader.Checked, chkBeep.Checked,
                    chkOPOS.Checked, (byte)nudPolling.Value, (byte)nudSISO.Value))
                ShowFailure();
        }

        private void btnSetMJRMode_Click(object sender, EventArgs e)
        {
            // Sends only the mode; reader enable and beep stay as the reader holds them.
            if (!m_oMSR.setMJRSetting(usbHidComm.SpecifiedUsbhid, chkMode.Checked))
                ShowFailure();
        }

        private void ShowFailure()
        {
            MessageBox.Show("The reader did not take the command.");
        }

        # endregion
    }
}
