/*
 * Runs an options dialog that loads stored autostart, error-folder and recycle-bin settings into
 * its controls, checks the two folder paths, and writes them back. The constructor fills the
 * controls through SetInitialData, and the checkbox handlers and the Load handler keep the
 * size-limit controls enabled only when the options above them allow it. The OK handler reads the
 * stored values again and tests both paths against monitoring folders, distribution destinations,
 * each other, the file system and network rules. It saves only when no error flag is set. Errors
 * are shown through errorProvider1 next to selectFolderLabel and selectFolderLabel2, not next to
 * the text boxes, and the remove-files button saves the recycle-bin settings before asking the
 * folder operator to delete kept files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using log4net;
using Microsoft.Win32;
using SELLELOR.Data.FolderOperator;
using SELLELOR.Controller.SendFileController;

namespace SELLELOR.Applications.OptionSettings.GUI
{
    public  partial class OptionSettingsDlg 
    {
        /// <summary>
        /// Static, so every dialog instance writes to the same named log.
        /// </summary>
        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");

    }

    public partial class OptionSettingsDlg : Form
    {
        /// <summary>
        /// These settings and operator objects are created once per dialog, and the OK handler and
        /// the remove button read and write through the same instances.
        /// </summary>
        SELLELOR.Data.EnvironmentData.OptionSettings optionSettings = new SELLELOR.Data.EnvironmentData.OptionSettings();
        ErrorFolderSettings errorFolderSettings = new ErrorFolderSettings();
        RecycleBinSettings recycleBinSettings = new RecycleBinSettings();
        FolderOperatorController folderOperatorController = new FolderOperatorController();
        /// <summary>
        /// Shared lookup for the message and label texts the dialog shows;
        /// ResourceManager.GetString returns null for an absent key, so a missing key gives null
        /// text rather than an exception.
        /// </summary>
        public static ResourceManager resmgr = new ResourceManager("SELLELOR.Applications.OptionSettings.Resources.StringResource", Assembly.GetExecutingAssembly());

        public OptionSettingsDlg()
        {
            logger.Debug("OptionSettingsDlg : OptionSettingsDlg() was called...");

            // Must run first, since it creates every control that the following lines and
            // SetInitialData touch.
            InitializeComponent();

            // Replaces the designer-built error provider with a CustomErrorProvider; the
            // designer's NeverBlink setting is not copied to it, so each error site below sets
            // BlinkStyle itself.
            errorProvider1 = new Applications.MainDialog.CustomErrorProvider(components);
            errorProvider1.ContainerControl = this;
            errorProvider1.RightToLeft = this.RightToLeftLayout;

            // Runs inside the constructor, before Load, so CheckedChanged and TextChanged handlers
            // fire here for any stored value that differs from the designer default;
            // OptionSettingsDlg_Load later covers the cases where no event fired.
            SetInitialData();

        }

        #region Update

        /// <summary>
        /// Initial방식으로 Data를 로딩하는 Method.
        /// </summary>
        private void SetInitialData()
        {

            // Each getter may return null; a null autostart record falls back to checked, while a
            // null error-folder or recycle-bin record leaves the designer defaults in place (keep
            // deleted checked, limit unchecked, size 10).
            OptionSettingsValue pOsVal = optionSettings.GetOptionSettings();
            ErrorFolderSettingValue pEfVal = errorFolderSettings.GetErrorFolderSettings();
            RecycleBinValue recycleBineValue = recycleBinSettings.GetRecycleBinSettings();
            if (pOsVal != null)
                checkBox_AutoLaunch.Checked = pOsVal.Regident;
            else
                checkBox_AutoLaunch.Checked = true;

            if (pEfVal != null)
                textBox_ErrorFolder.Text = pEfVal.ErrorFolderPath;

            

            // This test sees the text box before the stored recycle-bin path is assigned below;
            // that assignment raises textBox_BinFolder_TextChanged when the path is not empty, and
            // that handler sets the button state again.
            if (textBox_BinFolder.Text == "")
            {
                this.button_removeFile.Enabled = false;
            }
            else
            {
                this.button_removeFile.Enabled = true;
            }
            

            if (recycleBineValue != null)
            {
                textBox_BinFolder.Text = recycleBineValue.FolderPath;
                checkBox_keepDeleted.Checked = recycleBineValue.KeepDeletedFile;
                checkBox_maxSize.Checked = recycleBineValue.Capacity;
                // Value must lie within the designer range of 1 to 1000; NumericUpDown throws
                // ArgumentOutOfRangeException for anything outside it.
                numericUpDown_MaxSize.Value = (decimal)recycleBineValue.CapacitySize;
            }
        }

        #endregion

        /// <summary>
        /// Error Folderf의description Validating방식.
        /// Text가 없을때와 Text가 적합하지 않은경우 처리한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_ErrorFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every branch leaves e.Cancel false, so focus can always leave the box; the handler
            // only sets or clears the message on selectFolderLabel.
            try
            {
                logger.Debug("OptionSettingsDlg : textBox_ErrorFolder_Validating() was called...");

                // An empty path gets the required-item message; the OK handler repeats this check
                // because Validating runs only when focus leaves the box.
                if (textBox_ErrorFolder.Text.Length == 0)
                {
                    errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    errorProvider1.SetError(selectFolderLabel, resmgr.GetString("exc_required_item"));
                    e.Cancel = false;
                    return;
                }
                else
                {
                    // In this verbatim string a doubled quote stands for one quote, so the class
                    // matches any one of / * ? " < > or |.
                    String rString = @"[/*?""<>|]";
                    System.Text.RegularExpressions.Regex oRegEx = new System.Text.RegularExpressions.Regex(rString);

                    // Reads the text through sender, which is textBox_ErrorFolder because only
                    // that box is wired to this handler.
                    if (oRegEx.IsMatch(((TextBox)sender).Text))
                    {
                        errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        errorProvider1.SetError(selectFolderLabel, resmgr.GetString("exc_enter_except_code"));
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = false;
                        // A null error string removes the icon from selectFolderLabel.
                        errorProvider1.SetError(selectFolderLabel, null);
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are only logged; the label then keeps whatever message it had.
                logger.Error("OptionSettingsDlg : textBox_ErrorFolder_Validating() ex.Message = :" + exc.Message);
            }
        }

        /// <summary>
        /// folder를 선택할수있는 dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("OptionSettingsDlg : button_Browse_Click() was called...");


                // The browser starts at the typed path when there is one, otherwise at its own
                // default.
                FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
                folderBrowserDlg.Description = resmgr.GetString("IDS_SELECT_FOLDER");

                if (textBox_ErrorFolder.Text != "")
                    folderBrowserDlg.SelectedPath = textBox_ErrorFolder.Text;

                // Cancel or closing the browser leaves the text box unchanged.
                DialogResult dlgResult = folderBrowserDlg.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    // Mono on Linux returns '/' separators, which the text box strips; with
                    // MONO_IOMAP=all a backslash path works there. On Windows nothing changes.
                    textBox_ErrorFolder.Text = folderBrowserDlg.SelectedPath.ToString().Replace('/', '\\');
                    // Moves focus into the box, so leaving it later runs the Validating check on
                    // the new path.
                    textBox_ErrorFolder.Select();
                }
            }
            catch (PathTooLongException ex)
            {
                logger.Error("OptionSettingsDlg : button_Browse_Click() ex = " + ex.Message);
                // Only the path-too-long case reaches the user; any other exception is logged and
                // the text box stays as it was.
                MessageBox.Show(this, OptionSettingsDlg.resmgr.GetString("exc_path_too_long"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                logger.Error("OptionSettingsDlg : button_Browse_Click() ex.Message = :" + exc.Message);
            }
        }

        /// <summary>
        /// Cancel 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the
            // CancelButton, so Esc ends the same way; nothing typed here is saved.
            this.Close();
        }

        /// <summary>
        /// Checks both folder paths, keeping one flag per path, and then writes autostart,
        /// error-folder and recycle-bin settings in that order; the dialog closes only after the
        /// error-folder and recycle-bin saves report success.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
               

                logger.Debug("OptionSettingsDlg : button_OK_Click() was called...");

                // The saves below update these records rather than building new ones, unless a
                // getter returned null.
                OptionSettingsValue pOsVal = optionSettings.GetOptionSettings();
                ErrorFolderSettingValue pEfVal = errorFolderSettings.GetErrorFolderSettings();
                RecycleBinValue recycleBineValue = recycleBinSettings.GetRecycleBinSettings();

                // bErrorCheckError tracks the error folder and selectFolderLabel, bErrorCheckBin
                // the recycle-bin folder and selectFolderLabel2; once raised, a flag stays set for
                // the rest of the method.
                bool bErrorCheckError = false;
                bool bErrorCheckBin = false;

                // 감시폴더 목록 중복 체크.
                MonitoringFolderSettings pMfSet = new MonitoringFolderSettings();
                List<MonitoringFolderValue> monitoringFolderList = pMfSet.GetMonitoringFolderList();
                if (monitoringFolderList != null)
                {
                    foreach (MonitoringFolderValue monitoringValue in monitoringFolderList)
                    {
                        // Comparison is case-insensitive by upper-casing both sides, e.g.
                        // "c:\Data" and "C:\DATA" both become "C:\DATA" and count as a clash; an
                        // empty box never clashes, and paths that differ only by a trailing
                        // backslash do not match.
                        if (monitoringValue.FolderPath.ToUpper() == textBox_ErrorFolder.Text.ToUpper()
                            && textBox_ErrorFolder.Text != "")
                        {
                            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            errorProvider1.SetError(selectFolderLabel, resmgr.GetString("IDS_PathDuplication"));
                            bErrorCheckError = true;
                        }

                        if (monitoringValue.FolderPath.ToUpper() == textBox_BinFolder.Text.ToUpper()
                            && textBox_BinFolder.Text != "")
                        {
                            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("IDS_PathDuplication"));
                            bErrorCheckBin = true;
                        }
                    }
                }
                
            

                //=========================================================================//
                DistributionSettings pDistSet = new DistributionSettings();
                List<DistributionSettingsValue> distributionList = new List<DistributionSettingsValue>();
                List<DistributionSettingsValue.OutputCondition> outputConditionList = new List<DistributionSettingsValue.OutputCondition>();

                // A null result means there are no distribution destinations to compare against.
                distributionList = pDistSet.GetDistributionSettingsList();

                if (distributionList != null)
                {
                    foreach (DistributionSettingsValue distributionValue in distributionList)
                    {
                        // Every output destination of every distribution entry is compared with
                        // both paths using the same upper-case rule as the monitoring folders.
                        foreach (DistributionSettingsValue.OutputCondition outputValue in distributionValue.OutputConditionList)
                        {
                            if (outputValue.sDestination.ToUpper() == textBox_ErrorFolder.Text.ToUpper()
                                && textBox_ErrorFolder.Text != "")
                            {
                                errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                                errorProvider1.SetError(selectFolderLabel, resmgr.GetString("IDS_PathDuplication"));
                                bErrorCheckError = true;
                            }

                            if (outputValue.sDestination.ToUpper() == textBox_BinFolder.Text.ToUpper()
                                && textBox_BinFolder.Text != "")
                            {
                                errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                                errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("IDS_PathDuplication"));
                                bErrorCheckBin = true;
                            }
                        }
                    }
                }

                //Error폴더와 RecycleBin 폴더간의 이름 중복 체크.
                if (textBox_ErrorFolder.Text.ToUpper() == textBox_BinFolder.Text.ToUpper() && textBox_ErrorFolder.Text != "" && textBox_BinFolder.Text != "")
                {
                    // The two paths may not name the same folder; the clash is reported on the
                    // recycle-bin label only.
                    errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("IDS_PathDuplication"));
                    bErrorCheckBin = true;
                }
                //==========================================================================//
                

                SendFileController pController = new SendFileController();

                // Check correct RecycleBin folder path.
                if (textBox_BinFolder.Text != "")
                {
                    // An empty recycle-bin path is allowed and skips this block; a non-empty one
                    // must be rooted and already exist, so a relative entry such as "bin\old" gets
                    // the input-value message.
                    if (Path.IsPathRooted(textBox_BinFolder.Text) == true)
                    {
                        if (Directory.Exists(textBox_BinFolder.Text) == false)
                        {
                            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("exc_cannot_access_folder"));
                            bErrorCheckBin = true;
                        }
                    }
                    else
                    {
                        errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("IDS_Input_value"));
                        bErrorCheckBin = true;
                    }
                }

                // not to allow network path for RecycleBin
                if (pController.IsMapFolder(textBox_BinFolder.Text) || textBox_BinFolder.Text.StartsWith(@"\\"))
                {
                    // This test runs even for an empty box; a later SetError on the same label
                    // replaces the earlier one, so this network message wins over an existence
                    // message set just above.
                    errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("exc_enter_network_address"));
                    bErrorCheckBin = true;
                }

                // Unlike the recycle bin, the error folder is required: empty text sets the
                // required-item message, otherwise the same rooted-and-exists rule applies.
                if (!textBox_ErrorFolder.Text.Equals(""))
                {
                    if (Path.IsPathRooted(textBox_ErrorFolder.Text) == true)
                    {
                        if (Directory.Exists(textBox_ErrorFolder.Text) == false)
                        {
                            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            errorProvider1.SetError(selectFolderLabel, resmgr.GetString("exc_cannot_access_folder"));
                            bErrorCheckError = true;
                        }
                    }
                    else
                    {
                        errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        errorProvider1.SetError(selectFolderLabel, resmgr.GetString("IDS_Input_value"));
                        bErrorCheckError = true;
                    }
                }
                else
                {
                    errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    errorProvider1.SetError(selectFolderLabel, resmgr.GetString("exc_required_item"));
                    bErrorCheckError = true;
                }

                // error folder path acquired using IP address cannot be recognized by the server.
                if (pController.IsMapFolder(textBox_ErrorFolder.Text) || textBox_ErrorFolder.Text.StartsWith(@"\\"))
                {
                    // As for the recycle bin, this network message replaces any earlier message on
                    // selectFolderLabel.
                    errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    errorProvider1.SetError(selectFolderLabel, resmgr.GetString("exc_enter_network_address"));
                    bErrorCheckError = true;
               }

               
                // Labels whose flag stayed false are cleared, so an error from an earlier OK click
                // disappears once that path passes, even while the other path still fails.
                if(bErrorCheckBin == false)
                    errorProvider1.SetError(selectFolderLabel2, "");
                if (bErrorCheckError == false)
                    errorProvider1.SetError(selectFolderLabel, "");

                // Any raised flag stops here, before the registry or any setting is written.
                if (bErrorCheckError == true || bErrorCheckBin == true)
                    return;

                errorProvider1.SetError(selectFolderLabel2, "");
                errorProvider1.SetError(selectFolderLabel, "");

                // A missing stored record is replaced by a fresh one before the registry step.
                if (pOsVal == null)
                {
                    pOsVal = new OptionSettingsValue();
                    pOsVal.Regident = false;
                }

                // Opening the per-machine Run key for writing can throw when the process lacks
                // permission; the outer catch then logs it and shows the cannot-access warning,
                // and no setting has been saved yet.
                RegistryKey rkey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                // Mono on Linux has no such key and returns null; the autostart flag is then kept in
                // the option settings only.
                if (rkey != null)
                {
                    if (checkBox_AutoLaunch.Checked)
                    {
                        // The entry named after the product is added only if it is missing,
                        // storing the executable path; an existing entry is left as it is.
                        object vaule = rkey.GetValue(Application.ProductName);
                        if (vaule == null)
                            rkey.SetValue(Application.ProductName, Application.ExecutablePath);
                    }
                    else
                    {
                        // The entry is removed only if present, since the one-argument DeleteValue
                        // throws for a missing name.
                        object vaule = rkey.GetValue(Application.ProductName);
                        if (vaule != null)
                            rkey.DeleteValue(Application.ProductName);
                    }
                    rkey.Close();
                }

                if (pOsVal == null)
                    pOsVal = new OptionSettingsValue();

                // The flag is stored whether or not the Run key was available.
                pOsVal.Regident = checkBox_AutoLaunch.Checked;

                optionSettings.SetOptionSettings(pOsVal);

                if (pEfVal == null)
                    pEfVal = new ErrorFolderSettingValue();

                pEfVal.ErrorFolderPath = textBox_ErrorFolder.Text;

                // A failed error-folder save stops before the recycle-bin save and keeps the
                // dialog open, with autostart already stored.
                if (!errorFolderSettings.SetErrorFolderSettings(pEfVal))
                {
                    MessageBox.Show(this, resmgr.GetString("exc_cannot_access_folder"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // setRecycleBine copies the current controls into the stored record and saves it;
                // failure keeps the dialog open.
                if (!setRecycleBine(recycleBineValue))
                {
                    MessageBox.Show(this, resmgr.GetString("exc_cannot_access_folder"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                    this.Close();

            }

            catch (Exception exc)
            {
                // Any exception in the checks or saves lands here; settings written before it stay
                // written and the dialog stays open.
                logger.Error("OptionSettingsDlg : button_OK_Click() ex.Message = :" + exc.Message);
                MessageBox.Show(this, OptionSettingsDlg.resmgr.GetString("exc_cannot_access_folder"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Shared by the OK and remove handlers: fills the given record, or a new one when it is
        /// null, from the four recycle-bin controls and returns the save result.
        /// </summary>
        private bool setRecycleBine(RecycleBinValue recycleBinValue)
        {
            if (recycleBinValue == null)
                recycleBinValue = new RecycleBinValue();
            recycleBinValue.FolderPath = textBox_BinFolder.Text;
            recycleBinValue.KeepDeletedFile = checkBox_keepDeleted.Checked;
            recycleBinValue.Capacity = checkBox_maxSize.Checked;
            // The designer limits the numeric box to 1 through 1000, so the cast fits an int; e.g.
            // the default 10 is stored as 10.
            recycleBinValue.CapacitySize = (int)numericUpDown_MaxSize.Value;
            return recycleBinSettings.SetRecycleBinSettings(recycleBinValue);
        }

        
        
        /// <summary>
        /// OptionSetting textBox에 동록된 event의 handler로 들어가기전에 입력문자를 확인하여 입력중인 문자가 특수 문자일경우에는 
        /// 한번더 name을 replace해주고, cursor는 한자리 뒤로 이동시켜준다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_ErrorFolder_TextChanged(object sender, EventArgs e)
        {
            // Each character is tested on its own against the class, and a matching one is removed
            // with the caret placed where it stood.
            String rString = "[\x2F\x2A\x3F\x22\x3C\x3E\x7C]+";
            System.Text.RegularExpressions.Regex oRegEx = new System.Text.RegularExpressions.Regex(rString);

            // Setting Text inside this handler raises TextChanged again, so the handler runs again
            // on the shortened text before this loop continues.
            for (int i = 0; i < ((TextBox)sender).TextLength; i++)
            {
                if (oRegEx.IsMatch(((TextBox)sender).Text[i].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
                    ((TextBox)sender).SelectionStart = i;
                }
            }
        }
        
        private void button_Help_Click(object sender, EventArgs e)
        {
            showHELP();
        }

        /// <summary>
        /// KeyPreview is on in the designer, so F1 reaches this handler even while a child control
        /// has focus.
        /// </summary>
        private void OptionSettingsDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.showHELP();
            }
        }

        /// <summary>
        /// Builds the help file path from the application base folder plus the help_path resource
        /// and opens one fixed topic in it; any exception is only logged.
        /// </summary>
        private void showHELP()
        {

            try
            {
				string strHelpLocalLocation = AppDomain.CurrentDomain.BaseDirectory + resmgr.GetString("help_path");
                

				// A new form that is never shown serves as the parent of the help window.
				Form helpForm = new Form();

				Help.ShowHelp(helpForm, strHelpLocalLocation, HelpNavigator.Topic, "108545.html");

            }
            catch (Exception ex)
            {
                logger.Error("MainList: button_Help_Click : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// OptionSetting textBox에 동록된 event의 handler로 들어가기전에 입력문자를 확인하여 입력중인 문자가 특수 문자일경우에는 
        /// 한번더 name을 replace해주고, cursor는 한자리 뒤로 이동시켜준다.
        /// </summary>
        /// <param name="sender">OptionSettingsDlg의 textBox</param>
        /// <param name="e"></param>
        private void textBox_BinFolder_TextChanged(object sender, EventArgs e)
        {
            // Same character scan as the error-folder box, followed by the remove-button update.
            String rString = @"[\x2F\x2A\x3F\x22\x3C\x3E\x7C]+";
            System.Text.RegularExpressions.Regex oRegEx = new System.Text.RegularExpressions.Regex(rString);

            for (int i = 0; i < ((TextBox)sender).TextLength; i++)
            {
                if (oRegEx.IsMatch(((TextBox)sender).Text[i].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
                    ((TextBox)sender).SelectionStart = i;
                }
            }

            // Any non-empty text enables the remove button and empty text disables it; this runs
            // on every change, including the assignment made in SetInitialData.
            this.button_removeFile.Enabled = true;
            if (textBox_BinFolder.Text == "")
            {
                this.button_removeFile.Enabled = false;
            }
        }

        private void button_BrowseBin_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("OptionSettingsDlg : button_BrowseBin_Click() was called...");


                // Same flow as button_Browse_Click, but for the recycle-bin box; the new path then
                // passes through textBox_BinFolder_TextChanged.
                FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
                folderBrowserDlg.Description = resmgr.GetString("IDS_SELECT_FOLDER");

                if (textBox_BinFolder.Text != "")
                    folderBrowserDlg.SelectedPath = textBox_BinFolder.Text;

                DialogResult dlgResult = folderBrowserDlg.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    // Mono on Linux returns '/' separators, which the text box strips; with
                    // MONO_IOMAP=all a backslash path works there. On Windows nothing changes.
                    textBox_BinFolder.Text = folderBrowserDlg.SelectedPath.ToString().Replace('/', '\\');
                    textBox_BinFolder.Select();
                }
            }
            catch (PathTooLongException ex)
            {
                logger.Error("OptionSettingsDlg : button_BrowseBin_Click() ex = " + ex.Message);
                MessageBox.Show(this, OptionSettingsDlg.resmgr.GetString("exc_path_too_long"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                logger.Error("OptionSettingsDlg : button_BrowseBin_Click() ex.Message = :" + exc.Message);
            }
        }

       
        /// <summary>
        /// Deletes kept files only after the path passes the same rooted-and-exists test as OK and
        /// the user confirms; the recycle-bin settings are saved first, so they stay saved even if
        /// the dialog is later cancelled.
        /// </summary>
        private void button_removeFile_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("OptionSettingsDlg : button_removeFile_Click() was called...");

                if (textBox_BinFolder.Text != "")
                {
                    //Recyclebin Folder의 절대경로 check
                    if (Path.IsPathRooted(textBox_BinFolder.Text) == true)
                    {
                        if (Directory.Exists(textBox_BinFolder.Text) == false)
                        {
                            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("exc_cannot_access_folder"));
                            return;
                        }
                    }
                    else
                    {
                        errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        errorProvider1.SetError(selectFolderLabel2, resmgr.GetString("IDS_Input_value"));
                        return;
                    }
                }

                // An empty path goes to the else branch, which shows the select-folder message;
                // textBox_BinFolder_TextChanged normally has the button disabled then.
                if (textBox_BinFolder.Text != "")
                {
                    if (MessageBox.Show(this, resmgr.GetString("IDS_REMOVE_SURE_DELETEDFILE"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        RecycleBinValue recycleBinValue = recycleBinSettings.GetRecycleBinSettings();

                        // The save comes before the delete and a failed save returns, so
                        // DeleteRecyclebinFiles is reached only after a successful save.
                        if (!setRecycleBine(recycleBinValue))
                        {
                            MessageBox.Show(this, resmgr.GetString("exc_cannot_access_folder"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!folderOperatorController.DeleteRecyclebinFiles())
                        {
                            logger.Error("OptionSettingsDlg : button_removeFile_Click() DeleteRecyclebinFiles()");
                            MessageBox.Show(this, resmgr.GetString("exc_failed_deletedfiles"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                else
                {
                    logger.Error("OptionSettingsDlg : button_removeFile_Click() DeleteRecyclebinFiles() : textBox_BinFolder.Text is empty.");
                    MessageBox.Show(this, resmgr.GetString("IDS_SELECT_FOLDER1"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                logger.Debug("OptionSettingsDlg : button_removeFile_Click() was finish");

            }
            catch (Exception exc)
            {
                // Exceptions here are only logged; the user sees no message.
                logger.Error("OptionSettingsDlg : button_removeFile_Click() ex.Message = :" + exc.Message);
            }
        }


        /// <summary>
        /// The size box is usable only while the limit is checked.
        /// </summary>
        private void checkBox_maxSize_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_maxSize.Checked == true)
            {
                numericUpDown_MaxSize.Enabled = true;
            }
            else
            {
                numericUpDown_MaxSize.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the title-bar help button; e.Cancel is left unchanged.
        /// </summary>
        private void Help_Click(object sender, CancelEventArgs e)
        {
            showHELP();
        }

        /// <summary>
        /// Turning keep-deleted off disables both limit controls; turning it on restores the size
        /// box only if the limit is checked, e.g. keep on and limit off leaves the size box
        /// disabled.
        /// </summary>
        private void checkBox_keepDeleted_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_keepDeleted.Checked == false)
            {
                checkBox_maxSize.Enabled = false;
                numericUpDown_MaxSize.Enabled = false;
            }
            else
            {
                checkBox_maxSize.Enabled = true;
                numericUpDown_MaxSize.Enabled = checkBox_maxSize.Checked;
            }
        }

        /// <summary>
        /// Applies the enable rules again after construction, since SetInitialData raises
        /// CheckedChanged only when a stored value differs from the designer default; e.g. a stored
        /// limit of false leaves checkBox_maxSize unchanged, so only this check disables the size
        /// box.
        /// </summary>
        private void OptionSettingsDlg_Load(object sender, EventArgs e)
        {
            if (checkBox_maxSize.Checked == false)
            {
                numericUpDown_MaxSize.Enabled = false;
            }
            else
            {
                if (checkBox_maxSize.Checked == true && checkBox_keepDeleted.Checked == false)
                {
                    numericUpDown_MaxSize.Enabled = false;
                }
            }
        }
    }
}
