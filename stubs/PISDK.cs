// Stand-in for the PI server and its SDK, which cannot be had here. Only the members that nksSDK
// and frmPlot call are here. The archive is a plain CSV file, <server name>.csv in the program's
// folder, one recorded value a line: tag,timestamp,value (e.g. T0701.OIL,2026-12-01 07:00:00,1520.5).
// A value that is no number stays text, as a PI digital state would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PISDK
{
    public class Server
    {
        private string strArchive;
        private bool blnConnected;

        public Server(string name)
        {
            strArchive = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".csv");
        }

        public bool Connected
        {
            get { return blnConnected; }
        }

        public void Open(string connectionString)
        {
            if (!File.Exists(strArchive))
                throw new FileNotFoundException("No PI archive at " + strArchive, strArchive);
            blnConnected = true;
        }

        /// <summary>
        /// The values recorded for the tag from start to end, both included, in time order.
        /// </summary>
        public PIValues RecordedValues(string tag, DateTime start, DateTime end)
        {
            List<PIValue> values = new List<PIValue>();
            foreach (string line in File.ReadAllLines(strArchive))
            {
                string[] fields = line.Split(new char[] { ',' }, 3);
                if (fields.Length < 3 || !string.Equals(fields[0].Trim(), tag, StringComparison.OrdinalIgnoreCase))
                    continue;
                DateTime time = DateTime.Parse(fields[1].Trim(), CultureInfo.InvariantCulture);
                if (time < start || time > end)
                    continue;
                double number;
                object value = fields[2].Trim();
                if (double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    value = number;
                values.Add(new PIValue(value, time));
            }
            return new PIValues(values.OrderBy(v => v.TimeStamp.LocalDate).ToList());
        }
    }

    public class PIValues : IEnumerable
    {
        private List<PIValue> lstValues;

        internal PIValues(List<PIValue> values)
        {
            lstValues = values;
        }

        public int Count
        {
            get { return lstValues.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return lstValues.GetEnumerator();
        }
    }

    public class PIValue
    {
        internal PIValue(object value, DateTime time)
        {
            Value = value;
            TimeStamp = new PITimeServer.PITime(time);
        }

        public object Value { get; private set; }

        public PITimeServer.PITime TimeStamp { get; private set; }
    }
}

namespace PITimeServer
{
    public class PITime
    {
        internal PITime(DateTime time)
        {
            LocalDate = time;
        }

        public DateTime LocalDate { get; private set; }
    }
}
