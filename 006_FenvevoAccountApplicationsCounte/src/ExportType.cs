using ICSharpCode.Core;
using log4net;

using Fenvevo.Core.Database;
using Fenvevo.Core.AppData;
using Fenvevo.Core.UI.MainFrame;
using Fenvevo.Core.Settings;
using Fenvevo.Core.UI.GeneralDialogs;
using Fenvevo.Core.UI.WizardDialogs;
using Fenvevo.Core.Translation;
using Fenvevo.Core.Security.Authorization;
using Fenvevo.Account.Applications.CounterReport.Data;
using System.Net.Mail;
using System.Net;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Security.Protection;
using System.Security;
using System.Security.Principal;
using WindowsSecurity = Fenvevo.Core.Security.Authorization.WindowsSecurity;
using Fenvevo.Core.Security.Database.Synchronizers;
using Fenvevo.Core.WindowsShellDlls;


namespace Fenvevo.Account.Applications.CounterReport
{
    #region counter report view

    /// <summary>
    /// File type used by report exports.
    /// </summary>
    public enum ExportType
    {
        CSV,
        EXCEL
    }

    #endregion
}
