/*
 * Tests the report run end to end through frmMain and Formtemp, and the Calculate and INIParse
 * parts it uses. The run test writes an archive and an INI, sets the report date and clicks Run,
 * then reads the boxes, the list and MorningReport.log. The other tests call Calculate and
 * INIParse directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MorningReport;
using Xunit;

namespace MorningReport.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Text of the named control on the form.
        /// </summary>
        private static string Box(Form form, string name)
        {
            return WinUtil.GetControl(form, name).Text;
        }

        [Fact]
        public void RunFillsFormtempWithTheDaysValuesAndLeavesAFailedLineEmpty()
        {
            // For 3 Dec the window runs from 2 Dec 07:00 to 3 Dec 07:00, both ends included;
            // 06:59:59 and 07:00:01 fall outside, and T0702.OIL has only a 1 Dec value.
            TrendTests.WriteArchive(
                "T0701.OIL,2026-12-02 06:59:59,1",
                "T0701.OIL,2026-12-03 07:00:00,300",
                "T0701.OIL,2026-12-02 07:00:00,200",
                "T0701.OIL,2026-12-03 07:00:01,2",
                "T0701.WATER,2026-12-03 05:00:00,100",
                "T0702.OIL,2026-12-01 07:00:00,400");
            // The spaces around the first = are trimmed by INIParse.
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MorningReport.ini"), new string[] {
                "Tbox_DB_TrainSUM_Oil_T0701 = [T0701.OIL]",
                "Tbox_DB_Train_WC_T0701=[T0701.WATER]*100/([T0701.OIL]+[T0701.WATER])",
                "Tbox_DB_TrainSUM_Oil_T0702=[T0702.OIL]" });
            frmMain main = new frmMain();
            main.Show();
            ((DateTimePicker)WinUtil.GetControl(main, "dtpReportDate")).Value = new DateTime(2026, 12, 3);

            TrendTests.Click(main, "btnRun");
            Form temp = (Form)WinUtil.GetControl(main, "frmTemp");
            Assert.Equal("300", Box(temp, "Tbox_DB_TrainSUM_Oil_T0701"));
            // 25 = 100*100/(300+100), from water 100 and oil 300.
            Assert.Equal("25", Box(temp, "Tbox_DB_Train_WC_T0701"));
            // T0702.OIL has no value in the window, so its brackets stay, evaluation hands the
            // text back and the box stays empty.
            Assert.Equal("", Box(temp, "Tbox_DB_TrainSUM_Oil_T0702"));
            // A box with no INI line is left untouched.
            Assert.Equal("", Box(temp, "Tbox_DB_TrainSUM_Water_T0701"));
            Assert.Contains("Tbox_DB_Train_WC_T0701 = 25", ((ListBox)WinUtil.GetControl(main, "lstReport")).Items.Cast<string>());
            Assert.Contains("Tbox_DB_TrainSUM_Oil_T0702 = [T0702.OIL] is not a number.",
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MorningReport.log")));
            temp.Close();
            main.Close();
        }

        [Fact]
        public void CalculateFindsTagsAndSigns()
        {
            Calculate calc = new Calculate();
            // Tags come back in order of appearance, repeats included.
            Assert.Equal(new string[] { "T0701.WATER", "T0701.OIL", "T0701.WATER" },
                calc.GetTagNames("[T0701.WATER]*100/([T0701.OIL]+[T0701.WATER])"));
            Assert.Empty(calc.GetTagNames("2*3"));
            // Operators likewise come back in order of appearance.
            Assert.Equal(new string[] { "+", "*", "-" }, calc.GetMathSigns("[A]+[B]*2-1"));
        }

        [Fact]
        public void JScriptEvalHandsBackTheTextOnFailureAndKeepsDefinitionsPerInstance()
        {
            Calculate calc = new Calculate();
            Assert.Equal(14.0, Convert.ToDouble(calc.JScriptEval("2*(3+4)")));
            // An expression that cannot be evaluated comes back as its own text instead of
            // throwing.
            Assert.Equal("[T0701.OIL]*2", calc.JScriptEval("[T0701.OIL]*2"));
            calc.JScriptEval("var k = 6");
            Assert.Equal(42.0, Convert.ToDouble(calc.JScriptEval("k*7")));
            // A new Calculate has its own engine, so k is unknown there and the text comes back.
            Assert.Equal("k*7", new Calculate().JScriptEval("k*7"));
        }

        [Fact]
        public void IniParseReadsTrimmedValuesAndLogsAMissingFile()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parse.ini");
            // The file holds a section header and a line with an empty key; a value keeps
            // everything after the first =.
            File.WriteAllLines(path, new string[] { "[Section]", " SMTPServer =  localhost ", "=nokey", "From=a=b" });
            INIParse ini = new INIParse("Parse.ini");
            // Appended after parsing: the file is read once at construction, so To stays unknown.
            File.AppendAllText(path, "To=b");
            Assert.Equal("localhost", ini.getValue("SMTPServer"));
            Assert.Equal("a=b", ini.getValue("From"));
            Assert.Null(ini.getValue("To"));
            // The =nokey line gives no entry under the empty key.
            Assert.Null(ini.getValue(""));

            // A missing file does not throw; it writes a line to the log named by LogFile.
            new INIParse("Absent.ini");
            Assert.EndsWith("Error: No INI file exists to parse at this time.", File.ReadAllLines(ini.LogFile).Last());
        }
    }
}
