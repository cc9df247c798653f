/*
 * Exposes settings from the config file's appSettings section as static read-only properties, and
 * each one reads its key again on every access with no caching. A missing or empty key falls back
 * to a default: an empty string for the text settings, false for TestMode and 0 for SyncTime.
 */
using System;
using System.Configuration;

namespace MorningReport
{
    public class AppConfig
    {
        /// <summary>
        /// The private constructor stops instances from being made, since every member is static.
        /// </summary>
        private AppConfig() { }

        public static string ServerName
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["System.ServerName"];
                if (value == null || value == String.Empty) value = "";
                return value;
            }
        }

        public static string UserId
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["System.LoginString"];
                if (value == null || value == String.Empty) value = "";
                return value;
            }
        }

        public static string TimeRange
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["System.TimeRange"];
                if (value == null || value == String.Empty) value = "";
                return value;
            }
        }

        public static bool TestMode
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["System.TestMode"];
                if (value == null || value == String.Empty) value = "false";
                // Text other than true or false makes Convert.ToBoolean throw a FormatException to
                // the caller instead of falling back to false.
                return Convert.ToBoolean(value.ToLower());
            }
        }

        public static string TraceGet
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["System.TraceGet"];
                if (value == null || value == String.Empty) value = "";
                return value;
            }
        }

        public static string FtpFile
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["System.FTPFILE"];
                if (value == null || value == String.Empty) value = "";
                return value;
            }
        }
        public static int SyncTime
        {
            get
            {
                string value = ConfigurationSettings.AppSettings["WellTest.SyncTime"];
                if (value == null || value == String.Empty) value = "0";
                // Int32.Parse throws on non-numeric text or on values beyond the int range, so 0
                // comes only from an absent or empty key. For example, "30" returns 30.
                return Int32.Parse(value);
            }
        }
    }
}
