/*
 * Defines the export choice a scheduled report job reads from its job data, mixing file formats
 * (CSV, EXCEL) with content selections such as accounting information, counter information,
 * account IDs or everything.
 */
using ICSharpCode.Core;
using log4net;

using Fenvevo.Account.Applications.CounterReport.Data;
using System.Net.Mail;
using System.Net;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Security.Protection;
using System.Security;
using System.Security.Principal;


namespace Fenvevo.Account.Applications.CounterReport
{
    #region counter report view

    /// <summary>
    /// File type and content of report exports.
    /// </summary>
    public enum ExportType
    {
        CSV,
        EXCEL,
        AccountingInformation,
        CounterInformation,
        AccountID,
        All
    }

    #endregion
}
