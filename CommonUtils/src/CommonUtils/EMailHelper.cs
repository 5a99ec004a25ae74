/*
 * Sends one e-mail to a list of recipients over SMTP, using values read from the system settings
 * store. Send chooses the route. An SMTPEncryption of "ssl" in any case goes through
 * System.Web.Mail, which builds a single message for all recipients and first writes stream
 * attachments into a temporary folder created for that call. Any other value goes through
 * System.Net.Mail, which sends the same message once per recipient with a newly built SmtpClient.
 * Both routes log and rethrow send failures, Send turns any exception into false, and the sender
 * comes from the From property.
 */
using System;
using Belvelio.DataTypes;
using Belvelio.SolviNix;
using Belvelio.RalraTia;
using System.Net.Mail;
using System.IO;

namespace CommonUtils
{
    /// <summary>
    /// helper class for sending e-mails
    /// </summary>
    public class EMailHelper
    {
        /// <summary>
        /// Sends an e-mail to the specified recipients
        /// </summary>
        /// <param name="text">the body of the e-mail</param>
        /// <param name="subject">the subject of the e-mail</param>
        /// <param name="recipients">array of recipients e-mail addresses</param>
        /// <param name="fileAttachments">array of string paths to the e-mails attachments</param>
        /// <param name="streamAttachments">array of stream object for attachning e-mails</param>
        /// <param name="names">the names to rename the file attachments</param>
        /// <param name="isHtml">Should the e-mail be in html format?</param>
        /// <returns>true - sending the e-mail was successfull</returns>
        public static bool Send(string text, string subject, string[] recipients, string[] fileAttachments, Stream[] streamAttachments, string[] names,bool isHtml)
        {
            try
            {

                SystemSettings sysSettings = DAL_SystemSettings.Get();

                // Settings are read again inside each route and in From, so one send performs
                // several reads. A null SMTPEncryption makes ToLower throw, which the catch below
                // turns into false.
                if(sysSettings.SMTPEncryption.ToLower()=="ssl")
                {
                    sendWebMail(text, subject, recipients, fileAttachments, streamAttachments, names, isHtml);
                }
                else
                {
                    sendNetMail(text, subject, recipients, fileAttachments, streamAttachments, names, isHtml);
                }
            }
            catch (Exception)
            {
                // Callers get only false here; the routes log their own send failures before
                // rethrowing.
                return false;
            }

            //send e-mail was successfull
            return true;
        }

        /// <summary>
        /// Server, port, authentication and SSL are all passed to CDO as configuration fields on
        /// the message itself, not as separate mailer properties.
        /// </summary>
        private static void sendWebMail(string text, string subject, string[] recipients, string[] fileAttachments, Stream[] streamAttachments, string[] names,bool isHtml)
        {
            string saveDir = "";
            try
            {
                //set the message
                SystemSettings sysSettings = DAL_SystemSettings.Get();
                string smtpUserName = sysSettings.SMTPUserName;
                string smtpPassword = sysSettings.SMTPPassword;
                string smtpHost = sysSettings.SMTPHost;
                bool useDefaultCredentials = sysSettings.SMTPUseDefaultCredentials;
                bool SmtpOverSsl = sysSettings.SmtpOverSsl;
                int port = (Int32)sysSettings.SMTPPort;
                System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();

                //Setting SMTP server
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", smtpHost);	//"localhost"
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", port);	//25
                // A sendusing value of 2 makes CDO deliver through the network SMTP server given
                // above rather than a local pickup folder.
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusing", "2");

                // Default credentials map to "0" (no SMTP authentication) and explicit credentials
                // to "1", basic authentication with the user name and password added next.
                string authenticate = useDefaultCredentials ? "0" : "1";
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", authenticate);
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", smtpUserName);
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", smtpPassword);

                // SSL on the connection follows SmtpOverSsl, a setting separate from the
                // SMTPEncryption value that selected this route.
                msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", SmtpOverSsl);

                msg.From = From.ToString();
                msg.To = "";
                // Recipients are joined into one To field, e.g. ["r1", "r2"] gives "r1;r2;", so
                // all of them receive the single message.
                foreach (string rec in recipients)
                {
                    msg.To += rec + ";";
                }
                msg.Subject = subject;
                msg.BodyFormat = isHtml ? System.Web.Mail.MailFormat.Html : System.Web.Mail.MailFormat.Text;
                msg.Body = text;

                if (fileAttachments != null)
                {
                    foreach (string file in fileAttachments)
                    {
                        msg.Attachments.Add(new System.Web.Mail.MailAttachment(file));
                    }
                }

                string[] res;
                if (streamAttachments != null)
                {
                    // The streams are written to disk because these attachments are built from
                    // file paths; the folder returned is also the one the finally block deletes.
                    saveDir = saveStreamsToFiles(streamAttachments, names, msg, sysSettings);
                    // Every file in the folder is attached. The folder belongs to this send only.
                    res = Directory.GetFiles(saveDir);
                    if (res.Length > 0)
                    {
                        foreach (string file in res)
                        {
                            msg.Attachments.Add(new System.Web.Mail.MailAttachment(file));
                        }
                    }
                }
                // Host and port are combined as "host:port", e.g. host "mail" and port 587 give
                // "mail:587", on the static SmtpMail.SmtpServer.
                System.Web.Mail.SmtpMail.SmtpServer = smtpHost + ":" + port;
                System.Web.Mail.SmtpMail.Send(msg);
            }
            catch (Exception ex)
            {
                // Logged, then rethrown so that Send reports false.
                CxLogger.LogError(string.Format("WebMail: Failed to send an SMTP message to address {0} : {1}", recipients, ex.Message));
                throw;
            }
            finally
            {
                // The temporary folder is removed with its contents whether sending worked or not.
                // A failed delete is only logged, so it cannot replace the send's exception or
                // turn a successful send into a failure.
                if (Directory.Exists(saveDir))
                {
                    try
                    {
                        Directory.Delete(saveDir, true);
                    }
                    catch(Exception ex)
                    {
                        CxLogger.LogError(String.Format("Failed to delete temp folder {0} {1}", saveDir, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Writes each stream to its own file in a new folder and returns the folder path. names
        /// needs at least as many entries as streamAttachments, and each stream must be a
        /// MemoryStream; otherwise the cast throws, and that exception is logged and rethrown.
        /// </summary>
        private static string saveStreamsToFiles(Stream[] streamAttachments, string[] names, System.Web.Mail.MailMessage msg, SystemSettings sysSet)
        {
            string path;
            // Each call uses its own new folder under the report folder, so sends that
            // overlap never share files.
            string folderName=sysSet.ReportFolder+"\\tmp\\"+Guid.NewGuid().ToString("N");
            string[] nsp;
            Stream temp;
            FileStream fs;
            string name;

            Directory.CreateDirectory(folderName);
            if (streamAttachments != null)
            {
                for (int i = 0; i < streamAttachments.Length; i++)
                {
                    // The index goes before the extension so equal names cannot collide under
                    // CreateNew, e.g. "report.pdf" at index 2 becomes "report2.pdf". A name needs
                    // a dot, and only the parts before the first and second dots are used, so
                    // "a.b.pdf" at index 0 becomes "a0.b".
                    nsp = names[i].Split('.');
                    name = nsp[0] + i + '.' + nsp[1];

                    temp = streamAttachments[i];
                    // CreateNew throws if the file already exists.
                    fs = new FileStream(folderName + "\\" + name, FileMode.CreateNew);
                    try
                    {
                        ((MemoryStream)temp).WriteTo(fs);
                    }
                    catch(Exception ex)
                    {
                        CxLogger.LogError(ex);
                        throw;
                    }
                    finally
                    {
                        // Closing on every path releases the file so the folder can be deleted
                        // afterwards.
                        fs.Close();
                    }
                }
            }
            return folderName;

        }

        /// <summary>
        /// Attachments are added once and reused, and To is reset before each send so every
        /// recipient gets a separate copy showing only their own address. A failure stops the loop
        /// and propagates, after earlier recipients were already sent to. An empty recipient list
        /// sends nothing and Send still returns true.
        /// </summary>
        private static void sendNetMail(string text, string subject, string[] recipients, string[] fileAttachments, Stream[] streamAttachments, string[] names, bool isHtml)
        {
            System.Net.Mail.MailMessage mailMsg = new System.Net.Mail.MailMessage
            {
                From = From,
                Subject = subject,
                Body = text,
                IsBodyHtml = isHtml
            };

            AddAttachments(mailMsg, fileAttachments);
            AddAttachments(mailMsg, streamAttachments, names);

            //we want each email to be sent separately
            foreach (string addr in recipients)
            {
                mailMsg.To.Clear();
                mailMsg.To.Add(new System.Net.Mail.MailAddress(addr));

                // A new client is built for every recipient. If creation fails, the send stops
                // with an error.
                SmtpClient smtp = CreateSMTP();
                if (smtp == null)
                    throw new InvalidOperationException("Failed to create an SMTP client");
                if (smtp != null)
                {
                    try
                    {
                        smtp.Send(mailMsg);
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(string.Format("NetMail: Failed to send an SMTP message to address {0} : {1}", addr, ex.Message));
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a client from current settings: "tls" in SMTPEncryption, in any case, turns on
        /// EnableSsl, and a NetworkCredential is set only when default credentials are off.
        /// </summary>
        private static SmtpClient CreateSMTP()
        {
            try
            {
                SystemSettings sysSettings = DAL_SystemSettings.Get();

                SmtpClient smtpClient = new SmtpClient();

                string smtpUserName = sysSettings.SMTPUserName;
                string smtpPassword = sysSettings.SMTPPassword;
                smtpClient.Host = sysSettings.SMTPHost;
                smtpClient.Port = (Int32)sysSettings.SMTPPort;
                smtpClient.UseDefaultCredentials = sysSettings.SMTPUseDefaultCredentials;

                if (sysSettings.SMTPEncryption.ToLower() == "tls")
                {
                    smtpClient.EnableSsl = true;
                }

                if (smtpClient.UseDefaultCredentials == false)
                    smtpClient.Credentials = new System.Net.NetworkCredential(smtpUserName,
                                                                           smtpPassword);

                return smtpClient;
            }
            catch (Exception ex)
            {
                // Failure is logged and null is returned, and the caller treats null as a failure.
                CxLogger.LogError("Failed to create an SMTP server: {0}", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Null paths are skipped and every other path is attached as given.
        /// </summary>
        private static void AddAttachments(System.Net.Mail.MailMessage mail, string[] attachments)
        {
            if (attachments != null)
            {
                for (int i = 0; i < attachments.Length; i++)
                {
                    if (attachments[i] != null)
                        mail.Attachments.Add(new Attachment(attachments[i]));
                }
            }
        }

        /// <summary>
        /// Null streams are skipped. names is indexed in step with attachments, so it needs an
        /// entry at every position that holds a stream.
        /// </summary>
        private static void AddAttachments(System.Net.Mail.MailMessage mail, Stream[] attachments, string[] names)
        {
            if (attachments != null)
            {
                for (int i = 0; i < attachments.Length; i++)
                {
                    if (attachments[i] != null)
                        mail.Attachments.Add(new Attachment(attachments[i], names[i]));
                }
            }
        }

        /// <summary>
        /// Built anew on every read. It starts from a built-in sender with a fixed display name and
        /// switches to EMailFromAddress when settings load and that value is non-empty. A settings
        /// error, or an address MailAddress rejects, is logged and the built-in sender kept.
        /// </summary>
        static System.Net.Mail.MailAddress From
        {
            get
            {
                //Set the From in DB - to be a valid email from the same domain. sending from X@Y to Y@Z will fail on antispam

                //building from address
                System.Net.Mail.MailAddress from = new System.Net.Mail.MailAddress("noreply@mailer.example", "Belvelio Analyzer");

                //get the From and From Display name from DB if exists
                try
                {
                    SystemSettings sysSet = DAL_SystemSettings.Get();
                    if (null != sysSet && !string.IsNullOrEmpty(sysSet.EMailFromAddress))
                    {
                        from = new System.Net.Mail.MailAddress(sysSet.EMailFromAddress, "Belvelio Analyzer");
                    }

                }
                catch (Exception ex)
                {
                    CxLogger.LogError(ex);
                }

                return from;
            }
        }
    }
}
