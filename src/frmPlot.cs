/*
 * Lets a user trend one tag's values over a chosen date and time range. updatePlot picks the read
 * or save tag from the radio buttons and fetches its values through nksLib.nksSDK. It keeps only
 * the numeric values as rows of a DataTable shown in the grid, sums them into textBoxTagSum, and
 * draws them as a ZedGraph curve. CurrentMember and InputDate must be set before InitForm, which
 * fills the default range and tag names from them. The last trend's points stay in plotPpl so
 * btnSymbols_Click can redraw the curve with or without symbols. WinUtil adds static helpers for
 * config lookup, numeric checks and finding a form's control field by name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MorningReport
{
	public class frmPlot : System.Windows.Forms.Form
	{
        /// <summary>
        /// Points of the last trend, reused when the symbol style is toggled so the data need not
        /// be fetched again.
        /// </summary>
        private ZedGraph.PointPairList plotPpl; 
		private System.Data.DataTable dtPlotData;
		private nksLib.Member currMbr;
		/// <summary>
		/// Reference date for the default ranges: the month start up to this date for the save tag,
		/// and the day before up to this date for the read tag.
		/// </summary>
		private DateTime inputDate;

		protected System.Windows.Forms.DataGrid dgDataDisplay;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.DateTimePicker dtpFromDate;
		private System.Windows.Forms.DateTimePicker dtpToDate;
		private System.Windows.Forms.Button buttonTrend;
		private System.Windows.Forms.TextBox textBoxTagName;
		public System.Windows.Forms.TextBox textBoxTagSum;
		private System.Windows.Forms.Label label1;
		private ZedGraph.ZedGraphControl zgPlot;
		private System.Windows.Forms.Button btnSymbols;
		private System.Windows.Forms.RadioButton radioButtonRead;
		private System.Windows.Forms.RadioButton radioButtonWrite;
		private System.Windows.Forms.TextBox textBoxTagNameW;
		private System.Windows.Forms.TextBox textBoxFromTime;
		private System.Windows.Forms.TextBox textBoxToTime;
        /// <summary>
        /// Symbol drawn at each point, where None gives a bare line; btnSymbols_Click toggles it
        /// and updatePlot reads it.
        /// </summary>
        public ZedGraph.SymbolType PlotSymbolType = ZedGraph.SymbolType.None;

		private System.ComponentModel.Container components = null;

		public frmPlot()
		{
			InitializeComponent();
		}

		public nksLib.Member CurrentMember
		{
			get { return  this.currMbr;}
			set { this.currMbr = value;}
		}

		public DateTime InputDate
		{
			get { return this.inputDate;}
			set { this.inputDate = value;}
		}

		/// <summary>
		/// Reads CurrentMember, so that property must be set first. For example, an InputDate of
		/// the 15th of a month gives a range from the 1st to the 15th of that month.
		/// </summary>
		public void InitForm()
		{
			this.Text = App.Title;
            formatDataGrid();
            dtpFromDate.Text = new DateTime(inputDate.Year, inputDate.Month, 1).ToShortDateString();
			dtpToDate.Text = inputDate.ToShortDateString();
			this.textBoxTagName.Text = this.CurrentMember.ReadTagName;
			this.textBoxTagNameW.Text = this.CurrentMember.TagName;
		}

        /// <summary>
        /// The style's MappingName matches the table name set in updatePlot, so the grid applies
        /// these three read-only columns to that table; the Day column has no style and is not
        /// shown.
        /// </summary>
        private void formatDataGrid()
        {
            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            dgTableStyle.MappingName = "PlotDt";

            DataGridTextBoxColumn CellDayCount = new DataGridTextBoxColumn();
            CellDayCount.MappingName = "DayCount";
            CellDayCount.HeaderText = "Day";
            CellDayCount.Width = 40;
            CellDayCount.Alignment = HorizontalAlignment.Center;
            CellDayCount.NullText = "";
            CellDayCount.TextBox.Enabled = false;

            DataGridTextBoxColumn CellDate = new DataGridTextBoxColumn();
            CellDate.MappingName = "Date";
            CellDate.HeaderText = "Date";
            CellDate.Width = 60;
            CellDate.Alignment = HorizontalAlignment.Center;
            CellDate.NullText = "";
            CellDate.TextBox.Enabled = false;

            DataGridTextBoxColumn CellValue = new DataGridTextBoxColumn();
            CellValue.MappingName = "Value";
            CellValue.HeaderText = "Value";
            CellValue.Width = 60;
            CellValue.Alignment = HorizontalAlignment.Center;
            CellValue.NullText = "";
            CellValue.TextBox.Enabled = false;

            dgTableStyle.GridColumnStyles.Add(CellDayCount);
            dgTableStyle.GridColumnStyles.Add(CellDate);
            dgTableStyle.GridColumnStyles.Add(CellValue);

            dgDataDisplay.TableStyles.Clear();
            dgDataDisplay.TableStyles.Add(dgTableStyle);
        }

		private void updatePlot()
		{
			string periodTag;
			nksLib.CtrlMgr mgr = new nksLib.CtrlMgr();
			mgr.initProgressForm("Generating Curve");

			if(this.radioButtonRead.Checked)
			{
				periodTag = this.textBoxTagName.Text;
			}
			else
			{
				periodTag = this.textBoxTagNameW.Text;
			}

			// Day holds the XDate number used as the plot's X value, Date holds the text shown in
			// the grid and in point labels, and DayCount holds the running row number.
			this.dtPlotData = new System.Data.DataTable("PlotDt");

			System.Data.DataColumn dcDay = new System.Data.DataColumn("Day",
				System.Type.GetType("System.Double"));
			System.Data.DataColumn dcValue = new System.Data.DataColumn("Value",
				System.Type.GetType("System.Double"));
			System.Data.DataColumn dcDate = new System.Data.DataColumn("Date",
				System.Type.GetType("System.String"));
			System.Data.DataColumn dcDayCount = new System.Data.DataColumn("DayCount",
				System.Type.GetType("System.Int32"));

			dtPlotData.Columns.Add(dcDay);
            dtPlotData.Columns.Add(dcValue);
			dtPlotData.Columns.Add(dcDate);
			dtPlotData.Columns.Add(dcDayCount);

			// Each picker's short date text is joined with its time box and parsed in the current
			// culture, so a time text that does not parse makes DateTime.Parse throw.
			DateTime fromDate = DateTime.Parse(this.dtpFromDate.Text + " " + this.textBoxFromTime.Text);
			DateTime toDate = DateTime.Parse(this.dtpToDate.Text + " " +  this.textBoxToTime.Text);
			double sum = 0.0;
			double Y;
			DateTime plotTime;
			double plotDay;
			int dayCounter = 1;
			int p = 0;

			// Connects only when no connection is active, so repeated trends reuse the existing
			// one.
			if(!nksLib.nksSDK.ConnectionActive)
				nksLib.nksSDK.ConnectServer();

			PISDK.PIValues PIvals = nksLib.nksSDK.GetValues(periodTag, fromDate, toDate);
            
            foreach (PISDK.PIValue fval in PIvals)
            {
                // A value that is not numeric adds no row and leaves the sum and dayCounter
                // unchanged, but it still advances the progress bar.
                if (Microsoft.VisualBasic.Information.IsNumeric(fval.Value))
                {
                    Y = Convert.ToDouble(fval.Value);
                    sum += Y;
                    plotTime = fval.TimeStamp.LocalDate;
                    // XDate turns the local timestamp into the double that a Date-type axis
                    // expects.
                    plotDay = (double)new ZedGraph.XDate(plotTime.Year, plotTime.Month, plotTime.Day,
                        plotTime.Hour, plotTime.Minute, plotTime.Second);

                    Object[] arrObj = { plotDay, Y, plotTime.ToString("MM/dd/yy HH:mm:ss"), dayCounter };
                    dtPlotData.Rows.Add(arrObj);
                    dayCounter++;
                }
                // p counts every value before it is incremented, so with 4 values the bar shows 0,
                // 25, 50 and 75, never 100.
                mgr.pb.Value = (int)(((double)p / PIvals.Count) * 100.0);
                p++;
            }

			// The format #,#00.00 keeps at least two integer digits, so a sum of 5 shows as 05.00
			// and 1234.5 as 1,234.50.
			this.textBoxTagSum.Text = sum.ToString("#,#00.00");

			this.dtPlotData.DefaultView.AllowDelete = false;
			this.dtPlotData.DefaultView.AllowNew = false;

            dgDataDisplay.Visible = true;
            dgDataDisplay.DataSource = this.dtPlotData;

            this.zgPlot.Visible = true;
			this.zgPlot.IsShowPointValues = true;

			this.zgPlot.GraphPane.Title.Text = "Sample Trend";
			this.zgPlot.GraphPane.XAxis.Title.Text = "Sample Date";

			this.zgPlot.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
			this.zgPlot.GraphPane.XAxis.Scale.MajorStepAuto = true;
			this.zgPlot.GraphPane.XAxis.Scale.MajorUnit = ZedGraph.DateUnit.Day;
			this.zgPlot.GraphPane.XAxis.Scale.FontSpec.Angle = 65;
			this.zgPlot.GraphPane.XAxis.Scale.FontSpec.IsBold = false;
			this.zgPlot.GraphPane.XAxis.Scale.FontSpec.Size = 12;
			this.zgPlot.GraphPane.XAxis.Scale.Format = "M/d hh:mm";

			this.zgPlot.GraphPane.YAxis.Title.Text = "Value";

			// Removes the previous trend's curve so each run shows only one.
			if(this.zgPlot.GraphPane.CurveList.Count>0)
				this.zgPlot.GraphPane.CurveList.Clear();

            // The curve is built from the table rows rather than from the raw values, so only
            // numeric values are plotted.
            plotPpl = getPPList(this.dtPlotData);
            this.zgPlot.GraphPane.AddCurve("", plotPpl, Color.Black, this.PlotSymbolType);
			// AxisChange rescales the axes to the new data before Invalidate repaints the control.
			this.zgPlot.AxisChange();
			this.zgPlot.Invalidate();

			mgr.frmProgress.Close();
			mgr.frmProgress.Dispose();
        }

        /// <summary>
        /// Copies each row's Day and Value as X and Y, with the Date text as the point's tag; the
        /// casts rely on updatePlot typing those columns as doubles.
        /// </summary>
        private ZedGraph.PointPairList getPPList(System.Data.DataTable dataTable)
        {
            ZedGraph.PointPairList ppl = new ZedGraph.PointPairList();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                ppl.Add((double)dataTable.Rows[i]["Day"],
                    (double)dataTable.Rows[i]["Value"], dataTable.Rows[i]["Date"].ToString());
            }
            return ppl;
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
		/// <summary>
		/// Designer layout; radioButtonWrite starts checked, so the save tag is used until the user
		/// picks ReadTag.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPlot));
            this.dgDataDisplay = new System.Windows.Forms.DataGrid();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.buttonTrend = new System.Windows.Forms.Button();
            this.textBoxTagName = new System.Windows.Forms.TextBox();
            this.textBoxTagSum = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.zgPlot = new ZedGraph.ZedGraphControl();
            this.btnSymbols = new System.Windows.Forms.Button();
            this.textBoxTagNameW = new System.Windows.Forms.TextBox();
            this.radioButtonRead = new System.Windows.Forms.RadioButton();
            this.radioButtonWrite = new System.Windows.Forms.RadioButton();
            this.textBoxFromTime = new System.Windows.Forms.TextBox();
            this.textBoxToTime = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // dgDataDisplay
            // 
            this.dgDataDisplay.DataMember = "";
            this.dgDataDisplay.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDataDisplay.Location = new System.Drawing.Point(8, 24);
            this.dgDataDisplay.Name = "dgDataDisplay";
            this.dgDataDisplay.Size = new System.Drawing.Size(200, 616);
            this.dgDataDisplay.TabIndex = 0;
            this.dgDataDisplay.Visible = false;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpFromDate.CustomFormat = "MM/dd/yyyy";
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(280, 16);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(104, 20);
            this.dtpFromDate.TabIndex = 3;
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "MM/dd/yyyy";
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(504, 16);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(96, 20);
            this.dtpToDate.TabIndex = 4;
            // 
            // buttonTrend
            // 
            this.buttonTrend.Location = new System.Drawing.Point(280, 56);
            this.buttonTrend.Name = "buttonTrend";
            this.buttonTrend.Size = new System.Drawing.Size(88, 24);
            this.buttonTrend.TabIndex = 6;
            this.buttonTrend.Text = "Trend";
            this.buttonTrend.Click += new System.EventHandler(this.buttonTrend_Click);
            // 
            // textBoxTagName
            // 
            this.textBoxTagName.Location = new System.Drawing.Point(624, 56);
            this.textBoxTagName.Name = "textBoxTagName";
            this.textBoxTagName.Size = new System.Drawing.Size(264, 20);
            this.textBoxTagName.TabIndex = 7;
            this.textBoxTagName.Text = "textBox1";
            // 
            // textBoxTagSum
            // 
            this.textBoxTagSum.Location = new System.Drawing.Point(56, 648);
            this.textBoxTagSum.Name = "textBoxTagSum";
            this.textBoxTagSum.Size = new System.Drawing.Size(96, 20);
            this.textBoxTagSum.TabIndex = 8;
            this.textBoxTagSum.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 648);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Sum:";
            // 
            // zgPlot
            // 
            this.zgPlot.IsAutoScrollRange = false;
            this.zgPlot.IsEnableHPan = true;
            this.zgPlot.IsEnableHZoom = true;
            this.zgPlot.IsEnableVPan = true;
            this.zgPlot.IsEnableVZoom = true;
            this.zgPlot.IsPrintFillPage = true;
            this.zgPlot.IsPrintKeepAspectRatio = true;
            this.zgPlot.IsScrollY2 = false;
            this.zgPlot.IsShowContextMenu = true;
            this.zgPlot.IsShowCopyMessage = true;
            this.zgPlot.IsShowCursorValues = false;
            this.zgPlot.IsShowHScrollBar = false;
            this.zgPlot.IsShowPointValues = false;
            this.zgPlot.IsShowVScrollBar = false;
            this.zgPlot.IsZoomOnMouseCenter = false;
            this.zgPlot.Location = new System.Drawing.Point(256, 120);
            this.zgPlot.Name = "zgPlot";
            this.zgPlot.PanButtons = System.Windows.Forms.MouseButtons.Left;
            this.zgPlot.PanButtons2 = System.Windows.Forms.MouseButtons.Middle;
            this.zgPlot.PanModifierKeys2 = System.Windows.Forms.Keys.None;
            this.zgPlot.PointDateFormat = "g";
            this.zgPlot.PointValueFormat = "G";
            this.zgPlot.ScrollMaxX = 0D;
            this.zgPlot.ScrollMaxY = 0D;
            this.zgPlot.ScrollMaxY2 = 0D;
            this.zgPlot.ScrollMinX = 0D;
            this.zgPlot.ScrollMinY = 0D;
            this.zgPlot.ScrollMinY2 = 0D;
            this.zgPlot.Size = new System.Drawing.Size(648, 472);
            this.zgPlot.TabIndex = 15;
            this.zgPlot.ZoomButtons = System.Windows.Forms.MouseButtons.Left;
            this.zgPlot.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
            this.zgPlot.ZoomModifierKeys = System.Windows.Forms.Keys.None;
            this.zgPlot.ZoomModifierKeys2 = System.Windows.Forms.Keys.None;
            this.zgPlot.ZoomStepFraction = 0.1D;
            // 
            // btnSymbols
            // 
            this.btnSymbols.Location = new System.Drawing.Point(384, 56);
            this.btnSymbols.Name = "btnSymbols";
            this.btnSymbols.Size = new System.Drawing.Size(80, 24);
            this.btnSymbols.TabIndex = 11;
            this.btnSymbols.Text = "Show Points";
            this.btnSymbols.Click += new System.EventHandler(this.btnSymbols_Click);
            // 
            // textBoxTagNameW
            // 
            this.textBoxTagNameW.Location = new System.Drawing.Point(624, 80);
            this.textBoxTagNameW.Name = "textBoxTagNameW";
            this.textBoxTagNameW.Size = new System.Drawing.Size(264, 20);
            this.textBoxTagNameW.TabIndex = 12;
            this.textBoxTagNameW.Text = "textBox1";
            // 
            // radioButtonRead
            // 
            this.radioButtonRead.Location = new System.Drawing.Point(536, 56);
            this.radioButtonRead.Name = "radioButtonRead";
            this.radioButtonRead.Size = new System.Drawing.Size(72, 16);
            this.radioButtonRead.TabIndex = 13;
            this.radioButtonRead.Text = "ReadTag";
            this.radioButtonRead.CheckedChanged += new System.EventHandler(this.radioButtonRead_CheckedChanged);
            // 
            // radioButtonWrite
            // 
            this.radioButtonWrite.Checked = true;
            this.radioButtonWrite.Location = new System.Drawing.Point(536, 80);
            this.radioButtonWrite.Name = "radioButtonWrite";
            this.radioButtonWrite.Size = new System.Drawing.Size(72, 16);
            this.radioButtonWrite.TabIndex = 14;
            this.radioButtonWrite.TabStop = true;
            this.radioButtonWrite.Text = "SaveTag";
            this.radioButtonWrite.CheckedChanged += new System.EventHandler(this.radioButtonWrite_CheckedChanged);
            // 
            // textBoxFromTime
            // 
            this.textBoxFromTime.Location = new System.Drawing.Point(400, 16);
            this.textBoxFromTime.Name = "textBoxFromTime";
            this.textBoxFromTime.Size = new System.Drawing.Size(56, 20);
            this.textBoxFromTime.TabIndex = 16;
            this.textBoxFromTime.Text = "07:00:00";
            // 
            // textBoxToTime
            // 
            this.textBoxToTime.Location = new System.Drawing.Point(616, 16);
            this.textBoxToTime.Name = "textBoxToTime";
            this.textBoxToTime.Size = new System.Drawing.Size(56, 20);
            this.textBoxToTime.TabIndex = 17;
            this.textBoxToTime.Text = "07:00:00";
            // 
            // frmPlot
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(911, 677);
            this.Controls.Add(this.textBoxToTime);
            this.Controls.Add(this.textBoxFromTime);
            this.Controls.Add(this.radioButtonWrite);
            this.Controls.Add(this.radioButtonRead);
            this.Controls.Add(this.textBoxTagNameW);
            this.Controls.Add(this.btnSymbols);
            this.Controls.Add(this.zgPlot);
            this.Controls.Add(this.textBoxTagSum);
            this.Controls.Add(this.textBoxTagName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonTrend);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.dgDataDisplay);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPlot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmPlot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDataDisplay)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        private void buttonTrend_Click(object sender, System.EventArgs e)
        {
            updatePlot();
        }

        private void btnSymbols_Click(object sender, System.EventArgs e)
        {
            // Flips between no symbols and default symbols and sets the button caption to the next
            // action.
            if (this.PlotSymbolType == ZedGraph.SymbolType.Default)
            {
                this.PlotSymbolType = ZedGraph.SymbolType.None;
                this.btnSymbols.Text = "Show Points";
            }
            else
            {
                this.PlotSymbolType = ZedGraph.SymbolType.Default;
                this.btnSymbols.Text = "Hide Points";
            }


            // Redraws from plotPpl without fetching data again; no AxisChange is needed because
            // the points are unchanged.
            if (this.zgPlot.GraphPane.CurveList.Count > 0)
                this.zgPlot.GraphPane.CurveList.Clear();

            this.zgPlot.GraphPane.AddCurve("", plotPpl, Color.Black, this.PlotSymbolType);
            this.zgPlot.Invalidate();
        }

		private void frmPlot_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Checking the save tag resets the range to run from the first of InputDate's month to
		/// InputDate, both at 07:00:00.
		/// </summary>
		private void radioButtonWrite_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButtonWrite.Checked)
			{
				this.dtpFromDate.Text = new DateTime(inputDate.Year, inputDate.Month, 1).ToShortDateString();
				this.dtpToDate.Text = inputDate.ToShortDateString();
				this.textBoxFromTime.Text= "07:00:00";
				this.textBoxToTime.Text= "07:00:00";
			}
		}

		/// <summary>
		/// Checking the read tag narrows the range to one day, from the day before InputDate to
		/// InputDate, both at 05:00:00.
		/// </summary>
		private void radioButtonRead_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButtonRead.Checked)
			{
				this.dtpFromDate.Text = inputDate.AddDays(-1.0).ToShortDateString();
				this.dtpToDate.Text = inputDate.ToShortDateString();
				this.textBoxFromTime.Text= "05:00:00";
				this.textBoxToTime.Text= "05:00:00";
			}
	
				
		}
	}

	public class WinUtil
	{
		public WinUtil()
		{
		}

		/// <summary>
		/// Returns the appSettings value for key from the application config file.
		/// </summary>
		public static string GetConfig(string key)
		{
			return System.Configuration.ConfigurationSettings.AppSettings[key];
		}

		public static bool IsNumeric(string value)
		{
			return Microsoft.VisualBasic.Information.IsNumeric(value);
		}

		/// <summary>
		/// Looks up an instance field, public or not, whose name matches ctrlName ignoring case;
		/// returns null when no such field exists or when it does not hold a Control.
		/// </summary>
		public static Control GetControl(Form form,string ctrlName)
		{
			object Value = null;
			System.Reflection.FieldInfo field;
		
			field = form.GetType().GetField(ctrlName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
			if (field != null)
			{
				Value = field.GetValue(form);
			}
			if (Value is Control)
			{
				return (Control)Value;
			}
			else
			{
				return null;
			}
			
		}
	}
}
