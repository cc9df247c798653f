/*
 * Turns the INI file's per-box expressions into numbers for Formtemp. Each TextBox name is looked
 * up in MorningReport.ini, every bracketed tag in its expression is replaced by that tag's last
 * recorded value, and the text is evaluated. Each evaluated line is kept twice, in rptTags and as
 * text in lstReport, at the same index, and both the trend button and the e-mail body rely on
 * that. Emailing sends whatever lstReport holds, so it reports the most recent run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace MorningReport
{
	/// <summary>
	/// Start window: runs the morning report for a date into Formtemp, trends a report line in
	/// frmPlot and e-mails the report. In batch mode it runs and e-mails today's report and closes.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// One Calculate for the form's lifetime, so the evaluator keeps what an expression defines
		/// for later expressions and runs.
		/// </summary>
		private Calculate calc = new Calculate();
		/// <summary>
		/// Parallel to lstReport.Items: entry i describes line i, so both are cleared and filled
		/// together.
		/// </summary>
		private List<RptTagInfo> rptTags = new List<RptTagInfo>();
		/// <summary>
		/// Reused across runs until the user closes it; a closed, disposed form is replaced on the
		/// next run.
		/// </summary>
		private Formtemp frmTemp;

		private System.Windows.Forms.DateTimePicker dtpReportDate;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnTrend;
		private System.Windows.Forms.Button btnEmail;
		private System.Windows.Forms.ListBox lstReport;

		private System.ComponentModel.Container components = null;

		public frmMain()
		{
			InitializeComponent();
			this.Text = App.Title;
			// The batch run happens here so that an error in it reaches App.Main's catch.
			if (App.IsBatch)
			{
				runReport();
				emailReport();
			}
		}

		private void runReport()
		{
			INIParse ini = new INIParse("MorningReport.ini");
			// A tag's value for the day is the last one recorded in the 24 hours up to 07:00 on
			// the report date, the SaveTag time of frmPlot.
			DateTime toDate = dtpReportDate.Value.Date.AddHours(7);

			if (frmTemp == null || frmTemp.IsDisposed)
				frmTemp = new Formtemp();
			rptTags.Clear();
			lstReport.Items.Clear();

			// Connects on the first run only; later runs reuse the shared nksSDK server.
			if (!nksLib.nksSDK.ConnectionActive)
				nksLib.nksSDK.ConnectServer();

			// Only TextBoxes with a line in the INI are filled; any other box keeps the text it
			// had.
			foreach (Control ctrl in frmTemp.Controls)
			{
				if (!(ctrl is TextBox) || ini.getValue(ctrl.Name) == null)
					continue;
				RptTagInfo info = new RptTagInfo();
				info.TagName = ctrl.Name;
				info.TagCalc = ini.getValue(ctrl.Name);

				// A tag with no value keeps its brackets, so the expression fails and is logged.
				string expression = info.TagCalc;
				// GetTagNames lists a tag each time it occurs, but Replace swaps every occurrence
				// on the first pass, so a repeat finds nothing left to replace.
				foreach (string tag in calc.GetTagNames(info.TagCalc))
				{
					object value = null;
					// Values come in time order, so the loop ends on the newest one in the window;
					// for 3 Dec, readings at 2 Dec 07:00 (200) and 3 Dec 07:00 (300) give 300, and
					// 3 Dec 07:00:01 is outside.
					foreach (PISDK.PIValue fval in nksLib.nksSDK.GetValues(tag, toDate.AddDays(-1.0), toDate))
						value = fval.Value;
					// Invariant culture writes a decimal point, which the JavaScript evaluator
					// needs whatever the machine's locale.
					if (value != null)
						expression = expression.Replace("[" + tag + "]", Convert.ToString(value, CultureInfo.InvariantCulture));
				}
				// With water 100 and oil 300, [T0701.WATER]*100/([T0701.OIL]+[T0701.WATER])
				// becomes 100*100/(300+100) = 25.
				string result = Convert.ToString(calc.JScriptEval(expression), CultureInfo.InvariantCulture);
				if (WinUtil.IsNumeric(result))
					info.TagValue = result;
				else
					nksLib.Logging.LogMsg("Error: " + info.TagName + " = " + result + " is not a number.");

				// A failed line is still added to both lists, which keeps rptTags and lstReport in
				// step.
				WinUtil.GetControl(frmTemp, info.TagName).Text = info.TagValue;
				rptTags.Add(info);
				lstReport.Items.Add(info.TagName + " = " + info.TagValue);
			}
			// In batch mode Formtemp is filled but not shown, since the main window closes on
			// load.
			if (!App.IsBatch)
				frmTemp.Show();
		}

		private void emailReport()
		{
			// The INI is parsed again here, so the mail settings are read at send time rather than
			// at run time.
			INIParse ini = new INIParse("MorningReport.ini");
			Email email = new Email();
			email.From = ini.getValue("From");
			email.To = ini.getValue("To");
			email.CC = ini.getValue("CC");
			email.BCC = ini.getValue("BCC");
			email.Subject = ini.getValue("Subject");
			email.Attachment = ini.getValue("Attachment");
			email.SMTPServer = ini.getValue("SMTPServer");
			// Each report line becomes one CRLF-ended body line; with no run before, the list is
			// empty and no line is added.
			foreach (string line in lstReport.Items)
				email.Body += line + "\r\n";
			email.Send();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.dtpReportDate = new System.Windows.Forms.DateTimePicker();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnTrend = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.lstReport = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // dtpReportDate
            // 
            this.dtpReportDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpReportDate.Location = new System.Drawing.Point(8, 12);
            this.dtpReportDate.Name = "dtpReportDate";
            this.dtpReportDate.Size = new System.Drawing.Size(104, 20);
            this.dtpReportDate.TabIndex = 0;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(128, 10);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(80, 24);
            this.btnRun.TabIndex = 1;
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnTrend
            // 
            this.btnTrend.Location = new System.Drawing.Point(216, 10);
            this.btnTrend.Name = "btnTrend";
            this.btnTrend.Size = new System.Drawing.Size(80, 24);
            this.btnTrend.TabIndex = 2;
            this.btnTrend.Text = "Trend";
            this.btnTrend.Click += new System.EventHandler(this.btnTrend_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Location = new System.Drawing.Point(304, 10);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(80, 24);
            this.btnEmail.TabIndex = 3;
            this.btnEmail.Text = "Email";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // lstReport
            // 
            this.lstReport.Location = new System.Drawing.Point(8, 44);
            this.lstReport.Name = "lstReport";
            this.lstReport.Size = new System.Drawing.Size(464, 316);
            this.lstReport.TabIndex = 4;
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(480, 368);
            this.Controls.Add(this.lstReport);
            this.Controls.Add(this.btnEmail);
            this.Controls.Add(this.btnTrend);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.dtpReportDate);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);

        }
		#endregion

		private void btnRun_Click(object sender, System.EventArgs e)
		{
			runReport();
		}

		private void btnTrend_Click(object sender, System.EventArgs e)
		{
			// With nothing selected there is no report line to trend.
			if (lstReport.SelectedIndex < 0)
				return;
			// Trends the first tag of the selected line's expression; the list index works on
			// rptTags because the two are parallel.
			string tag = calc.GetTagNames(rptTags[lstReport.SelectedIndex].TagCalc)[0];
			nksLib.Member mbr = new nksLib.Member();
			mbr.TagName = tag;
			// The same tag serves frmPlot as both read and save tag.
			mbr.ReadTagName = tag;
			frmPlot plot = new frmPlot();
			plot.CurrentMember = mbr;
			// The report date without its time of day.
			plot.InputDate = dtpReportDate.Value.Date;
			plot.InitForm();
			plot.Show();
		}

		private void btnEmail_Click(object sender, System.EventArgs e)
		{
			emailReport();
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// A batch run is done by now, so the window closes at once and the program ends.
			if (App.IsBatch)
				this.Close();
		}
	}
}
