/*
 * Builds the data for a scheduled counter report from a quick view, can poll the listed accounts
 * or devices for fresh counters, and reports the outcome in a mail body and the Windows event log.
 * GetDataForReport finds the view by the report id and decides from its view id whether it works
 * on accounts or devices, kept in dbConstId. It then builds a row filter, sorts the rows and picks
 * the view's columns. PrepareDataToReport calls it, groups the resulting ids into devices or
 * accountsOnDevices, polls them and records failed devices in deviceErrors. NotifyEventLog,
 * PrepareMessageBody and ResetCounters read that shared state, so they are called after
 * PrepareDataToReport; before it the collections are empty and dbConstId is unset.
 */
using Fenvevo.Account.Applications.CounterReport.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Diagnostics;
using log4net;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Account.Applications.AccountInfo.AddRemove;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Account.Applications.CounterReport
{
    public class ReportHelper
    {
        #region Public Fields
        /// <summary>
        /// Shared by all instances; errors are logged here, while progress messages go to
        /// ExportData.logger.
        /// </summary>
        public static ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Event log source that NotifyEventLog writes the result entry under.
        /// </summary>
        public const string EVENT_LOG_SOURCE = "JALROVIK Net Viewer";
        #endregion

        #region Private Fields
        /// <summary>
        /// Settings of the report being built; the constructor rejects null, though the Record
        /// setter can replace it.
        /// </summary>
        ReportSettingsValue record;
        /// <summary>
        /// Quick view found by report id in GetDataForReport; null until then, or when no view
        /// matches.
        /// </summary>
        private QuickView myView;
        /// <summary>
        /// Either "ACCOUNT_ID" or "DEVICE_ID", derived from the quick view's id. It names the id
        /// column of the report table and the mode that every later method branches on. It stays
        /// null until a view has been found.
        /// </summary>
        private string dbConstId;

        /// <summary>
        /// Device ids to poll and reset in device mode; DevicesForRefresh appends to it and nothing
        /// clears it, so repeated calls on one instance accumulate.
        /// </summary>
        private List<string> devices = new List<string>();
        /// <summary>
        /// Account-mode grouping of device id to the account ids on it, so polling and resetting go
        /// device by device.
        /// </summary>
        private Dictionary<string, List<string>> accountsOnDevices = new Dictionary<string, List<string>>();

        /// <summary>
        /// Device id to failure reason, filled by the polling event handler; devices listed here
        /// are skipped by ResetCounters and reported by NotifyEventLog and PrepareMessageBody.
        /// </summary>
        private Dictionary<string, string> deviceErrors = new Dictionary<string, string>();

        /// <summary>
        /// Text collected for the event log entry: a "Failed" or "Success" header, failure reasons,
        /// then the view name.
        /// </summary>
        private StringBuilder resultMessage = new StringBuilder();
        /// <summary>
        /// Set once any polling result fails, so the "Failed" header is appended only once.
        /// </summary>
        private bool isErrors;

        #endregion

        #region Constructors
        /// <summary>
        /// Logs and rejects a null record, so the other members can use record without checking it.
        /// </summary>
        public ReportHelper(ReportSettingsValue record)
        {
            if (record == null)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("ReportHelper.ReportHelper: Caught exception."
                        + "ReportSettingsValue can't be null");
                }

                throw new ArgumentNullException("ReportSettingsValue can't be null");
            }

            IsErrors = false;

            Record = record;
        }
        #endregion

        #region Properties
        public ReportSettingsValue Record
        {
            get
            {
                return record;
            }
            set
            {
                record = value;
            }
        }

        public StringBuilder ResultMessage
        {
            get
            {
                return resultMessage;
            }
            set
            {
                resultMessage = value;
            }
        }


        public bool IsErrors
        {
            get
            {
                return isErrors;
            }
            set
            {
                isErrors = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Resets counters on the devices that were not recorded as failed, creating one
        /// UIController per device. In account mode it resets only the accounts gathered for that
        /// device. In device mode it passes an empty account list and resets the device counters
        /// for all accounts. With dbConstId unset, neither branch runs and nothing is reset.
        /// </summary>
        public void ResetCounters()
        {
            UIController controller = null;
            List<DeviceContent> deviceContentList = null;

            if (dbConstId!= null && dbConstId == "ACCOUNT_ID")
            {
                List<AccountContent> accountContentList;

                foreach (string key in accountsOnDevices.Keys)
                {
                    // No need reset counters for device that not added for refresh
                    if (!deviceErrors.ContainsKey(key))
                    {
                        deviceContentList = new List<DeviceContent>();
                        deviceContentList.Add(new DeviceContent(false, key, null, null, null));
                        accountContentList = new List<AccountContent>();

                        // Create new List object that wrap account values
                        foreach (string account in accountsOnDevices[key])
                        {
                            accountContentList.Add(new AccountContent(false, account, null, null));

                        }
                        controller = new UIController(accountContentList, deviceContentList);

                        controller.ResetCounters(UIController.AccountOperations.ResetAccountCounters);
                    }
                }
            }
            else if (dbConstId!=null && dbConstId == "DEVICE_ID")
            {
                // Create new List object that wrap devices values
                foreach (string deviceId in devices)
                {
                    // No need reset counters for device that not added for refresh
                    if (!deviceErrors.ContainsKey(deviceId))
                    {
                        deviceContentList = new List<DeviceContent>();
                        deviceContentList.Add(new DeviceContent(false, deviceId, null, null, null));

                        controller = new UIController(new List<AccountContent>(), deviceContentList);

                        controller.ResetCounters(UIController.AccountOperations.ResetDeviceCountersForAllAccounts);
                    }
                }
            }
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a DataView row filter from the ids in the view's "Accounts" or
        /// "AccountingDevices" property, and sets dbConstId as a side effect. Example: view id
        /// "MY_ACCOUNTS" becomes "MYACCOUNTS", which contains "ACCOUNTS", so property "a1;O'B"
        /// gives "ACCOUNT_ID = 'a1' OR ACCOUNT_ID = 'O''B'". Returns an empty string when there is
        /// no view or the property is empty.
        /// </summary>
        private string GetQuickViewFilter()
        {
            StringBuilder sb = new StringBuilder();
            if (myView != null)
            {
                string key = string.Empty;
                if (myView.ManagerView.ViewId.Replace("_","").ToUpper().Contains("Accounts".ToUpper()))
                {
                    key = "Accounts";
                    dbConstId = "ACCOUNT_ID";
                }
                else
                {
                    key = "AccountingDevices";
                    dbConstId = "DEVICE_ID";
                }

                // Select rows.
                if (string.IsNullOrEmpty(myView.Properties[key]) == false)
                {
                    string[] accountId = myView.Properties[key].Split(';');
                    for (int i = 0; i < accountId.Length; i++)
                    {
                        AccountingDevice device = AccountInfoMemoryDB.GetDeviceAccountObject(accountId[i], true, false);
                        // An id is kept when no device record is found for it or the record's
                        // Manage is 1; other ids are left out of the filter.
                        if (device == null || device.Manage == 1)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(" OR ");
                            }
                            // Single quotes are doubled so that each id stays one string literal
                            // in the filter expression.
                            sb.Append(dbConstId).Append(" = '").Append(accountId[i].Replace("'", "''")).Append("'");
                        }
                    }
                }
            }
            ExportData.logger.DebugFormat("ReportHelper.GetQuickViewFilter: Quick view filter is following-{0}", sb.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Column names from the view's ';'-separated "Columns" property, in stored order; empty
        /// when there is no view or no such property.
        /// </summary>
        private List<string> GetColumns()
        {
            List<string> columns = new List<string>();
            if (myView != null && myView.Properties.Contains("Columns"))
            {
                columns.AddRange(myView.Properties["Columns"].Split(';'));
                
            }
            return columns;
        }

        /// <summary>
        /// Returns null when there is no view or no "SortColumn" property; otherwise returns the
        /// stored value, defaulting to empty.
        /// </summary>
        private string GetSortColumn()
        {
            string sortColumn = null;
            if (myView != null && myView.Properties.Contains("SortColumn"))
            {
                sortColumn = myView.Properties.Get<string>("SortColumn", string.Empty);
            }

            return sortColumn;
        }

        /// <summary>
        /// Used when the view lists no explicit ids. Turns the rows chosen by the view's "Criteria"
        /// expression into the same OR-of-ids filter that GetQuickViewFilter builds, deriving
        /// dbConstId from the view id the same way. Requires myView to be non-null. An empty row
        /// array gives an empty string.
        /// </summary>
        private string GetCriteriaFilter(DataRow[] criteriaData)
        {
            string sortValue = string.Empty;

            bool isColumn = myView.ManagerView.ViewId.Replace("_", "").ToUpper().Contains("Accounts".ToUpper());
            if (isColumn)
            {
                dbConstId = "ACCOUNT_ID";
            }
            else
            {
                dbConstId = "DEVICE_ID";
            }

            StringBuilder sb = new StringBuilder();
            foreach (DataRow criteriaRow in criteriaData)
            {
                if (isColumn)
                {
                    // The rows come from the table chosen by the same view-id check, so the id is
                    // read through the matching typed row.
                    sortValue = (criteriaRow as AccountInfoDataSet.ACCOUNTSRow)[dbConstId].ToString();
                }
                else
                {
                    sortValue = (criteriaRow as AccountInfoDataSet.ACCOUNTING_DEVICESRow)[dbConstId].ToString();
                }

                if (sb.Length > 0)
                {
                    sb.Append(" OR ");
                }
                sb.Append(dbConstId).Append(" = '").Append(sortValue.Replace("'", "''")).Append("'");
                
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the report table for record's quick view, with rows filtered and sorted and
        /// columns chosen by the view. Any exception is logged and null is returned. Each call
        /// looks the view up again and sets myView; dbConstId is re-derived only when a view is
        /// found.
        /// </summary>
        public DataTable GetDataForReport()
        {
            try
            {
                ExportData.logger.DebugFormat("ReportHelper.GetDataForReport: Start get data for reportID-{0}", record.ReportId);
                myView = WorkbenchForm.Instance.FindQvById(record.ReportId);
                // Select rows.

                string rowFilter = GetQuickViewFilter();

                DataView dv = new DataView();

                // The source table follows dbConstId; if dbConstId is unset, no table is assigned.
                if (dbConstId == "ACCOUNT_ID")
                {
                    dv.Table = AccountInfoMemoryDB.GetAccounts();
                }
                else if (dbConstId == "DEVICE_ID")
                {
                    dv.Table = AccountInfoMemoryDB.GetAccountingDevices();
                }

                // if there is no account or device assigned in the quick view  using the criteria in the quick view
                if (string.IsNullOrEmpty(rowFilter) && myView != null && myView.Properties["Criteria"] !=null)
                {
                    // Rows are picked from the full table with DataTable.Select and then turned
                    // into an id filter; if nothing matches, the filter stays empty and the
                    // DataView shows every row.
                    rowFilter = GetCriteriaFilter(dv.Table.Select(myView.Properties["Criteria"]));
                }
                
                // Set sort column.
                string sortColumn = GetSortColumn();
                // String sort columns are ordered with NaturalComparer into a copied table, and
                // other types use DataView.Sort. The copy takes the old table name because ToTable
                // below reuses it.
                if ((dv.Table.Columns.Contains(sortColumn)) && (dv.Table.Columns[sortColumn].DataType == typeof(string)))
                {
                    DataTable filteredDataTable = NaturalSortByColumn(dv.Table, sortColumn);
                    filteredDataTable.TableName = dv.Table.TableName;
                    dv.Table = filteredDataTable;
                }
                else
                {
                    dv.Sort = sortColumn;
                }
               
                // The filter is applied to whichever table the view holds after any swap above.
                dv.RowFilter = rowFilter;
                // Select columns.
                List<string> columns = new List<string>();
                columns.AddRange(GetColumns());
                // Each status icon column is dropped from the export, while the status column
                // itself is ensured further down.
                string columnName = dbConstId == "DEVICE_ID" ? "DEVICE_STATUS" : "ACCOUNT_STATUS";
                columns.Remove(columnName + "_ICON");

                // Rename columns IP_ADDRESS_FOR_SORTING -> IP_ADDRESS
                // leave the column sorted by IP Address
                if (columns.Contains("IP_ADDRESS_FOR_SORTING"))
                {
                    // IP_ADDRESS_FOR_SORTING is swapped for IP_ADDRESS at the same index, so the
                    // plain address appears where that column was placed.
                    int position = columns.IndexOf("IP_ADDRESS_FOR_SORTING");
                    columns.Remove("IP_ADDRESS_FOR_SORTING");
                    columns.Insert(position, "IP_ADDRESS");
                }

                // A missing status column is inserted as the second column: ACCOUNT_STATUS_INT in
                // account mode, DEVICE_STATUS otherwise. Example: ["ACCOUNT_ID","NAME"] becomes
                // ["ACCOUNT_ID","ACCOUNT_STATUS_INT","NAME"].
                if (!columns.Contains(columnName))
                {
                    if (dbConstId == "ACCOUNT_ID")
                    {
                        columns.Insert(1, columnName + "_INT");
                    }
                    else
                    {
                        columns.Insert(1, columnName);
                    }
                }

                ExportData.logger.DebugFormat("ReportHelper.GetDataForReport: End get data for reportID-{0}", record.ReportId);
                // With distinct set to false, ToTable keeps every visible row and returns only the
                // listed columns, in list order; a name missing from the table throws, and the
                // method then returns null.
                return dv.ToTable(dv.Table.TableName, false, columns.ToArray());
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("ReportHelper.GetDataForReport: Caught exception.", ex);
                }
            }
            return null;
        }


        /// <summary>
        /// Returns a new table holding dataTable's rows ordered by sortColumn with NaturalComparer;
        /// the source table keeps its order.
        /// </summary>
        private DataTable NaturalSortByColumn(DataTable dataTable, string sortColumn)
        {
            NaturalComparer naturalCompare = new NaturalComparer();

            DataTable filteredDataTable = dataTable.Clone();
            filteredDataTable.TableName = dataTable.TableName;

            // Sorting DataTable
            filteredDataTable = dataTable.AsEnumerable()
                .OrderBy(x => x.Field<string>(sortColumn), naturalCompare).CopyToDataTable();

            return filteredDataTable;
        }
        #region Refresh
        /// <summary>
        /// Gets the report table and records its ids for polling. Unless withoutRefresh is true, it
        /// polls them and builds the table again so the result carries the refreshed counters; with
        /// withoutRefresh the first table is returned as is. If the first call returns null,
        /// nothing is recorded or polled, though a refreshing call still queries again.
        /// </summary>
        public DataTable PrepareDataToReport(bool withoutRefresh)
        {
            DataTable filteredDataTable = GetDataForReport();

            if (filteredDataTable != null)
            {
                List<string> rows = new List<string>();
                // Take IDs(accounts or devices) from filteredDataTable.
                foreach (DataRow row in filteredDataTable.Rows)
                {
                    // Reads the id column named by dbConstId, so that column must be among the
                    // view's selected columns.
                    rows.Add(row[dbConstId].ToString());
                }

                // Add accounts or devices for refresh
                DevicesForRefresh(rows);

                // Refresh items
                if(!withoutRefresh)
                    RefreshItems();
            }
            
            if (!withoutRefresh)
            {
                // Prepare data after refresh
                return GetDataForReport();
            } 

            return filteredDataTable;
        }
        #endregion


        #region Mail notifications
        /// <summary>
        /// Builds the mail body: report name, schedule, a day line for weekly or monthly mode,
        /// time, file format and attachment name. With automatic reset on, it adds one localized
        /// line per device whose polling failed. Daily mode adds no date line.
        /// </summary>
        public string PrepareMessageBody(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            if (record != null)
            {
                sb.AppendLine(record.ReportName.TrimEnd());
                sb.AppendLine(LocalizeManager.GetLocalized("schedule") + " - " + LocalizeManager.GetLocalized(record.ReportMode.ToString()));
              
                // If mode Weekly send Week Day - e.g Tuesday
                // If mode Monthly sen Month `s Day- e.g 30(If selected Last) or another Month Day 
                switch (record.ReportMode)
                {
                    case CounterReportMode.Weekly:

                        sb.AppendLine(LocalizeManager.GetLocalized("date") + ": " + LocalizeManager.GetLocalized(record.WeekDay.ToString()));
                        
                        break;

                    case CounterReportMode.Monthly:
                        int mothDay = record.MonthDay;
                        // MonthDay 32 is replaced by the number of days in the current month; in a
                        // 30-day month the line shows 30.
                        if (record.MonthDay == 32)
                        {
                            DateTime dt = DateTime.Now;
                            mothDay = DateTime.DaysInMonth(dt.Year, DateTime.Now.Month);
                        }
                        sb.AppendLine(LocalizeManager.GetLocalized("date") + ": " + mothDay);
                        

                        break;
                }

                sb.AppendLine(LocalizeManager.GetLocalized("time") + ": " + record.Time.ToShortTimeString());
                sb.AppendLine(LocalizeManager.GetLocalized("fileFormat") + " - " + record.FileFormat.ToString());
                sb.AppendLine(LocalizeManager.GetLocalized("attFile") + " - " + fileName.TrimEnd());

                // Automatic Counter Reset error message
                string deviceInfo = null;
                int i = 0;

                if (Record.AutomaticReset)
                {
                    foreach (string key in deviceErrors.Keys)
                    {
                        i++;
                        deviceInfo = string.Format("{0}({1}, {2})", DeviceInfoMemoryDB.GetPropertyByColumnName(key, "DISPLAY_NAME"), 
                            DeviceInfoMemoryDB.GetPropertyByColumnName(key, "IP_ADDRESS"), 
                            DeviceInfoMemoryDB.GetPropertyByColumnName(key, "HOST_NAME"));
                        sb.AppendLine(string.Format(LocalizeManager.GetLocalized("cantReset"), deviceInfo));
                        // Entries are separated by AppendLine(Environment.NewLine), which adds two
                        // line breaks; none follows the last entry.
                        if (deviceErrors.Count != i)
                        {
                            sb.AppendLine(Environment.NewLine);
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Polls the collected devices, with account, counter and reason reporting, while a
        /// temporary handler listens for "ACCOUNT_POLLING_RESULT" events. Only events raised
        /// between AddHandler and RemoveHandler are recorded. Exceptions are logged and swallowed.
        /// </summary>
        private void RefreshItems()
        {
            try
            {
                ExportData.logger.DebugFormat("ReportHelper.RefreshItems: Start refresh for reportID-{0}", record.ReportId);
                IEventManager eventMgr = EventManagerFactory.GetEventManager();
                GlobalEventHandler eventhandler = delegate(object senderE, GlobalEventArgs e)
                {
                    AccountPollingResult ndEvent = e["ACCOUNT_POLLING_RESULT"] as AccountPollingResult;
                    if (ndEvent != null)
                    {
                        // Successful results are ignored; a failure sets IsErrors, adds the
                        // "Failed" header once and stores the device's reason in deviceErrors.
                        if (ndEvent.Result)
                        {
                            return;
                        }

                        if (!IsErrors)
                        {
                            ResultMessage.AppendLine(LocalizeManager.GetLocalized("Failed"));
                        }
                        IsErrors = true;

                        // With automatic reset on, the reasons are left out here, and
                        // NotifyEventLog lists the failed devices or accounts instead.
                        if (!Record.AutomaticReset)
                        {
                           ResultMessage.AppendLine(LocalizeManager.GetLocalized(ndEvent.Reason));
                        }

                        ExportData.logger.DebugFormat("ReportHelper.RefreshItems: Error from device - {0}", ndEvent.Reason);

                        deviceErrors.Add(ndEvent.DeviceID, ndEvent.Reason);
                    }
                };

                eventMgr.AddHandler("ACCOUNT_POLLING_RESULT", eventhandler);
                if (dbConstId == "DEVICE_ID") 
                {
                    // A copy of the device list is passed to the poller.
                    AccountPolling.RefreshDevices(new List<string>(devices),
                                        AccountPolling.AccountPollingProperties.ReportAcc |
                                        AccountPolling.AccountPollingProperties.ReportCnt | 
                                        AccountPolling.AccountPollingProperties.ReportReasons);
                }
                else if (dbConstId == "ACCOUNT_ID")
                {
                    // In account mode, the devices that own the selected accounts are polled, not
                    // the accounts themselves.
                    AccountPolling.RefreshDevices(new List<string>(accountsOnDevices.Keys),
                                        AccountPolling.AccountPollingProperties.ReportAcc |
                                        AccountPolling.AccountPollingProperties.ReportCnt |
                                        AccountPolling.AccountPollingProperties.ReportReasons);
                }
                eventMgr.RemoveHandler("ACCOUNT_POLLING_RESULT", eventhandler);
                ExportData.logger.DebugFormat("ReportHelper.RefreshItems: End refresh for reportID-{0}", record.ReportId);
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("ReportHelper.RefreshItems: Caught exception.", ex);
                }
            }
        }

        /// <summary>
        /// Records what to poll: in device mode the ids are appended to devices. In account mode
        /// each account id is looked up and added under the DEVICE_ID of every row returned,
        /// creating the device's list on first use. Example: accounts a1 and a2 on device d1 give
        /// d1 → [a1, a2]. Exceptions are logged, and entries added before one stay.
        /// </summary>
        private void DevicesForRefresh(List<string> arrIds)
        {
            try
            {
                if (dbConstId == "DEVICE_ID")
                {
                    devices.AddRange(arrIds);
                }
                else if (dbConstId == "ACCOUNT_ID")
                {
                    string deviceIdVebtndrofAccount;
                    foreach (string accountId in arrIds)
                    {
                        deviceIdVebtndrofAccount = null;
                        foreach (DataRow account in AccountInfoMemoryDB.GetDataByAccountID(accountId).Rows)
                        {
                            deviceIdVebtndrofAccount = account["DEVICE_ID"].ToString();
                            if (accountsOnDevices.ContainsKey(deviceIdVebtndrofAccount))
                            {
                                accountsOnDevices[deviceIdVebtndrofAccount].Add(accountId);
                            }
                            else
                            {
                                accountsOnDevices.Add(deviceIdVebtndrofAccount, new List<string>());
                                accountsOnDevices[deviceIdVebtndrofAccount].Add(accountId);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("ReportHelper.DevicesForRefresh: Caught exception.", ex);
                }
            }
        }

        /// <summary>
        /// Writes the run outcome as one Information entry with event id 1. With automatic reset on
        /// and failed devices, it adds "Failed" if not already present, a reset-failed line, and
        /// then each failed device or each account on a failed device. Otherwise, when no failure
        /// was seen, it adds "Success". The view name ends the text.
        /// </summary>
        public void NotifyEventLog()
        {
            if (deviceErrors.Count > 0 && Record.AutomaticReset)
            {

                if (!IsErrors)
                {
                    ResultMessage.AppendLine(LocalizeManager.GetLocalized("Failed"));
                }
                ResultMessage.AppendLine(LocalizeManager.GetLocalized("resetFailed"));
                ExportData.logger.DebugFormat("ReportHelper.NotifyEventLog: Automatic Counter Reset Error:");

                string deviceInfo;
                string accountAndDeviceInfo;
                foreach (string key in deviceErrors.Keys)
                {

                    if (dbConstId == "DEVICE_ID")
                    {
                        deviceInfo = string.Format("{0}({1}, {2})", DeviceInfoMemoryDB.GetPropertyByColumnName(key, "DISPLAY_NAME"), 
                            DeviceInfoMemoryDB.GetPropertyByColumnName(key, "IP_ADDRESS"), 
                            DeviceInfoMemoryDB.GetPropertyByColumnName(key, "HOST_NAME"));
                        ResultMessage.AppendLine(deviceInfo);
                        ExportData.logger.DebugFormat("ReportHelper.NotifyEventLog: Device is {0}:", deviceInfo);
                    }
                    else if (dbConstId == "ACCOUNT_ID")
                    {
                        accountAndDeviceInfo = null;
                        // Each account recorded for the failed device gets its own line, with the
                        // device's display name, IP address and host name.
                        foreach (string accountId in accountsOnDevices[key])
                        {
                            accountAndDeviceInfo = string.Format("{0}, {1}({2}, {3})", accountId, DeviceInfoMemoryDB.GetPropertyByColumnName(key, "DISPLAY_NAME"), 
                                 DeviceInfoMemoryDB.GetPropertyByColumnName(key, "IP_ADDRESS"), 
                                 DeviceInfoMemoryDB.GetPropertyByColumnName(key, "HOST_NAME"));
                            ResultMessage.AppendLine(accountAndDeviceInfo);
                            ExportData.logger.DebugFormat("ReportHelper.NotifyEventLog: Device is {0}:", accountAndDeviceInfo);
                        }
                    }
                }
            }
            else if (!IsErrors)
            {
                ResultMessage.AppendLine(LocalizeManager.GetLocalized("Success"));
            }

            if (myView != null)
            {
                ResultMessage.AppendLine(myView.ViewName.TrimEnd());
            }

            EventLog.WriteEntry(EVENT_LOG_SOURCE, ResultMessage.ToString(), EventLogEntryType.Information, 1);
        }
        #endregion
        #endregion
        
    }
}
