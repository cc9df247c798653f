/*
 * Reads key=value lines from a file in the assembly's directory into a sorted list and answers
 * lookups by key. Parsing runs from the one-argument constructor or from Parse, and each parse
 * adds to the same list. Problems are appended to the file named by LogFile.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace MorningReport
{
    public class INIParse
    {
        private string strFileName = "";
        /// <summary>
        /// This relative name resolves against the current working directory, unlike the INI file,
        /// which is looked up next to the assembly.
        /// </summary>
        private string strIniLog = "INIParse.log";
        private string strDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private SortedList lstEntries = new SortedList();

        public INIParse()
        {
            return;
        }

        public INIParse(string strFile)
        {
            strFileName = strFile;
            Parse(strFile);
            return;
        }

        public string IniFile
        {
            get { return strFileName; }
            // Setting IniFile does not parse the file, so Parse must still be called.
            set { strFileName = value; }
        }

        public string LogFile
        {
            get { return strIniLog; }
            set { strIniLog = value; }
        }

        public string getValue(string key)
        {
            // A key that was never parsed returns null, not an empty string.
            if (!lstEntries.ContainsKey(key))
                return null;
            else
                return lstEntries.GetByIndex(lstEntries.IndexOfKey(key)).ToString();
        }

        public void Parse(string strFile)
        {
            string strLine = null;
            int intPos = 0;

            if (!File.Exists(strDirectory + "\\" + strFile))
            {
                LogMsg("Error: No INI file exists to parse at this time.");
                return;
            }

            try
            {
                // The file is opened from the assembly's directory, not the current directory.
                using (StreamReader sr = File.OpenText(strDirectory + "\\" + strFile))
                {
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        intPos = strLine.IndexOf('=');
                        // A line with no '=' or with '=' first is skipped. The value keeps any
                        // later '=', so "a=b=c" stores key "a" with value "b=c".
                        if (intPos > 0)
                        {
                            // SortedList.Add throws on a repeated key. The catch below then logs
                            // the error and ends parsing, keeping the entries added before it.
                            lstEntries.Add(strLine.Substring(0,intPos).Trim(), strLine.Substring(intPos + 1).Trim());
                        }
                    }
                }
            }
            catch (Exception ex) 
            { 
                LogMsg("Error: An error was encountered while parsing the INI file.");
                LogMsg("\tError = " + ex.Message, false);
                return; 
            }
            return;
        }

        private void LogMsg(string Msg)
        {
            LogMsg(Msg, true);
            return;
        }

        private void LogMsg(string Msg, bool TimeStamp)
        {
            TextWriter tw = new StreamWriter(strIniLog, true);
            if (TimeStamp) tw.WriteLine(DateTime.Now.ToString() + " - " + Msg);
            else tw.WriteLine(Msg);
            tw.Close();
            return;
        }

    }
}
