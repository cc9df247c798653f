/*
 * Tests the Email class and the batch run against a real SMTP listener. SmtpServer starts one
 * Python mail server shared by all tests of EmailTests. Received both returns and removes what has
 * arrived, so each call sees only the mail since the one before. The test class constructor drains
 * the mailbox, and since xUnit builds a new EmailTests for every test, each test starts with none.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using MorningReport;
using Xunit;

namespace MorningReport.Tests
{
    /// <summary>
    /// Debian's aiosmtpd on 127.0.0.1:25, the port System.Web.Mail uses, keeping what it gets in a
    /// maildir.
    /// </summary>
    public class SmtpServer : IDisposable
    {
        /// <summary>
        /// A fresh folder per fixture, so mail from earlier runs is never counted.
        /// </summary>
        public string MailDir = Path.Combine(Path.GetTempPath(), "morningreport-mail-" + Guid.NewGuid());
        private Process server;

        public SmtpServer()
        {
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox " + MailDir) { UseShellExecute = false });
            // Waits up to about ten seconds, 100 tries 100 ms apart, for the port to accept; if it
            // never does, the constructor returns anyway.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", 25).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public string[] Received()
        {
            string dir = Path.Combine(MailDir, "new");
            // Before the first mail arrives the new folder may not exist, which counts as no mail.
            string[] messages = Directory.Exists(dir) ? Directory.GetFiles(dir).Select(File.ReadAllText).ToArray() : new string[0];
            Directory.CreateDirectory(dir);
            // Deleting what was just read empties the mailbox for the next call.
            foreach (string file in Directory.GetFiles(dir)) File.Delete(file);
            return messages;
        }

        public void Dispose()
        {
            // Stops the server once the fixture is disposed after the class's tests.
            server.Kill();
        }
    }

    public class EmailTests : IClassFixture<SmtpServer>
    {
        private SmtpServer smtp;
        private string dir = AppDomain.CurrentDomain.BaseDirectory;

        public EmailTests(SmtpServer smtp)
        {
            this.smtp = smtp;
            smtp.Received();
        }

        private string LastLog()
        {
            // Email writes its outcome to email.log in the test folder; only the newest line is
            // checked.
            return File.ReadAllLines(Path.Combine(dir, "email.log")).Last();
        }

        [Fact]
        public void RecipientsOverEightHundredCharactersGoInBatchesWithTheCCOnlyInTheFirst()
        {
            // 400 addresses of 22 characters each, joined by semicolons into 9,199 characters.
            string[] recipients = Enumerable.Range(0, 400).Select(i => "recipient" + i.ToString("000") + "@localhost").ToArray();
            Email email = new Email("report@localhost", string.Join(";", recipients), "Morning Report", "body", "localhost");
            email.CC = "boss@localhost";
            email.Send();

            string[] messages = smtp.Received();
            // The test expects 12 messages for this list: the CC is in just one, the one carrying
            // the first recipient, and each address is in exactly one.
            Assert.Equal(12, messages.Length);
            Assert.Contains("recipient000@localhost", messages.Single(m => m.Contains("boss@localhost")));
            Assert.All(recipients, r => Assert.Single(messages, m => m.Contains(r)));
        }

        [Fact]
        public void AMissingSenderSendsNothingAndIsLogged()
        {
            // An empty From has to stop the send before any mail leaves.
            new Email("", "a@localhost", "Morning Report", "body", "localhost").Send();

            Assert.Empty(smtp.Received());
            Assert.EndsWith("Error: The email sender must be specified before an email can be sent.", LastLog());
        }

        [Fact]
        public void BatchRunMailsTodaysReportToTheAddressesOfATxtFileAndEndsByItself()
        {
            // Stamped today at 07:00, the end of today's window, so the batch run's default report
            // date picks it up.
            TrendTests.WriteArchive("T0701.OIL," + DateTime.Today.AddHours(7).ToString("yyyy-MM-dd HH:mm:ss") + ",1500");
            // The To file mixes a comma, a blank line and a leading space; the expected header
            // lists all three addresses in order, then the CC.
            File.WriteAllLines(Path.Combine(dir, "recipients.txt"), new string[] { "a@localhost, b@localhost", "", " c@localhost" });
            File.WriteAllLines(Path.Combine(dir, "MorningReport.ini"), new string[] { "Tbox_DB_TrainSUM_Oil_T0701=[T0701.OIL]",
                "From=report@localhost", "To=recipients.txt", "CC=boss@localhost", "SMTPServer=localhost" });
            // The argument b starts batch mode, which runs, mails and exits without user input.
            Process batch = Process.Start(new ProcessStartInfo("mono", "MorningReport.exe b") { UseShellExecute = false, WorkingDirectory = dir });

            // Sixty seconds for the whole run, which must end with exit code 0.
            Assert.True(batch.WaitForExit(60000));
            Assert.Equal(0, batch.ExitCode);
            string message = smtp.Received().Single();
            Assert.Contains("X-RcptTo: a@localhost, b@localhost, c@localhost, boss@localhost", message);
            Assert.Contains("Tbox_DB_TrainSUM_Oil_T0701 = 1500", message);
            // The success line joins the To addresses with semicolons and leaves out the CC.
            Assert.Contains("Success: Email successfully sent to a@localhost;b@localhost;c@localhost", LastLog());
        }
    }
}
