/*
 * Provides helpers for report expressions, a holder for one report tag's data, a layout-only form,
 * and the program entry point. Calculate evaluates an expression string as JScript and pulls out
 * the bracketed tag names and the arithmetic signs it contains. RptTagInfo stores a tag's name,
 * location, value, sheet, calculation and source text, plus a growing list of formatting strings.
 * App reads the command line to set a static batch flag, loads the window title from config when
 * not in batch mode, and runs frmMain until it closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MorningReport
{
    public class Calculate
    {
        /// <summary>
        /// One engine is created per Calculate instance and shared by every JScriptEval call on
        /// that instance.
        /// </summary>
        private Microsoft.JScript.Vsa.VsaEngine JScriptEngine = Microsoft.JScript.Vsa.VsaEngine.CreateEngine();

        /// <summary>
        /// Matches '[' followed by one or more non-']' characters and then ']'. For example,
        /// "[Oil]*[WC]/100" yields "[Oil]" and "[WC]", while empty brackets "[]" yield no match.
        /// </summary>
        private System.Text.RegularExpressions.Regex reTagNames = new System.Text.RegularExpressions.Regex(@"\[[^\]]+\]", System.Text.RegularExpressions.RegexOptions.Compiled);
        /// <summary>
        /// Each match is a single '*', '+', '/' or '-' character, so a minus sign that negates a
        /// number is counted as well.
        /// </summary>
        private System.Text.RegularExpressions.Regex reMathSigns = new System.Text.RegularExpressions.Regex(@"[*+\/\-]", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline
                                                                                                                        | System.Text.RegularExpressions.RegexOptions.Compiled
                                                                                                                        | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);

        public Calculate()
        {
        }

        /// <summary>
        /// Returns the evaluated result, such as a number for "2+3". If evaluation throws, the
        /// exception is swallowed and the original string is returned, so callers must check the
        /// type of the returned object.
        /// </summary>
        public object JScriptEval(string expression)
        {                       
            try
            {
                return Microsoft.JScript.Eval.JScriptEvaluate(expression, JScriptEngine);
            }
            catch
            {
                return expression;
            }
        }

        public string[] GetTagNames(string expression)
        {
            System.Text.RegularExpressions.MatchCollection matches = reTagNames.Matches(expression);

            // The array is sized from the match count, so an expression with no tags gives an
            // empty array rather than null.
            string[] results = new string[matches.Count];
            
            for (int i = 0; i < matches.Count; i++)
            {                
                // Substring(1) drops the '[' and TrimEnd drops the ']', so "[Oil]" becomes "Oil".
                // The pattern excludes ']' inside the brackets, so only the closing bracket is
                // trimmed.
                results[i] = matches[i].Value.Substring(1).TrimEnd(']');
            }
            return results;
        }
        public string[] GetMathSigns(string expression)
        {
            System.Text.RegularExpressions.MatchCollection matches = reMathSigns.Matches(expression);

            string[] results = new string[matches.Count];

            // Signs are kept in order of appearance and duplicates are kept, so "[A]+[B]+[C]"
            // gives "+", "+".
            for (int i = 0; i < matches.Count; i++)
            {
                results[i] = matches[i].Value;
            }
            return results;
        }
    }
  

    /// <summary>
    /// Holds one tag's data as plain strings. TagValue and the format list start empty, while the
    /// other strings start as null until they are set.
    /// </summary>
    public class RptTagInfo
    {
        public RptTagInfo()
        {
            tagValue = string.Empty;
            cellFormating = new ArrayList();
        }
        #region DATAMEMBER&FUNCTIONS
        public string TagName
        {
            set { tagName = value; }
            get { return tagName; }
        }

        public string RptLoc
        {
            set { rptLoc = value; }
            get { return rptLoc; }
        }

        public string TagValue
        {
            set { tagValue = value; }
            get { return tagValue; }
        }

        public string RptSheetName
        {
            set { rptSheetName = value; }
            get { return rptSheetName; }
        }

        public string TagCalc
        {
            set { tagCalc = value; }
            get { return tagCalc; }
        }

        public string TagSrc
        {
            get { return tagSrc; }
            set { tagSrc = value; }
        }

        /// <summary>
        /// This property is write-only, and each assignment appends to the list instead of
        /// replacing it, so setting it twice keeps both entries. The entries are read back through
        /// Format.
        /// </summary>
        public string Formating
        {
            set { cellFormating.Add(value); }
        }

        /// <summary>
        /// Returns the object's own list, not a copy, so changes a caller makes to it alter this
        /// tag.
        /// </summary>
        public ArrayList Format
        {
            get { return cellFormating; }
        }

        #endregion

        private string tagName, rptLoc, tagValue, rptSheetName, tagCalc, tagSrc;
        private ArrayList cellFormating;

    }
   
    
    /// <summary>
    /// Lays out column headers with Train 1 and Train 2 rows of text boxes, plus nine combo boxes
    /// that each offer "Train1" and "Train2". Nothing in this class reads or writes their values.
    /// </summary>
    public class Formtemp : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox Tbox_DB_Train_RecConcentration_T0702;
        private System.Windows.Forms.TextBox Tbox_DB_Train_RecConcentration_T0701;
        private System.Windows.Forms.TextBox Tbox_DB_Train_RecRate_T0702;
        private System.Windows.Forms.TextBox Tbox_DB_Train_RecRate_T0701;
        private System.Windows.Forms.Label label563;
        private System.Windows.Forms.Label label564;
        private System.Windows.Forms.TextBox Tbox_DB_TrainSUM_Oil_T0702;
        private System.Windows.Forms.TextBox Tbox_DB_TrainSUM_Oil_T0701;
        private System.Windows.Forms.Label label572;
        private System.Windows.Forms.TextBox Tbox_DB_Train_RecRateMPM_T0702;
        private System.Windows.Forms.TextBox Tbox_DB_Train_RecRateMPM_T0701;
        private System.Windows.Forms.Label label573;
        private System.Windows.Forms.Label label617;
        private System.Windows.Forms.Label label618;
        private System.Windows.Forms.TextBox Tbox_DB_TrainSUM_Water_T0702;
        private System.Windows.Forms.TextBox Tbox_DB_TrainSUM_Water_T0701;
        private System.Windows.Forms.Label label619;
        private System.Windows.Forms.TextBox Tbox_DB_Train_WC_T0702;
        private System.Windows.Forms.TextBox Tbox_DB_Train_WC_T0701;
        private System.Windows.Forms.Label label620;
        private System.Windows.Forms.Label label621;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1009;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1008;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1007;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1006;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1005;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1004;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1003;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1002;
        private System.Windows.Forms.ComboBox comboBox_DB_Trn_T1001;
        private System.Windows.Forms.Label label53;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Formtemp()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, but the base form is always
            // disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tbox_DB_Train_RecConcentration_T0702 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_Train_RecConcentration_T0701 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_Train_RecRate_T0702 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_Train_RecRate_T0701 = new System.Windows.Forms.TextBox();
            this.label563 = new System.Windows.Forms.Label();
            this.label564 = new System.Windows.Forms.Label();
            this.Tbox_DB_TrainSUM_Oil_T0702 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_TrainSUM_Oil_T0701 = new System.Windows.Forms.TextBox();
            this.label572 = new System.Windows.Forms.Label();
            this.Tbox_DB_Train_RecRateMPM_T0702 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_Train_RecRateMPM_T0701 = new System.Windows.Forms.TextBox();
            this.label573 = new System.Windows.Forms.Label();
            this.label617 = new System.Windows.Forms.Label();
            this.label618 = new System.Windows.Forms.Label();
            this.Tbox_DB_TrainSUM_Water_T0702 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_TrainSUM_Water_T0701 = new System.Windows.Forms.TextBox();
            this.label619 = new System.Windows.Forms.Label();
            this.Tbox_DB_Train_WC_T0702 = new System.Windows.Forms.TextBox();
            this.Tbox_DB_Train_WC_T0701 = new System.Windows.Forms.TextBox();
            this.label620 = new System.Windows.Forms.Label();
            this.label621 = new System.Windows.Forms.Label();
            this.comboBox_DB_Trn_T1009 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1008 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1007 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1006 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1005 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1004 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1003 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1002 = new System.Windows.Forms.ComboBox();
            this.comboBox_DB_Trn_T1001 = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Tbox_DB_Train_RecConcentration_T0702
            // 
            this.Tbox_DB_Train_RecConcentration_T0702.Location = new System.Drawing.Point(634, 391);
            this.Tbox_DB_Train_RecConcentration_T0702.Name = "Tbox_DB_Train_RecConcentration_T0702";
            this.Tbox_DB_Train_RecConcentration_T0702.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_RecConcentration_T0702.TabIndex = 1098;
            this.Tbox_DB_Train_RecConcentration_T0702.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_Train_RecConcentration_T0701
            // 
            this.Tbox_DB_Train_RecConcentration_T0701.Location = new System.Drawing.Point(634, 366);
            this.Tbox_DB_Train_RecConcentration_T0701.Name = "Tbox_DB_Train_RecConcentration_T0701";
            this.Tbox_DB_Train_RecConcentration_T0701.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_RecConcentration_T0701.TabIndex = 1097;
            this.Tbox_DB_Train_RecConcentration_T0701.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_Train_RecRate_T0702
            // 
            this.Tbox_DB_Train_RecRate_T0702.Location = new System.Drawing.Point(706, 391);
            this.Tbox_DB_Train_RecRate_T0702.Name = "Tbox_DB_Train_RecRate_T0702";
            this.Tbox_DB_Train_RecRate_T0702.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_RecRate_T0702.TabIndex = 1096;
            this.Tbox_DB_Train_RecRate_T0702.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_Train_RecRate_T0701
            // 
            this.Tbox_DB_Train_RecRate_T0701.Location = new System.Drawing.Point(706, 366);
            this.Tbox_DB_Train_RecRate_T0701.Name = "Tbox_DB_Train_RecRate_T0701";
            this.Tbox_DB_Train_RecRate_T0701.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_RecRate_T0701.TabIndex = 1095;
            this.Tbox_DB_Train_RecRate_T0701.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label563
            // 
            this.label563.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label563.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label563.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label563.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label563.Location = new System.Drawing.Point(779, 322);
            this.label563.Name = "label563";
            this.label563.Size = new System.Drawing.Size(70, 41);
            this.label563.TabIndex = 1094;
            this.label563.Text = "Rec Rate (MPM)";
            this.label563.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label564
            // 
            this.label564.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label564.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label564.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label564.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label564.Location = new System.Drawing.Point(706, 322);
            this.label564.Name = "label564";
            this.label564.Size = new System.Drawing.Size(70, 41);
            this.label564.TabIndex = 1093;
            this.label564.Text = "Rec Rate (gpd)";
            this.label564.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tbox_DB_TrainSUM_Oil_T0702
            // 
            this.Tbox_DB_TrainSUM_Oil_T0702.Location = new System.Drawing.Point(414, 391);
            this.Tbox_DB_TrainSUM_Oil_T0702.Name = "Tbox_DB_TrainSUM_Oil_T0702";
            this.Tbox_DB_TrainSUM_Oil_T0702.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_TrainSUM_Oil_T0702.TabIndex = 1092;
            this.Tbox_DB_TrainSUM_Oil_T0702.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_TrainSUM_Oil_T0701
            // 
            this.Tbox_DB_TrainSUM_Oil_T0701.Location = new System.Drawing.Point(414, 366);
            this.Tbox_DB_TrainSUM_Oil_T0701.Name = "Tbox_DB_TrainSUM_Oil_T0701";
            this.Tbox_DB_TrainSUM_Oil_T0701.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_TrainSUM_Oil_T0701.TabIndex = 1091;
            this.Tbox_DB_TrainSUM_Oil_T0701.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label572
            // 
            this.label572.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label572.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label572.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label572.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label572.Location = new System.Drawing.Point(414, 322);
            this.label572.Name = "label572";
            this.label572.Size = new System.Drawing.Size(70, 41);
            this.label572.TabIndex = 1090;
            this.label572.Text = "Oil (bopd)";
            this.label572.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tbox_DB_Train_RecRateMPM_T0702
            // 
            this.Tbox_DB_Train_RecRateMPM_T0702.Location = new System.Drawing.Point(779, 391);
            this.Tbox_DB_Train_RecRateMPM_T0702.Name = "Tbox_DB_Train_RecRateMPM_T0702";
            this.Tbox_DB_Train_RecRateMPM_T0702.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_RecRateMPM_T0702.TabIndex = 1089;
            this.Tbox_DB_Train_RecRateMPM_T0702.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_Train_RecRateMPM_T0701
            // 
            this.Tbox_DB_Train_RecRateMPM_T0701.Location = new System.Drawing.Point(779, 366);
            this.Tbox_DB_Train_RecRateMPM_T0701.Name = "Tbox_DB_Train_RecRateMPM_T0701";
            this.Tbox_DB_Train_RecRateMPM_T0701.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_RecRateMPM_T0701.TabIndex = 1088;
            this.Tbox_DB_Train_RecRateMPM_T0701.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label573
            // 
            this.label573.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label573.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label573.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label573.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label573.Location = new System.Drawing.Point(633, 322);
            this.label573.Name = "label573";
            this.label573.Size = new System.Drawing.Size(70, 41);
            this.label573.TabIndex = 1087;
            this.label573.Text = "Rec Conc (ppm)";
            this.label573.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label617
            // 
            this.label617.Location = new System.Drawing.Point(341, 391);
            this.label617.Name = "label617";
            this.label617.Size = new System.Drawing.Size(69, 23);
            this.label617.TabIndex = 1086;
            this.label617.Text = "Train 2";
            this.label617.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label618
            // 
            this.label618.Location = new System.Drawing.Point(341, 366);
            this.label618.Name = "label618";
            this.label618.Size = new System.Drawing.Size(69, 23);
            this.label618.TabIndex = 1085;
            this.label618.Text = "Train 1";
            this.label618.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tbox_DB_TrainSUM_Water_T0702
            // 
            this.Tbox_DB_TrainSUM_Water_T0702.Location = new System.Drawing.Point(487, 391);
            this.Tbox_DB_TrainSUM_Water_T0702.Name = "Tbox_DB_TrainSUM_Water_T0702";
            this.Tbox_DB_TrainSUM_Water_T0702.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_TrainSUM_Water_T0702.TabIndex = 1084;
            this.Tbox_DB_TrainSUM_Water_T0702.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_TrainSUM_Water_T0701
            // 
            this.Tbox_DB_TrainSUM_Water_T0701.Location = new System.Drawing.Point(487, 366);
            this.Tbox_DB_TrainSUM_Water_T0701.Name = "Tbox_DB_TrainSUM_Water_T0701";
            this.Tbox_DB_TrainSUM_Water_T0701.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_TrainSUM_Water_T0701.TabIndex = 1083;
            this.Tbox_DB_TrainSUM_Water_T0701.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label619
            // 
            this.label619.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label619.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label619.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label619.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label619.Location = new System.Drawing.Point(487, 322);
            this.label619.Name = "label619";
            this.label619.Size = new System.Drawing.Size(70, 41);
            this.label619.TabIndex = 1082;
            this.label619.Text = "Water (bwpd)";
            this.label619.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tbox_DB_Train_WC_T0702
            // 
            this.Tbox_DB_Train_WC_T0702.Location = new System.Drawing.Point(560, 391);
            this.Tbox_DB_Train_WC_T0702.Name = "Tbox_DB_Train_WC_T0702";
            this.Tbox_DB_Train_WC_T0702.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_WC_T0702.TabIndex = 1081;
            this.Tbox_DB_Train_WC_T0702.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbox_DB_Train_WC_T0701
            // 
            this.Tbox_DB_Train_WC_T0701.Location = new System.Drawing.Point(560, 366);
            this.Tbox_DB_Train_WC_T0701.Name = "Tbox_DB_Train_WC_T0701";
            this.Tbox_DB_Train_WC_T0701.Size = new System.Drawing.Size(70, 20);
            this.Tbox_DB_Train_WC_T0701.TabIndex = 1080;
            this.Tbox_DB_Train_WC_T0701.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label620
            // 
            this.label620.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label620.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label620.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label620.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label620.Location = new System.Drawing.Point(560, 322);
            this.label620.Name = "label620";
            this.label620.Size = new System.Drawing.Size(70, 41);
            this.label620.TabIndex = 1079;
            this.label620.Text = "WC (%)";
            this.label620.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label621
            // 
            this.label621.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label621.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label621.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label621.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label621.Location = new System.Drawing.Point(341, 322);
            this.label621.Name = "label621";
            this.label621.Size = new System.Drawing.Size(69, 41);
            this.label621.TabIndex = 1078;
            this.label621.Text = "Train";
            this.label621.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_DB_Trn_T1009
            // 
            this.comboBox_DB_Trn_T1009.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1009.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1009.Location = new System.Drawing.Point(120, 241);
            this.comboBox_DB_Trn_T1009.Name = "comboBox_DB_Trn_T1009";
            this.comboBox_DB_Trn_T1009.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1009.TabIndex = 1108;
            // 
            // comboBox_DB_Trn_T1008
            // 
            this.comboBox_DB_Trn_T1008.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1008.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1008.Location = new System.Drawing.Point(120, 217);
            this.comboBox_DB_Trn_T1008.Name = "comboBox_DB_Trn_T1008";
            this.comboBox_DB_Trn_T1008.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1008.TabIndex = 1107;
            // 
            // comboBox_DB_Trn_T1007
            // 
            this.comboBox_DB_Trn_T1007.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1007.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1007.Location = new System.Drawing.Point(120, 193);
            this.comboBox_DB_Trn_T1007.Name = "comboBox_DB_Trn_T1007";
            this.comboBox_DB_Trn_T1007.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1007.TabIndex = 1106;
            // 
            // comboBox_DB_Trn_T1006
            // 
            this.comboBox_DB_Trn_T1006.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1006.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1006.Location = new System.Drawing.Point(120, 171);
            this.comboBox_DB_Trn_T1006.Name = "comboBox_DB_Trn_T1006";
            this.comboBox_DB_Trn_T1006.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1006.TabIndex = 1105;
            // 
            // comboBox_DB_Trn_T1005
            // 
            this.comboBox_DB_Trn_T1005.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1005.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1005.Location = new System.Drawing.Point(120, 149);
            this.comboBox_DB_Trn_T1005.Name = "comboBox_DB_Trn_T1005";
            this.comboBox_DB_Trn_T1005.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1005.TabIndex = 1104;
            // 
            // comboBox_DB_Trn_T1004
            // 
            this.comboBox_DB_Trn_T1004.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1004.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1004.Location = new System.Drawing.Point(120, 127);
            this.comboBox_DB_Trn_T1004.Name = "comboBox_DB_Trn_T1004";
            this.comboBox_DB_Trn_T1004.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1004.TabIndex = 1103;
            // 
            // comboBox_DB_Trn_T1003
            // 
            this.comboBox_DB_Trn_T1003.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1003.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1003.Location = new System.Drawing.Point(120, 262);
            this.comboBox_DB_Trn_T1003.Name = "comboBox_DB_Trn_T1003";
            this.comboBox_DB_Trn_T1003.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1003.TabIndex = 1102;
            // 
            // comboBox_DB_Trn_T1002
            // 
            this.comboBox_DB_Trn_T1002.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1002.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1002.Location = new System.Drawing.Point(120, 102);
            this.comboBox_DB_Trn_T1002.Name = "comboBox_DB_Trn_T1002";
            this.comboBox_DB_Trn_T1002.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1002.TabIndex = 1101;
            // 
            // comboBox_DB_Trn_T1001
            // 
            this.comboBox_DB_Trn_T1001.FormattingEnabled = true;
            this.comboBox_DB_Trn_T1001.Items.AddRange(new object[] {
            "Train1",
            "Train2"});
            this.comboBox_DB_Trn_T1001.Location = new System.Drawing.Point(120, 81);
            this.comboBox_DB_Trn_T1001.Name = "comboBox_DB_Trn_T1001";
            this.comboBox_DB_Trn_T1001.Size = new System.Drawing.Size(63, 21);
            this.comboBox_DB_Trn_T1001.TabIndex = 1100;
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label53.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label53.Location = new System.Drawing.Point(120, 56);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(63, 24);
            this.label53.TabIndex = 1099;
            this.label53.Text = "Train";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Formtemp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 737);
            this.Controls.Add(this.comboBox_DB_Trn_T1009);
            this.Controls.Add(this.comboBox_DB_Trn_T1008);
            this.Controls.Add(this.comboBox_DB_Trn_T1007);
            this.Controls.Add(this.comboBox_DB_Trn_T1006);
            this.Controls.Add(this.comboBox_DB_Trn_T1005);
            this.Controls.Add(this.comboBox_DB_Trn_T1004);
            this.Controls.Add(this.comboBox_DB_Trn_T1003);
            this.Controls.Add(this.comboBox_DB_Trn_T1002);
            this.Controls.Add(this.comboBox_DB_Trn_T1001);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.Tbox_DB_Train_RecConcentration_T0702);
            this.Controls.Add(this.Tbox_DB_Train_RecConcentration_T0701);
            this.Controls.Add(this.Tbox_DB_Train_RecRate_T0702);
            this.Controls.Add(this.Tbox_DB_Train_RecRate_T0701);
            this.Controls.Add(this.label563);
            this.Controls.Add(this.label564);
            this.Controls.Add(this.Tbox_DB_TrainSUM_Oil_T0702);
            this.Controls.Add(this.Tbox_DB_TrainSUM_Oil_T0701);
            this.Controls.Add(this.label572);
            this.Controls.Add(this.Tbox_DB_Train_RecRateMPM_T0702);
            this.Controls.Add(this.Tbox_DB_Train_RecRateMPM_T0701);
            this.Controls.Add(this.label573);
            this.Controls.Add(this.label617);
            this.Controls.Add(this.label618);
            this.Controls.Add(this.Tbox_DB_TrainSUM_Water_T0702);
            this.Controls.Add(this.Tbox_DB_TrainSUM_Water_T0701);
            this.Controls.Add(this.label619);
            this.Controls.Add(this.Tbox_DB_Train_WC_T0702);
            this.Controls.Add(this.Tbox_DB_Train_WC_T0701);
            this.Controls.Add(this.label620);
            this.Controls.Add(this.label621);
            this.Name = "Formtemp";
            this.Text = "FormTemp";
            this.Load += new System.EventHandler(this.Formtemp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void Tbox_DB_ISISGas_T1002_TextChanged(object sender, EventArgs e)
        {

        }

        private void Tbox_DB_SepGas_T1002_TextChanged(object sender, EventArgs e)
        {

        }

        private void Formtemp_Load(object sender, EventArgs e)
        {

        }
    }
 
    /// <summary>
    /// All of App's state is static, so it is shared across the whole process.
    /// </summary>
    public class App
    {        
        
        public App()
        {
        }

        private static bool isBatch;
        public static bool IsBatch
        {
            get { return isBatch; }
            set { isBatch = value; }
        }
        private static string title;
        public static string Title 
        { 
            get { return title; } 
            set { title = value; } 
        }
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Only the first argument is checked, and the check ignores case, so "B" or "b"
                // selects batch mode while "batch" does not.
                if (args != null && args.Length > 0)
                    IsBatch = args[0].ToLower() == "b"; //b as in batch mode
                else
                    IsBatch = false;
                // In batch mode the config is not read, and Title stays null.
                if (!isBatch) Title = WinUtil.GetConfig("AppTitle");                
                // Run blocks until frmMain closes. Exceptions thrown while building frmMain, or by
                // the config read above, reach the catch below.
                System.Windows.Forms.Application.Run(new frmMain());
            }
            catch (Exception ex)
            {
                // Shows the message, outside batch mode where no one is there to click it, and
                // then logs it.
                if (!isBatch) MessageBox.Show("error " + ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                nksLib.Logging.LogError(ex);
            }
        }      

    }
    
}
