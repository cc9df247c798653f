/*
 * Tests frmPlot's trend grid, sum and point toggle. OpenPlot sets the plot up as frmMain's trend
 * button does, but with different read and save tags. GridValues reads the Value column of the
 * DataTable behind the dgDataDisplay grid, and WriteArchive and Click serve the other test classes
 * too.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MorningReport;
using Xunit;

namespace MorningReport.Tests
{
    public class TrendTests
    {
        /// <summary>
        /// Writes the PI stand-in's archive for the server that App.config names.
        /// </summary>
        internal static void WriteArchive(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppConfig.ServerName + ".csv"), lines);
        }

        internal static void Click(Form form, string button)
        {
            ((Button)WinUtil.GetControl(form, button)).PerformClick();
        }

        /// <summary>
        /// Unlike frmMain's trend button, the read and save tags given here may differ.
        /// </summary>
        private static frmPlot OpenPlot(string readTag, string saveTag, DateTime inputDate)
        {
            nksLib.Member mbr = new nksLib.Member();
            mbr.ReadTagName = readTag;
            mbr.TagName = saveTag;
            frmPlot plot = new frmPlot();
            plot.CurrentMember = mbr;
            plot.InputDate = inputDate;
            plot.InitForm();
            plot.Show();
            return plot;
        }

        private static double[] GridValues(frmPlot plot)
        {
            DataTable table = (DataTable)((DataGrid)WinUtil.GetControl(plot, "dgDataDisplay")).DataSource;
            return table.Rows.Cast<DataRow>().Select(r => (double)r["Value"]).ToArray();
        }

        [Fact]
        public void TrendShowsTheMonthToDateOfTheSaveTagAndItsSum()
        {
            // Month to date for 3 Dec runs from 1 Dec through 3 Dec 07:00, so the 30 Nov value,
            // the 07:00:01 value and the other tag are left out.
            WriteArchive(
                "T0701.OIL,2026-11-30 07:00:00,99",
                "T0701.OIL,2026-12-01 07:00:00,10",
                "T0701.OIL,2026-12-02 07:00:00,20",
                "T0701.OIL,2026-12-01 13:00:00,5",
                "T0701.OIL,2026-12-03 07:00:00,1000.5",
                "T0701.OIL,2026-12-03 07:00:01,99",
                "T0701.WATER,2026-12-02 07:00:00,99");
            frmPlot plot = OpenPlot("T0701.RAW", "T0701.OIL", new DateTime(2026, 12, 3));

            Click(plot, "buttonTrend");
            // Time order puts 1 Dec 13:00 after 1 Dec 07:00, and the sum is 10 + 5 + 20 + 1000.5 =
            // 1035.5.
            Assert.Equal(new double[] { 10, 5, 20, 1000.5 }, GridValues(plot));
            Assert.Equal("1,035.50", plot.textBoxTagSum.Text);

            // Turns point symbols on, after which the button offers to hide them.
            Click(plot, "btnSymbols");
            ZedGraph.ZedGraphControl zg = (ZedGraph.ZedGraphControl)WinUtil.GetControl(plot, "zgPlot");
            Assert.Equal(ZedGraph.SymbolType.Default, ((ZedGraph.LineItem)zg.GraphPane.CurveList[0]).Symbol.Type);
            Assert.Equal(4, zg.GraphPane.CurveList[0].Points.Count);
            Assert.Equal("Hide Points", WinUtil.GetControl(plot, "btnSymbols").Text);
            plot.Close();
        }

        [Fact]
        public void ReadTagTakesFiveToFiveAndSkipsValuesThatAreNoNumber()
        {
            // Read mode takes 2 Dec 05:00 to 3 Dec 05:00, both included, so 04:59:59 and 07:00
            // fall outside.
            WriteArchive(
                "T0701.RAW,2026-12-02 04:59:59,1",
                "T0701.RAW,2026-12-02 05:00:00,2",
                "T0701.RAW,2026-12-02 09:00:00,Shutdown",
                "T0701.RAW,2026-12-03 05:00:00,4",
                "T0701.RAW,2026-12-03 07:00:00,8",
                "T0701.OIL,2026-12-02 09:00:00,16");
            frmPlot plot = OpenPlot("T0701.RAW", "T0701.OIL", new DateTime(2026, 12, 3));

            ((RadioButton)WinUtil.GetControl(plot, "radioButtonRead")).Checked = true;
            Click(plot, "buttonTrend");
            // Shutdown is text, not a number, so it is skipped; 2 + 4 = 6 shows as 06.00.
            Assert.Equal(new double[] { 2, 4 }, GridValues(plot));
            Assert.Equal("06.00", plot.textBoxTagSum.Text);
            plot.Close();
        }
    }
}
