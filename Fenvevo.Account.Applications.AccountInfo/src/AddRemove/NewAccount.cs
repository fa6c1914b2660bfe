/*
 * Collects an account ID, name and optional subname for a new account. The first constructor takes
 * a dictionary of devices keyed by ID, and the second takes one model with its accounts table.
 * Each constructor registers TextBoxValueChecker instances on the text boxes, chosen by device
 * generation and locale. When there is a single target, it hides the device list and moves the
 * fields up. On OK the fields are trimmed, every checker runs, ValidateAccount may ask the user to
 * accept a name clash, devices that already hold the ID are dropped, and AccountContent is filled
 * before the result is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Data;
using Fenvevo.Account.Applications.AccountInfo.Resources;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using CharSets = Fenvevo.Device.Applications.CommonDeviceProperties.CharSets;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Core.Services.DataCollection;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Account.Applications.AccountInfo.AddRemove
{
    public partial class NewAccount : Form
    {
        /// <summary>
        /// This is the caller's own dictionary instance, not a copy. btOK_Click removes entries
        /// from it, so the caller sees the pruned set through Devices.
        /// </summary>
        private readonly Dictionary<string, AccountModel> devices;
        /// <summary>
        /// Holds every checker that the constructors and CheckSubnameEnable register. btOK_Click
        /// runs all of them in registration order: subname checkers first, then the ID checker,
        /// then the name checkers.
        /// </summary>
        private readonly List<TextBoxValueChecker> valCheckers = new List<TextBoxValueChecker>();
        private AccountContent accCont;
        /// <summary>
        /// Set only by the second constructor, so it stays false for the device-dictionary path.
        /// When true, ValidateAccount skips the name-clash check.
        /// </summary>
        private bool isMultiSet;
        public NewAccount(Dictionary<string, AccountModel> devices)
        {
            InitializeComponent();
            this.devices = devices;
            List<string> listofdevicesid = new List<string>();
            foreach (string key in devices.Keys)
            {
                listofdevicesid.Add(key);
            }

            bool sf = false;
            bool anyPrinter = false;
            // Scans from the last key to the first and stops at the first match, so only one flag
            // can end up true. For keys [A (DDST), B (SF)], B is reached first, which sets
            // anyPrinter and leaves sf false.
            for (int i = listofdevicesid.Count - 1; i >= 0; i--)
            {
                if ((devices.ContainsKey(listofdevicesid[i])) && devices[listofdevicesid[i]].DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    anyPrinter = true;
                    break;
                }
                if ((devices.ContainsKey(listofdevicesid[i])) && (devices[listofdevicesid[i]].DeviceGeneration == AccountModel.DeviceGenerations.DDST)
                || ((devices.ContainsKey(listofdevicesid[i])) && devices[listofdevicesid[i]].DeviceGeneration == AccountModel.DeviceGenerations.IMAGERUNNERADVANCE)
                || ((devices.ContainsKey(listofdevicesid[i])) && devices[listofdevicesid[i]].DeviceGeneration == AccountModel.DeviceGenerations.PRODUCTION)
                || ((devices.ContainsKey(listofdevicesid[i])) && devices[listofdevicesid[i]].DeviceGeneration == AccountModel.DeviceGenerations.COLORLASERMFP))
                {
                    sf = true;
                    break;
                }
            }
            // Passes the ID list, so any SF subname checker is built from device IDs rather than a
            // table.
            CheckSubnameEnable(anyPrinter, listofdevicesid);

            AccountInfo.RefreshFromDevice = true;  // by default counters will be refreshed from device
            // Joins the model name and IP of each device with no separator. The result is used
            // only in the single-device header, where it reads like "Model (address)".
            string str = "";
            foreach (string key in devices.Keys)
            {
                string mname = AccountInfo.Instance.GetPropertyById(key, "MODEL_NAME");
                string ipaddr = AccountInfo.Instance.GetPropertyById(key, "IP_ADDRESS");
                str += mname + " " + "(" + ipaddr + ")";
            }
            this.AccountContent = new AccountContent();
            if (devices.Count == 1)  // for single set
            {
                // Appends U+200E, a left-to-right mark, which keeps the trailing parenthesis at
                // the end when the text is laid out right to left.
                lblHeader.Text = String.Format(LocalizeManager.GetLocalized("lblHeader_text_single"), str) + "\u200E";
            }
            else
            {
                // The multi-device header is formatted with an empty string, because the device
                // list below names the devices.
                lblHeader.Text = String.Format(LocalizeManager.GetLocalized("lblHeader_text_multi"), String.Empty);
            }
            TextBoxValueChecker accIDChecker = new AccountIdTextBoxValueChecker(listofdevicesid);

            accIDChecker.RegisterTextBox(tbAccID);
            valCheckers.Add(accIDChecker);

            TextBoxValueChecker valueEmptyNameChecker = new EmptyStringEditBoxChecker();
            valueEmptyNameChecker.RegisterTextBox(tbAccName);
            valCheckers.Add(valueEmptyNameChecker);

            TextBoxValueCharSetChecker sfChock;
            // Adds a character-set check on the name. The allowed pattern depends on whether the
            // locale is Japanese, Chinese or Korean.
            if (sf)
            {
                if (LocaleChecker.IsJapanChineseKorean)
                {
                    sfChock = new TextBoxValueCharSetChecker(CharSets.CharPatterns.JapaneseChineseKoreanKeyboardOn);
                }
                else
                {
                    sfChock = new TextBoxValueCharSetChecker(CharSets.CharPatterns.EuropeLatinKeyboardOn);
                }
                sfChock.RegisterTextBox(tbAccName);
                valCheckers.Add(sfChock);
            }
            
            //// b1 field length must 32
            if (anyPrinter)
            {
                // For SF devices the name gets a length limit and a per-device uniqueness checker
                // built from the device IDs.
                TextBoxValueChecker accNameChecker = new B1Cheker(32, true, null);
                accNameChecker.RegisterTextBox(tbAccName);
                valCheckers.Add(accNameChecker);

                TextBoxValueChecker valueAccNameChecker = new AccountNameTextBoxValueChecker(listofdevicesid);
                valueAccNameChecker.RegisterTextBox(tbAccName);
                valCheckers.Add(valueAccNameChecker);
            }

            // One device needs no list. The form loses the list's height, and ShrinkHeight lifts
            // the six fields by the same amount.
            if (listofdevicesid.Count == 1) // for single set
            {
                listViewDevices.Visible = false;
                this.Height -= listViewDevices.Height;
                ShrinkHeight(listViewDevices.Height);  

            }
            else  // for overall set
            {

                columnHeaderDisplayName.Width = (listViewDevices.Width / 3) - 2;
                columnHeaderIpAddress.Width = (listViewDevices.Width / 3) - 2;
                columnHeaderHostName.Width = (listViewDevices.Width / 3) - 1;

                foreach (string key in listofdevicesid)
                {
                    // Reads from DeviceInfoMemoryDB, not from AccountInfo.Instance as the header
                    // does. The "as String" cast turns any non-string value into null.
                    var devicename = DeviceInfoMemoryDB.GetPropertyByColumnName(key, "DISPLAY_NAME") as String;
                    var ip = DeviceInfoMemoryDB.GetPropertyByColumnName(key, "IP_ADDRESS") as String;
                    var host = DeviceInfoMemoryDB.GetPropertyByColumnName(key, "HOST_NAME") as String;

                    var item = new ListViewItem(new[] { devicename, ip, host });
                    listViewDevices.Items.Add(item);
                }

            }
        }
        /// <summary>
        /// Moves only the three labels and three text boxes up by the given number of pixels. The
        /// header, list, buttons and check box keep their positions.
        /// </summary>
        private void ShrinkHeight(int difference)
        {
            lblAccID.Top -= difference;
            lblAccName.Top -= difference;
            lblAccSubName.Top -= difference;
            tbAccID.Top -= difference;
            tbAccName.Top -= difference;
            tbAccSubName.Top -= difference;
        }
        /// <summary>
        /// Builds the dialog for a single account model checked against its accounts table. The
        /// device dictionary stays null, so btOK_Click skips device pruning.
        /// </summary>
        public NewAccount(AccountModel model, DataTable accountsTable, bool isMultiSet = false)
        {
            InitializeComponent();
            this.isMultiSet = isMultiSet;
            AccountInfo.RefreshFromDevice = true;  // by default counters will be refreshed from device

            lblHeader.Text = LocalizeManager.GetLocalized("add_new_account");

            // isSF is true only for the SF generation. The table lets the subname checker test
            // uniqueness against existing accounts.
            CheckSubnameEnable(model.DeviceGeneration == AccountModel.DeviceGenerations.SF, accountsTable);

            TextBoxValueChecker accIDChecker = new AccountIdTextBoxValueChecker(accountsTable);
            accIDChecker.RegisterTextBox(tbAccID);
            valCheckers.Add(accIDChecker);

            TextBoxValueChecker valueEmptyNameChecker = new EmptyStringEditBoxChecker();
            valueEmptyNameChecker.RegisterTextBox(tbAccName);
            valCheckers.Add(valueEmptyNameChecker);

            //// b1 field length must 32
            if (model.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                TextBoxValueChecker accNameChecker = new B1Cheker(32, true, null);
                accNameChecker.RegisterTextBox(tbAccName);
                valCheckers.Add(accNameChecker);

                TextBoxValueChecker valueAccNameChecker = new AccountNameTextBoxValueChecker(accountsTable);
                valueAccNameChecker.RegisterTextBox(tbAccName);
                valCheckers.Add(valueAccNameChecker);
            }

            // This path always has one target, so the list is always hidden and the fields
            // shifted.
            this.listViewDevices.Visible = false;
            this.Height -= listViewDevices.Height;

            ShrinkHeight(listViewDevices.Height);
            
            this.AccountContent = new AccountContent();
        }

        /// <summary>
        /// The value argument is either a DataTable or a List&lt;string&gt; of device IDs. If the
        /// locale offers no subname, the subname pair is hidden and no subname checker is added, so
        /// OK accepts an empty subname. Otherwise it registers an empty check, a uniqueness check
        /// for SF, and a SubnameChecker.
        /// </summary>
        protected void CheckSubnameEnable(bool isSF, object value)
        {
            if (LocaleChecker.IsSubnameAvailable == false)
            {
                this.lblAccSubName.Enabled = this.tbAccSubName.Enabled = false;
                this.lblAccSubName.Visible = this.tbAccSubName.Visible = false;

                // Removes the vertical gap the hidden subname box used. With the name box bottom
                // at 120 and the subname bottom at 150, the form gets 30 pixels shorter.
                this.Height -= (tbAccSubName.Bottom - tbAccName.Bottom);
            }
            else
            {
                TextBoxValueChecker svalueEmptyNameChecker = new EmptyStringEditBoxChecker();
                svalueEmptyNameChecker.RegisterTextBox(this.tbAccSubName);
                valCheckers.Add(svalueEmptyNameChecker);
                if (isSF)
                {
                    DataTable accountsTable = value as DataTable;
                    List<string> deviceslist = value as List<string>;

                    TextBoxValueChecker accNameChecker;
                    // A DataTable selects the table-based uniqueness checker. Any other value
                    // falls back to the list cast.
                    if (accountsTable != null)
                    {
                        accNameChecker = new AccountSubNameTextBoxValueChecker(accountsTable);
                    }
                    else
                    {
                        accNameChecker = new AccountSubNameTextBoxValueChecker(deviceslist);
                    }
                    accNameChecker.RegisterTextBox(this.tbAccSubName);
                    valCheckers.Add(accNameChecker);
                }

                SubnameChecker schecker = new SubnameChecker();
                schecker.RegisterTextBox(this.tbAccSubName);
                valCheckers.Add(schecker);
            }
        }

        /// <summary>
        /// After a successful OK this holds only the devices that did not already have the entered
        /// account ID.
        /// </summary>
        public Dictionary<string, AccountModel> Devices 
        { 
            get {
                return this.devices;
            } 
        }

        /// <summary>
        /// Starts as a fresh object from each constructor. It is only filled with ID, name, subname
        /// and flags when OK passes validation.
        /// </summary>
        public AccountContent AccountContent
        {
            get
            {
                return this.accCont;
            }
            set
            {
                this.accCont = value;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Writes the trimmed text back into the boxes, so the checkers and the stored values
            // see the same trimmed text.
            tbAccID.Text = tbAccID.Text.Trim();
            tbAccName.Text = tbAccName.Text.Trim();
            tbAccSubName.Text = tbAccSubName.Text.Trim();

            //Validations
            bool result = true;
            // Does not stop at the first failure, so every checker runs and can raise its own
            // alarm before the dialog refuses to close.
            foreach (TextBoxValueChecker checker in valCheckers)
            {
                if (!checker.CheckAllAndAlarm(false))
                {
                    result = false;
                }
            }

            if (result == false)
            {
                return;
            }

            // btOK has no DialogResult in the designer, so each return here leaves the dialog open
            // for correction.
            if (!ValidateAccount())
            {
                return;
            }
            
            // remove printers where account already exists
            if (devices != null)
            {
                // Collects keys first and removes them afterwards, because removing from a
                // Dictionary while enumerating it throws. If every device already has the ID, the
                // dialog still returns OK with an empty dictionary.
                List<String> deviceforremove = new List<string>();
                foreach (KeyValuePair<string, AccountModel> pair in devices)
                {
                    if (AccountInfoMemoryDB.IsAccountExistOnDevice(pair.Key, tbAccID.Text.Trim()))
                    {
                        deviceforremove.Add(pair.Key);
                    }   
                }
                foreach (string str in deviceforremove)
                {
                    if (devices.ContainsKey(str))
                    {
                        devices.Remove(str);
                    }
                }
                
            }

            // The chained assignment sets all three flags to true.
            this.AccountContent.IsVisisble = this.AccountContent.IsChanged = this.AccountContent.IsChecked = true;
            this.AccountContent.AccountId = tbAccID.Text.Trim();
            this.AccountContent.AccountName = tbAccName.Text.Trim();
            this.AccountContent.AccountSubName = tbAccSubName.Text.Trim();

            // Setting DialogResult closes the modal dialog once the handler returns. The tracking
            // call below still runs first.
            DialogResult = DialogResult.OK;

            TrackAddNewAccountEvents(DataCollectionProperty.EL_NEW_ACCOUNTS);
        }

        /// <summary>
        /// Records one usage event under the account-management category and device-accounts
        /// action, with the given label and a count of 1.
        /// </summary>
        private void TrackAddNewAccountEvents(string label)
        {
            string category = DataCollectionProperty.EC_ACCOUNT_MANAGEMENT;
            string action = DataCollectionProperty.EA_DEVICE_ACCOUNTS;

            DataCollectionMngr.AddEvent(new DataInfo(category, action, label, 1));
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns true when the ID is new or its stored name and subname match the input. If they
        /// differ, it asks the user and returns their Yes/No answer. Any exception yields false,
        /// which blocks OK without a message from here.
        /// </summary>
        private bool ValidateAccount()
        {
            if (this.isMultiSet)
                return true;

            bool accIDchanged = false;
            bool accNamechanged = false;
            bool accSubNamechanged = false;

            string accID = tbAccID.Text.Trim();
            string accName = tbAccName.Text.Trim();
            string accSubName = tbAccSubName.Text.Trim();

            DataRowCollection rowscoll = AccountInfoMemoryDB.GetAccounts().Rows;

            bool isFound = false;
            object value;
            foreach (DataRow row in rowscoll)
            {
                value = row["ACCOUNT_ID"];
                // Compares trimmed stored IDs with the trimmed input, case-sensitively, so a
                // stored " 100 " matches an entered "100".
                if (value != null && value.ToString().Trim().Equals(accID))
                {
                    isFound = true;
                    break;
                }
            }

            try
            {
                if (isFound)
                {
                    string oldvalue = null;
                    string oldsubname = null;

                    DataRowCollection cntrs = AccountInfoMemoryDB.GetCountersByAccountID(accID).Rows;
                    foreach (DataRow row in cntrs)
                    {
                        string aid = row["ACCOUNT_ID"] as string;
                        // Here the counter row's ID is compared exactly, without trimming.
                        if (aid != null && aid.Equals(accID))
                        {
                            string name = row["ACCOUNT_NAME"] as string;
                            // An empty stored name never counts as a change. If several rows
                            // differ, oldvalue keeps the last one seen before the loop ends or
                            // breaks.
                            if (!String.IsNullOrEmpty(name) && !name.Trim().Equals(accName))
                            {
                                accNamechanged = true;
                                oldvalue = name.Trim();
                            }

                            string subName = row["ACCOUNT_SUBNAME"] as string;
                            // The subname is compared only when both the stored and entered values
                            // are non-empty.
                            if (!String.IsNullOrEmpty(subName) && !String.IsNullOrEmpty(accSubName) && !subName.Trim().Equals(accSubName))
                            {
                                accSubNamechanged = true;
                                oldsubname = subName.Trim();
                            }

                            // The scan stops early only once both a name and a subname difference
                            // have been found.
                            if (accNamechanged && accSubNamechanged) break;
                        }
                    }
                    if (accNamechanged || accSubNamechanged)
                    {

                        string strsecurity = "";
                        // Each differing field adds one indented line: label text, the new value,
                        // then the stored value in quotes.
                        if (accNamechanged)
                            strsecurity += "    " + this.lblAccName.Text + " " + accName + " (" + StringResource.existing_value_is + "\"" + oldvalue + "\")" + Environment.NewLine;

                        if (accSubNamechanged)
                            strsecurity += "    " + this.lblAccSubName.Text + " " + accSubName + " (" + StringResource.existing_value_is + "\"" + oldsubname + "\")" + Environment.NewLine;


                        strsecurity = string.Format(StringResource.information_not_unique, strsecurity);

                        // Yes accepts the clash and lets OK proceed. No returns false and keeps
                        // the dialog open.
                        bool ret = (MessageBox.Show(strsecurity, Text,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                        return ret;
                    }

                }
            }
            catch
            {
                // Any failure in the lookups or message building refuses the account silently.
                return false;
            }
            return true;
        }

        private void NewAccount_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens a fixed topic from the workbench help file, with a new Form as the owner
            // window.
            Help.ShowHelp(new Form(), WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "66207.html");
        }

        private void cbRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // The first time the box is unchecked, it asks for confirmation once and marks the
            // shared flag. OK turns refresh off. Cancel keeps refresh on and re-checks the box,
            // which raises this handler again and takes the else branch, setting the same true
            // value.
            if (!AccountInfo.WasNotifiedAboutRefresh && !cbRefresh.Checked)
            {
                AccountInfo.WasNotifiedAboutRefresh = true;
                AccountInfo.RefreshFromDevice = !(MessageBox.Show(LocalizeManager.GetLocalized("dont_refresh_counters_confirmation"), Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
                cbRefresh.Checked = AccountInfo.RefreshFromDevice;                
            }
            else
                AccountInfo.RefreshFromDevice = cbRefresh.Checked;
        }
    }
}
