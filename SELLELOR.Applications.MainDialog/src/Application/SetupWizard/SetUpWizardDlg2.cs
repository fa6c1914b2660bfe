using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SELLELOR.Data.DeviceInfoData;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Applications.MainDialog.Application.SetupWizard
{
    /// <summary>
    /// Setup wizard of a first run. The counts tell the tray program whether anything is configured yet.
    /// </summary>
    public partial class SetUpWizardDlg2 : Form
    {
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");

        public static int getMonitoringFolderCount()
        {
            List<MonitoringFolderValue> list = new MonitoringFolderSettings().GetMonitoringFolderList();
            return (list == null) ? 0 : list.Count;
        }

        public static int getDistributionCount()
        {
            List<DistributionSettingsValue> list = new DistributionSettings().GetDistributionSettingsList();
            return (list == null) ? 0 : list.Count;
        }

        public static int getDeviceListCount()
        {
            var list = new DeviceInfoData().GetDeviceInfoList();
            return (list == null) ? 0 : list.Count;
        }

        public static bool errorFolderSet()
        {
            ErrorFolderSettingValue value = new ErrorFolderSettings().GetErrorFolderSettings();
            return (value != null) && !String.IsNullOrEmpty(value.ErrorFolderPath);
        }
    }
}
