/*
 * Wraps one mail message with an SMTP host and port and sends it. The constructor rejects a null
 * message or an empty host, and Attach adds files to that message. SendMail builds a new
 * SmtpClient and, when needed, sets credentials from a password that arrives as base64 text of
 * protected bytes. It then sends the message and reports the outcome as a bool instead of
 * throwing. The message's attachments are disposed after each send attempt, so the message should
 * not be sent again with them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

using log4net;
using ICSharpCode.Core;
using Fenvevo.Core.Security.Protection;

namespace Fenvevo.Account.Applications.CounterReport
{
    public class MailSender
    {
        SmtpClient client;
        MailMessage mimeMessage;
        List<Attachment> attach;
        string smtpHost;
        int port;

        public MailSender(MailMessage mimeMessage, string smtpHost, int port)
        {
            if (mimeMessage == null)
                throw new ArgumentNullException("Mail message can't be null");

            if (string.IsNullOrEmpty( smtpHost ))
                throw new ArgumentNullException("Smtp host can't be null");

            this.MimeMessage = mimeMessage;
            this.smtpHost = smtpHost;
            this.port = port;
        }

        public MailMessage MimeMessage
        {
            get { return mimeMessage; }
            set { mimeMessage = value; }
        }


        public void Attach(string fileName)
        {
            // A null or empty name is ignored without error.
            if (!string.IsNullOrEmpty(fileName))
            {
                Attachment att = new Attachment(fileName);
                mimeMessage.Attachments.Add(att);
            }
        }

        /// <summary>
        ///  Sends mail.
        /// </summary>
        /// <returns>true if successful.</returns>
        public bool SendMail(string userId, string password)
        {
            try
            {
                SmtpClient client = new SmtpClient();
                client.Host = smtpHost;
                client.Port = port;
                // Credentials are set only when both user id and password are non-empty; otherwise
                // the client sends without them.
                if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(password))
                {
                    // The password is decoded from base64, unprotected through ProtectionService,
                    // then read as UTF-16 (Encoding.Unicode) text to get the plain password.
                    byte[] encryptedData = Convert.FromBase64String(password);
                    client.Credentials = new NetworkCredential(userId, Encoding.Unicode.GetString(ProtectionService.Instance.DataProtector.Unprotect(encryptedData)));
                }
                client.Send(mimeMessage);
            }
            catch (SmtpFailedRecipientsException ex)
            {
                ExportData.logger.Debug("MailSender.SendMail: Caught exception.", ex);
                return false;
            }
            catch (SmtpException ex)
            {
                ExportData.logger.Debug("MailSender.SendMail: Caught exception.", ex);
                return false;                
            }
            catch (Exception ex)
            {
                ExportData.logger.Debug("MailSender.SendMail: Caught exception.", ex);
                return false;
            }
            finally
            {
                // Runs after success and failure alike, releasing the file handles the attachments
                // hold so their files can be deleted afterwards.
                foreach (Attachment dispose in mimeMessage.Attachments)
                    dispose.Dispose();
            }
            return true;
        } 
    }
}
