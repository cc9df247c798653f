/*
 * Sends an email through an SMTP server, splits a long recipient list into several messages and
 * appends every outcome to email.log beside the assembly. Callers set the properties, or use the
 * five-argument constructor, and then call Send. Send checks the sender and the recipients, builds
 * and batches the recipient list, and then checks the server, logging and returning early when any
 * of these is missing. It then sends one reused MailMessage once per batch, changing only To and
 * clearing Cc after the first batch.
 */
using System;
using System.Web.Mail;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MorningReport
{
    public class Email
    {
        /// <summary>
        /// One MailMessage lives as long as the object and is reused for every batch and every Send
        /// call, which is why Send clears its attachments before adding new ones.
        /// </summary>
        private MailMessage email = new MailMessage();
        private MailFormat enuFormat;
        /// <summary>
        /// The log path is the assembly's directory plus email.log.
        /// </summary>
        private string strEmailLog = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\email.log";
        private string strFrom = "";
        private string strTo = "";
        private string strCC = "";
        private string strBCC = "";
        private string strSubject = "";
        private string strBody = "";
        private string strAttach = "";
        private string strSMTP = "";

        public Email()
        {
            email.BodyFormat = MailFormat.Text;
            return;
        }

        public Email(string From, string To, string Subject, string Body, string SMTP)
        {
            email.BodyFormat = MailFormat.Text;
            strFrom = From;
            strTo = To;
            strSubject = Subject;
            strBody = Body;
            strSMTP = SMTP;
            return;
        }

        public string From
        {
            get{return strFrom;}
            set{strFrom = value;}
        }

        public string To
        {
            get{return strTo;}
            set{strTo = value;}
        }

        public string CC
        {
            get{return strCC;}
            set{strCC = value;}
        }

        public string BCC
        {
            get{return strBCC;}
            set{strBCC = value;}
        }

        public string Subject
        {
            get{return strSubject;}
            set{strSubject = value;}
        }

        public string Body
        {
            get{return strBody;}
            set{strBody = value;}
        }

        public string Attachment
        {
            get{return strAttach;}
            set{strAttach = value;}
        }

        public string SMTPServer
        {
            get{return strSMTP;}
            set{strSMTP = value;}
        }

        public MailFormat Format
        {
            get{return enuFormat;}
            set{enuFormat = value;}
        }

        public void Send()
        {
            // The array starts with one slot, and ReDim then sizes it to the batch count, so it
            // ends with exactly one entry per batch.
            string[] strBatches = new string[1];
            string[] strFilesToAttach;
            
            if (!There(strFrom))
            {
                LogMsg("Error: The email sender must be specified before an email can be sent.");
                return;
            }

            email.From = strFrom;

            if (!There(strTo))
            {
                LogMsg("Error: The email recipient must be specified before an email can be sent.");
                return;
            }

            string strRecipients = "";
            int intBatches = 0;
            int intMax = 800;

            // A To value ending in .txt is read as a file of addresses next to the executable, not
            // as an address. If that file is missing, strRecipients stays empty and one empty batch
            // is still produced.
            if (strTo.ToUpper().EndsWith(".TXT"))
            {
                string strFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + strTo;
                if (File.Exists(strFile))
                {
                    using (StreamReader strmEmails = new StreamReader(strFile))
                    {
                        String strRead;
                        while ((strRead = strmEmails.ReadLine()) != null)
                        {
                            if (strRead != null)
                            {
                                // Each line is wrapped in ';' separators, commas become ';',
                                // doubled separators and spaces are removed, and the outer two
                                // characters are dropped. Example: the first line "a@x" gives
                                // ";;a@x;", then ";a@x;", then "a@x". The next line "b@y" gives
                                // ";a@x;b@y;", then "a@x;b@y".
                                strRecipients = ";" + strRecipients + ";" + strRead.Trim() + ";";
                                strRecipients = strRecipients.Replace(",", ";");
                                strRecipients = strRecipients.Replace(";;", ";");
                                strRecipients = strRecipients.Replace(" ", "");
                                strRecipients = strRecipients.Substring(1, strRecipients.Length - 2);
                            }
                        }
                    }
                }
            }
            else
            {
                strRecipients = strTo;
            }
            // Strip out all whitespace in the email recipient's list
            strRecipients = strRecipients.Replace(",", ";");
            strRecipients = strRecipients.Replace(";;", ";");
            strRecipients = strRecipients.Replace(" ", "");

            string strRest = strRecipients;
            // Splits the recipient list into chunks of at most intMax (800) characters, cut just
            // after the last ';' at or before that index. Example: 1,200 characters with a ';' at
            // 790 gives a chunk of 790 characters, and the rest starts at 791. A rest with no ';'
            // between index 1 and intMax goes whole as the last batch.
            while (true)
            {
                if (strRest.Length > intMax && strRest.LastIndexOf(';', intMax, intMax) > 0)
                {
                    // This scan stops at the same ';' that the LastIndexOf test found, so the
                    // break is always reached and strRest shrinks on each pass, which ends the
                    // loop.
                    for (int j = intMax; j >= 1; j-=1)
                    {
                        if (strRest.Substring(j, 1) == ";")
                        {
                            strBatches = ReDim(strBatches, intBatches + 1);
                            strBatches[intBatches] = strRest.Substring(0, j);
                            intBatches++;
                            strRest = strRest.Substring(j + 1, strRest.Length - j - 1);
                            break;
                        }
                    }
                }
                else
                {
                    strBatches = ReDim(strBatches, intBatches + 1);
                    strBatches[intBatches] = strRest;
                    break;
                }
            }

            // The server is checked only after the recipients have been read and batched.
            if (!There(strSMTP))
            {
                LogMsg("Error: The email server must be specified before an email can be sent.");
                return;
            }

            // SmtpMail.SmtpServer is static, so this sets the server for every SmtpMail send in
            // the process, not just for this object.
            SmtpMail.SmtpServer = strSMTP;

            email.Subject = strSubject;
            if (!There(strSubject)) LogMsg("Warning: No subject has been entered into the email.");
            email.Body = strBody;
            if (!There(strBody)) LogMsg("Warning: No body text has been entered into the email.");
            // BodyFormat takes the Format property here, which replaces the Text value set by the
            // constructors.
            email.BodyFormat = enuFormat;
            if (!There(Convert.ToString(enuFormat))) enuFormat = MailFormat.Text;

            email.Attachments.Clear();
            if (There(strAttach))
            {
                // Attachment holds one or more file paths separated by ';', and each path becomes
                // a UUEncoded attachment.
                strFilesToAttach = strAttach.Split(';');
                for (int i = 0; i <= strFilesToAttach.Length - 1; i++)
                {
                    MailAttachment attach = new MailAttachment(strFilesToAttach[i], MailEncoding.UUEncode);
                    email.Attachments.Add(attach);
                }
            }

            if (There(strCC)) email.Cc = strCC;
            if (There(strBCC)) email.Bcc = strBCC;

            for (int j = 0; j < strBatches.Length; j++)
            {
                // Cc is cleared from the second batch on, so CC recipients get only the first
                // batch's message, while Bcc stays set for every batch.
                if (j > 0) email.Cc = string.Empty;
                
                email.To = strBatches[j];
                
                // A failed send is logged and the loop moves on, so one bad batch does not stop
                // the later ones and the caller is not told of the failure.
                try
                {
                    SmtpMail.Send(email);
                    LogMsg("Success: Email successfully sent to " + email.To);
                }
                catch (Exception ex)
                {
                    LogMsg("Error: A problem was encountered while sending the email message.");
                    LogMsg("\tError Message = " + ex.Message, false);
                }
            }
        }

        /// <summary>
        /// Returns a new array of the given length that holds the first min(length, arr.Length)
        /// elements, with any extra slots left null. Example: a one-element array and a length of 2
        /// give the old element followed by a null.
        /// </summary>
        private string[] ReDim(string[] arr, int length)
        {
            string[] temp = new string[length];

            if (length > arr.Length)
            {
                Array.Copy(arr, 0, temp, 0, arr.Length);
                arr = temp;
            }
            else
            {
                Array.Copy(arr, 0, temp, 0, length);
                arr = temp;
            }

            return arr;
        }

        /// <summary>
        /// Null and "" both count as absent, but whitespace-only text counts as present.
        /// </summary>
        private bool There(string Data)
        {
            return !string.IsNullOrEmpty(Data);
        }

        private void LogMsg(string Msg)
        {
            LogMsg(Msg, true);
            return;
        }

        /// <summary>
        /// Opens the log in append mode for each message and creates the file if it is missing.
        /// TimeStamp false is used for indented continuation lines such as exception text.
        /// </summary>
        private void LogMsg(string Msg, bool TimeStamp)
        {
            TextWriter tw = new StreamWriter(strEmailLog, true);
            if (TimeStamp) tw.WriteLine(DateTime.Now.ToString() + " - " + Msg);
            else tw.WriteLine(Msg);
            tw.Close();
            return;
        }
    }
}
