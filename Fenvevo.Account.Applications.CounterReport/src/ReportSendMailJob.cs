/*
 * Quartz job that builds a scheduled counter report file, mails it, advances the report's
 * LastReport date and can reset the counters. Execute runs the work synchronously and returns an
 * already completed task. Run exits early if another running job's key contains the same report
 * id. Otherwise it loads the settings from ReportMemoryDB and writes the export to the user's
 * Personal folder. It then mails the export using the MAIL_SETTINGS_PROPERTY properties, saves the
 * settings and reports the result through ReportHelper. Exceptions are logged, not rethrown, and
 * the report file is deleted in the finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Mail;
using System.Xml.Serialization;
using System.IO;

using Quartz;
using System.Timers;
using log4net;

using Fenvevo.Account.Applications.CounterReport.Data;
using ICSharpCode.Core;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Services.Scheduler;


namespace Fenvevo.Account.Applications.CounterReport
{
    /// <summary>
    /// Job for report sending mail.
    /// </summary>
    public class ReportSendMailJob : IJob
    {
        /// <summary>
        /// Prepares the report file and sends it by mail.
        /// </summary>
        /// <param name="context">Quartz context.</param>
        public Task Execute(IJobExecutionContext context)
        {
            Run(context);
            return Task.CompletedTask;
        }

        private void Run(IJobExecutionContext context)
        {
            string fileName = null;
            try
            {
                // A null context returns before fileName is set; File.Exists(null) then returns
                // false, so finally deletes nothing.
                if (context == null)
                    return;
                string reportID = context.MergedJobDataMap["report-id"] as string;
                ExportType exportType = (ExportType)context.MergedJobDataMap["properties"];
                IScheduler scheduler = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
                // Result blocks until the scheduler returns the list of running jobs.
                IReadOnlyCollection<IJobExecutionContext> currentJkobs = scheduler.GetCurrentlyExecutingJobs().Result;
                foreach (IJobExecutionContext contextE in currentJkobs)
                {
                    // A different running job whose key name contains this report id makes this
                    // run exit without sending. The test is a substring match, so for report id
                    // "7" a key named "report-17" also matches.
                    if (contextE.JobDetail.Key.Name.Contains(reportID) && contextE.JobDetail.Key.Name != context.JobDetail.Key.Name)
                    {
                        return;
                    }
                }
                ExportData.logger.DebugFormat("ReportSendMailJob.Execute: Start scheduling job for reportID-{0}", reportID);

                ReportSettingsValue reportSettings = ReportMemoryDB.GetReportSettings(reportID);

                // The name is the report name plus today's date at the configured hour and minute,
                // formatted for the current culture. For example, Time 06:30 gives today at 06:30,
                // so every run on the same day builds the same name.
                string fileNameTemp = reportSettings.ReportName + " " +
                    DateTime.Now.Date.AddHours(reportSettings.Time.Hour).
                    AddMinutes(reportSettings.Time.Minute).ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo);
                // Any format other than CSV gets the .xml extension.
                fileNameTemp += reportSettings.FileFormat == FileFormat.CSV ? ".csv" : ".xml";

                ExportData.logger.DebugFormat("ReportSendMailJob.Execute: File name {0}", fileNameTemp);

                // Culture date strings can contain characters, such as ':' on Windows, that are
                // invalid in file names; each one becomes '-'.
                ValidateFileName(ref fileNameTemp);

                fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileNameTemp);

                ExportData.logger.DebugFormat("ReportSendMailJob.Execute: Validated file name {0}", fileNameTemp);

                ReportHelper helper = new ReportHelper(reportSettings);

                helper.ResultMessage.AppendLine(reportSettings.ReportName);

                // When PrepareAttachment returns false the mail still goes out, without the file,
                // and the body records the export error.
                bool attach = ExportData.PrepareAttachment(helper.PrepareDataToReport(false), reportSettings, fileName);
                if (!attach)
                {
                    // "Failed" is added only once, before the first error detail.
                    if (!helper.IsErrors)
                    {
                        helper.ResultMessage.AppendLine(LocalizeManager.GetLocalized("Failed"));
                    }
                    helper.IsErrors = true;
                    ExportData.logger.Debug("ReportSendMailJob.Execute: Exporting File Error");
                    helper.ResultMessage.AppendLine(LocalizeManager.GetLocalized("exportingError"));
                }

                ICSharpCode.Core.Properties properties = ICSharpCode.Core.PropertyService.Get<ICSharpCode.Core.Properties>("MAIL_SETTINGS_PROPERTY", new ICSharpCode.Core.Properties());

                if (properties != null)
                {
                    // With no Server configured the job returns here: no mail, no LastReport
                    // update and no NotifyEventLog; finally still deletes the file.
                    if (string.IsNullOrEmpty(properties.Get<string>("Server", string.Empty)))
                        return;

                    System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                    message.From = new MailAddress(properties["SenderAddress"], properties["SenderName"]);
                    // Recipients are comma-separated, and blank entries left by stray commas are
                    // skipped.
                    foreach (string address in reportSettings.EmailAddresses.Trim().Split(','))
                    {
                        if (!string.IsNullOrEmpty(address.Trim()))
                            message.To.Add(address.Trim());
                    }
                    message.Subject = reportSettings.EmailSubject;
                    message.Body = helper.PrepareMessageBody(fileNameTemp);
                    message.SubjectEncoding = Encoding.UTF8;
                    message.BodyEncoding = Encoding.UTF8;

                    // int.Parse throws if Port does not parse; the general catch logs it and no
                    // mail is sent.
                    MailSender sender = new MailSender(message, properties["Server"], int.Parse(properties["Port"]));

                    if (attach)
                    {
                        sender.Attach(fileName);
                    }


                    bool success = sender.SendMail(properties["UserId"], properties["Password"]);
                    // LastReport advances one period from its stored value whether or not the send
                    // succeeded. Monthly uses AddMonths, which clamps the day, so Jan 31 becomes
                    // Feb 28 or 29. Any other mode leaves the date as it is.
                    switch (reportSettings.ReportMode)
                    {
                        case CounterReportMode.Daily:
                            reportSettings.LastReport = reportSettings.LastReport.AddDays(1);
                            break;

                        case CounterReportMode.Weekly:
                            reportSettings.LastReport = reportSettings.LastReport.AddDays(7);
                            break;


                        case CounterReportMode.Monthly:
                            reportSettings.LastReport = reportSettings.LastReport.AddMonths(1);
                            break;
                    }
                    ReportMemoryDB.SaveReportSettings(reportSettings);

                    if (success)
                    {
                        // Counters reset only after a successful send with AutomaticReset on.
                        if (reportSettings.AutomaticReset)
                        {
                            helper.ResetCounters();
                        }
                    }
                    else
                    {
                        if (!helper.IsErrors)
                        {
                            helper.ResultMessage.AppendLine(LocalizeManager.GetLocalized("Failed"));
                        }
                        helper.IsErrors = true;
                        ExportData.logger.Debug("ReportSendMailJob.Execute: Sending E-mail Error");
                        helper.ResultMessage.AppendLine(LocalizeManager.GetLocalized("sendingError"));
                    }
                    helper.NotifyEventLog();
                }
                ExportData.logger.DebugFormat("ReportSendMailJob.Execute: End scheduling job for reportID-{0}", reportID);
            }
            catch (JobExecutionException ex)
            {
                ExportData.logger.Error("ReportSendMailJob.Execute: Caught exception.", ex);
            }
            catch (Exception ex)
            {
                ExportData.logger.Error("ReportSendMailJob.Execute: Caught exception.", ex);
            }
            finally
            {
                // Deletes the export after every run; MailSender has already disposed the
                // attachment, so the file is no longer held open.
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
        }

        private void ValidateFileName(ref string fileName)
        {
            // The set of invalid characters depends on the platform the job runs on.
            char[] specChars = Path.GetInvalidFileNameChars();
            foreach (char specChar in specChars)
            {
                if (fileName.Contains(specChar.ToString()))
                {
                    fileName = fileName.Replace(specChar, '-');
                }
            }
        }
    }
}
