/*
 * Helpers shared by the report: a log writer, a tag pair for frmPlot, a small progress window and
 * a static wrapper around one PI server connection. nksSDK keeps the connection in a static field,
 * so ConnectServer must run before GetValues, and every caller after that shares the same server.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace nksLib
{
    public class Logging
    {
        /// <summary>
        /// Set when the class is first used: MorningReport.log beside the running assembly,
        /// whatever the working directory.
        /// </summary>
        private static string strErrorLog = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MorningReport.log";

        public static void LogError(Exception ex)
        {
            // Exception.ToString includes the type, message, stack trace and any inner exceptions.
            LogMsg("Error: " + ex.ToString());
        }

        /// <summary>
        /// Opens and closes the log file on every call, appending to MorningReport.log in the
        /// assembly's directory.
        /// </summary>
        public static void LogMsg(string Msg)
        {
            TextWriter tw = new StreamWriter(strErrorLog, true);
            tw.WriteLine(DateTime.Now.ToString() + " - " + Msg);
            tw.Close();
        }
    }

    /// <summary>
    /// The tests pass the save tag as TagName and the read tag as ReadTagName.
    /// </summary>
    public class Member
    {
        private string tagName, readTagName;

        public string TagName
        {
            set { tagName = value; }
            get { return tagName; }
        }

        public string ReadTagName
        {
            set { readTagName = value; }
            get { return readTagName; }
        }
    }

    public class CtrlMgr
    {
        public Form frmProgress;
        public ProgressBar pb;

        /// <summary>
        /// Builds and shows a 300 by 24 window whose one progress bar, ranging 0 to 100, fills it.
        /// </summary>
        public void initProgressForm(string caption)
        {
            frmProgress = new Form();
            pb = new ProgressBar();
            pb.Minimum = 0;
            pb.Maximum = 100;
            pb.Dock = DockStyle.Fill;
            frmProgress.Text = caption;
            frmProgress.ClientSize = new System.Drawing.Size(300, 24);
            frmProgress.StartPosition = FormStartPosition.CenterScreen;
            frmProgress.Controls.Add(pb);
            frmProgress.Show();
        }
    }

    public static class nksSDK
    {
        /// <summary>
        /// Null until ConnectServer runs.
        /// </summary>
        private static PISDK.Server server;

        public static bool ConnectionActive
        {
            get { return server != null && server.Connected; }
        }

        /// <summary>
        /// Each call makes a new server from AppConfig and opens it, replacing any earlier one.
        /// </summary>
        public static void ConnectServer()
        {
            server = new PISDK.Server(MorningReport.AppConfig.ServerName);
            server.Open(MorningReport.AppConfig.UserId);
        }

        /// <summary>
        /// The values recorded for the tag from "from" to "to", both included, in time order.
        /// </summary>
        public static PISDK.PIValues GetValues(string tag, DateTime from, DateTime to)
        {
            // Throws if ConnectServer has not run, since server is still null.
            return server.RecordedValues(tag, from, to);
        }
    }
}
