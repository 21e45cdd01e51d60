/*
 * Lets a user compose text by clicking. Letters picked from a per-language letter list build a
 * prefix, and once the prefix is long enough it queries the MWrite table of a Jet database. The
 * matching words appear in a result list, and clicking one appends it to the output box,
 * translated through a lookup query when the output language differs from the input one. The
 * handlers share state through fields: the pending prefix (mstrSelect), the clicked item
 * (mstrFIText, mintFIIndex), the language pair with its translation query head, and the last word
 * written. frmMouseWrite_Load must run first: it sets the row limit, lays out the controls, fills
 * every list and then checks the language buttons. Every query builds a fresh AdoActions with the
 * same connection string, sets its type, row limit and SQL, calls SelectDataView and reads
 * DataView.
 */
namespace AdoAction
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Data.OleDb ;
	using System.Data.OracleClient;
	using System.IO ;
	using System.Windows.Forms;


	/// <summary>
	/// Main window of the tool. It holds one letter list (lvAZ*) and one word list (lvSelect*) per
	/// language, a combined result list (lvSelect) for prefix searches and phrases, and the output
	/// box. All data comes from MWrite.mdb.
	/// </summary>
	public class frmMouseWrite : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sorting is Ascending, so each Sort call orders the results by text whatever order the
		/// query returned them in.
		/// </summary>
		private System.Windows.Forms.ListView lvSelect;
		/// <summary>
		/// Owns container-based components such as toolTip1, which is built with this container and
		/// is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button btnClearSelect;
		private System.Windows.Forms.RichTextBox rtbOutput;
		private System.Windows.Forms.Button btnClipBoard;
		private System.Windows.Forms.ListView lvSelectFR;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ListView lvSelectDE;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ListView lvSelectIT;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ListView lvSelectPO;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ListView lvSelectES;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.ColumnHeader columnHeader22;
		private System.Windows.Forms.ColumnHeader columnHeader23;
		private System.Windows.Forms.ColumnHeader columnHeader24;
		private System.Windows.Forms.ListView lvSelectEN;
		private System.Windows.Forms.ColumnHeader columnHeader25;
		private System.Windows.Forms.ColumnHeader columnHeader26;
		private System.Windows.Forms.ColumnHeader columnHeader27;
		private System.Windows.Forms.ColumnHeader columnHeader28;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdbEn;
		private System.Windows.Forms.RadioButton rdbFR;
		private System.Windows.Forms.RadioButton rdbDE;
		private System.Windows.Forms.RadioButton rdbES;
		private System.Windows.Forms.RadioButton rdbIT;
		private System.Windows.Forms.RadioButton rdbPO;
		private System.Windows.Forms.ListView lvAZEN;
		private System.Windows.Forms.ListView lvAZFR;
		private System.Windows.Forms.ListView lvAZDE;
		private System.Windows.Forms.ListView lvAZPO;
		private System.Windows.Forms.ListView lvAZES;
		private System.Windows.Forms.ListView lvAZIT;
		/// <summary>
		/// When checked, lvAZ_Selected appends the clicked letter-list item straight to the output
		/// and runs no word search.
		/// </summary>
		private System.Windows.Forms.CheckBox chkDirect;
		private System.Windows.Forms.Button btnBackSpace;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Hidden in the designer and has no CheckedChanged handler; rdbFR2 carries the French
		/// output choice instead.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.RadioButton rdbPO2;
		private System.Windows.Forms.RadioButton rdbIT2;
		private System.Windows.Forms.RadioButton rdbES2;
		private System.Windows.Forms.RadioButton rdbDE2;
		private System.Windows.Forms.RadioButton rdbEN2;
		private System.Windows.Forms.RadioButton rdbFR2;
		private System.Windows.Forms.Button btnBackWord;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Checking it loads phrases into lvSelect. Unchecking it, and every rdbChecked call,
		/// returns to the per-language lists.
		/// </summary>
		private System.Windows.Forms.CheckBox chkPhrase;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button btnProcessTextFiles;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Text source for the row limit. GetMaxRows parses it, and leaving the box reloads the
		/// word lists.
		/// </summary>
		private System.Windows.Forms.TextBox txtMaxRows;
		/// <summary>
		/// Prefix length at which lvAZ_Selected starts a word search. Its Value is read on each
		/// click, so a change takes effect on the next letter.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudWordSearchLetters;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.LinkLabel lblDALLANO;
		/// <summary>
		/// Disabled in the designer, so it only displays the prefix and cannot be typed into.
		/// </summary>
		private System.Windows.Forms.TextBox txtSelect;
		/// <summary>
		/// Hidden. It is read only by SetFontSizes.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudFontSize;

		/// <summary>
		/// Starts at 12, the same as nudFontSize's designer value; SetFontSizes overwrites it.
		/// </summary>
		private int mintFontSize = 12 ;
		/// <summary>
		/// Query helper. Each query replaces it with a fresh instance, so settings from one query
		/// never carry over to the next.
		/// </summary>
		AdoActions maa = new AdoActions() ;
		/// <summary>
		/// Last word written out, used to skip an immediate repeat.
		/// </summary>
		private string mstrLastFocusedItem = "" ;
		/// <summary>
		/// SQL head for translating a word from the input to the output language. It ends with an
		/// open quote and is empty when both languages are the same.
		/// </summary>
		private string mstrXlateString = "";
		/// <summary>
		/// Row limit for queries. GetMaxRows refreshes it from txtMaxRows before each query.
		/// </summary>
		private int mintMaxRows = 270 ;
		/// <summary>
		/// Result view of the latest query. Each query overwrites it, and it is read straight
		/// afterwards, so it carries nothing from one handler to another.
		/// </summary>
		private System.Data.DataView mdv = new DataView() ;
		/// <summary>
		/// Letters picked so far for the prefix search. Cleared when a word is picked or the
		/// language changes.
		/// </summary>
		private string mstrSelect = "" ;
		/// <summary>
		/// Input language code, one of EN, FR, DE, IT, ES, PO.
		/// </summary>
		private string mstrLetterCode = "EN" ;
		/// <summary>
		/// Output language code; translation happens only when it differs from mstrLetterCode.
		/// </summary>
		private string mstrLetterCode2 = "EN" ;
		/// <summary>
		/// Text of the clicked item, handed from the list handlers to lvAZ_Selected and
		/// lvSelectX_SIChanged.
		/// </summary>
		private string mstrFIText = "" ;
		/// <summary>
		/// List position of the clicked letter item; see the index 33 rule in lvAZ_Selected.
		/// </summary>
		private int mintFIIndex = 0 ;
		
		/// <summary>
		/// Builds the controls only. Layout, list contents and language state are set later in
		/// frmMouseWrite_Load.
		/// </summary>
		public frmMouseWrite()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, not when called from a
			// finalizer, following the standard dispose pattern.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form releases its window handle and child controls whichever way it is
			// called.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvAZEN = new System.Windows.Forms.ListView();
			this.lvSelect = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.btnClearSelect = new System.Windows.Forms.Button();
			this.rtbOutput = new System.Windows.Forms.RichTextBox();
			this.btnClipBoard = new System.Windows.Forms.Button();
			this.lvSelectFR = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.lvSelectDE = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.lvSelectIT = new System.Windows.Forms.ListView();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.lvSelectPO = new System.Windows.Forms.ListView();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.lvSelectES = new System.Windows.Forms.ListView();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
			this.lvSelectEN = new System.Windows.Forms.ListView();
			this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdbPO = new System.Windows.Forms.RadioButton();
			this.rdbIT = new System.Windows.Forms.RadioButton();
			this.rdbES = new System.Windows.Forms.RadioButton();
			this.rdbDE = new System.Windows.Forms.RadioButton();
			this.rdbFR = new System.Windows.Forms.RadioButton();
			this.rdbEn = new System.Windows.Forms.RadioButton();
			this.lvAZFR = new System.Windows.Forms.ListView();
			this.lvAZDE = new System.Windows.Forms.ListView();
			this.lvAZPO = new System.Windows.Forms.ListView();
			this.lvAZES = new System.Windows.Forms.ListView();
			this.lvAZIT = new System.Windows.Forms.ListView();
			this.chkDirect = new System.Windows.Forms.CheckBox();
			this.btnBackSpace = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdbPO2 = new System.Windows.Forms.RadioButton();
			this.rdbIT2 = new System.Windows.Forms.RadioButton();
			this.rdbES2 = new System.Windows.Forms.RadioButton();
			this.rdbDE2 = new System.Windows.Forms.RadioButton();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.rdbEN2 = new System.Windows.Forms.RadioButton();
			this.rdbFR2 = new System.Windows.Forms.RadioButton();
			this.btnBackWord = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.chkPhrase = new System.Windows.Forms.CheckBox();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.btnProcessTextFiles = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtMaxRows = new System.Windows.Forms.TextBox();
			this.nudWordSearchLetters = new System.Windows.Forms.NumericUpDown();
			this.btnHelp = new System.Windows.Forms.Button();
			this.lblDALLANO = new System.Windows.Forms.LinkLabel();
			this.txtSelect = new System.Windows.Forms.TextBox();
			this.nudFontSize = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudWordSearchLetters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
			this.SuspendLayout();
			// 
			// lvAZEN
			// 
			this.lvAZEN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lvAZEN.GridLines = true;
			this.lvAZEN.Location = new System.Drawing.Point(18, 6);
			this.lvAZEN.MultiSelect = false;
			this.lvAZEN.Name = "lvAZEN";
			this.lvAZEN.Size = new System.Drawing.Size(306, 492);
			this.lvAZEN.TabIndex = 0;
			this.lvAZEN.View = System.Windows.Forms.View.List;
			this.lvAZEN.SelectedIndexChanged += new System.EventHandler(this.lvAZEN_SelectedIndexChanged);
			// 
			// lvSelect
			// 
			this.lvSelect.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4});
			this.lvSelect.Location = new System.Drawing.Point(336, 30);
			this.lvSelect.Name = "lvSelect";
			this.lvSelect.Size = new System.Drawing.Size(630, 558);
			this.lvSelect.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelect.TabIndex = 1;
			this.lvSelect.View = System.Windows.Forms.View.List;
			this.lvSelect.SelectedIndexChanged += new System.EventHandler(this.lvSelect_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 100;
			// 
			// btnClearSelect
			// 
			this.btnClearSelect.Location = new System.Drawing.Point(558, 6);
			this.btnClearSelect.Name = "btnClearSelect";
			this.btnClearSelect.Size = new System.Drawing.Size(42, 24);
			this.btnClearSelect.TabIndex = 2;
			this.btnClearSelect.Text = "Clear";
			this.btnClearSelect.Click += new System.EventHandler(this.btnClearSelect_Click);
			// 
			// rtbOutput
			// 
			this.rtbOutput.Location = new System.Drawing.Point(12, 624);
			this.rtbOutput.Name = "rtbOutput";
			this.rtbOutput.Size = new System.Drawing.Size(714, 48);
			this.rtbOutput.TabIndex = 3;
			this.rtbOutput.Text = "";
			// 
			// btnClipBoard
			// 
			this.btnClipBoard.Location = new System.Drawing.Point(600, 6);
			this.btnClipBoard.Name = "btnClipBoard";
			this.btnClipBoard.Size = new System.Drawing.Size(108, 24);
			this.btnClipBoard.TabIndex = 4;
			this.btnClipBoard.Text = "Copy to ClipBoard";
			this.btnClipBoard.Click += new System.EventHandler(this.btnClipBoard_Click);
			// 
			// lvSelectFR
			// 
			this.lvSelectFR.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader5,
																						  this.columnHeader6,
																						  this.columnHeader7,
																						  this.columnHeader8});
			this.lvSelectFR.Location = new System.Drawing.Point(199, 61);
			this.lvSelectFR.Name = "lvSelectFR";
			this.lvSelectFR.Size = new System.Drawing.Size(630, 558);
			this.lvSelectFR.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelectFR.TabIndex = 5;
			this.lvSelectFR.View = System.Windows.Forms.View.List;
			this.lvSelectFR.SelectedIndexChanged += new System.EventHandler(this.lvSelectFR_SelectedIndexChanged);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Width = 100;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Width = 100;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Width = 100;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Width = 100;
			// 
			// lvSelectDE
			// 
			this.lvSelectDE.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader9,
																						  this.columnHeader10,
																						  this.columnHeader11,
																						  this.columnHeader12});
			this.lvSelectDE.Location = new System.Drawing.Point(205, 67);
			this.lvSelectDE.Name = "lvSelectDE";
			this.lvSelectDE.Size = new System.Drawing.Size(630, 558);
			this.lvSelectDE.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelectDE.TabIndex = 6;
			this.lvSelectDE.View = System.Windows.Forms.View.List;
			this.lvSelectDE.SelectedIndexChanged += new System.EventHandler(this.lvSelectDE_SelectedIndexChanged);
			// 
			// columnHeader9
			// 
			this.columnHeader9.Width = 100;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Width = 100;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Width = 100;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Width = 100;
			// 
			// lvSelectIT
			// 
			this.lvSelectIT.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader13,
																						  this.columnHeader14,
																						  this.columnHeader15,
																						  this.columnHeader16});
			this.lvSelectIT.Location = new System.Drawing.Point(211, 73);
			this.lvSelectIT.Name = "lvSelectIT";
			this.lvSelectIT.Size = new System.Drawing.Size(630, 558);
			this.lvSelectIT.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelectIT.TabIndex = 7;
			this.lvSelectIT.View = System.Windows.Forms.View.List;
			this.lvSelectIT.SelectedIndexChanged += new System.EventHandler(this.lvSelectIT_SelectedIndexChanged);
			// 
			// columnHeader13
			// 
			this.columnHeader13.Width = 100;
			// 
			// columnHeader14
			// 
			this.columnHeader14.Width = 100;
			// 
			// columnHeader15
			// 
			this.columnHeader15.Width = 100;
			// 
			// columnHeader16
			// 
			this.columnHeader16.Width = 100;
			// 
			// lvSelectPO
			// 
			this.lvSelectPO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader17,
																						  this.columnHeader18,
																						  this.columnHeader19,
																						  this.columnHeader20});
			this.lvSelectPO.Location = new System.Drawing.Point(217, 79);
			this.lvSelectPO.Name = "lvSelectPO";
			this.lvSelectPO.Size = new System.Drawing.Size(630, 558);
			this.lvSelectPO.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelectPO.TabIndex = 8;
			this.lvSelectPO.View = System.Windows.Forms.View.List;
			this.lvSelectPO.SelectedIndexChanged += new System.EventHandler(this.lvSelectPO_SelectedIndexChanged);
			// 
			// columnHeader17
			// 
			this.columnHeader17.Width = 100;
			// 
			// columnHeader18
			// 
			this.columnHeader18.Width = 100;
			// 
			// columnHeader19
			// 
			this.columnHeader19.Width = 100;
			// 
			// columnHeader20
			// 
			this.columnHeader20.Width = 100;
			// 
			// lvSelectES
			// 
			this.lvSelectES.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader21,
																						  this.columnHeader22,
																						  this.columnHeader23,
																						  this.columnHeader24});
			this.lvSelectES.Location = new System.Drawing.Point(223, 85);
			this.lvSelectES.Name = "lvSelectES";
			this.lvSelectES.Size = new System.Drawing.Size(630, 558);
			this.lvSelectES.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelectES.TabIndex = 9;
			this.lvSelectES.View = System.Windows.Forms.View.List;
			this.lvSelectES.SelectedIndexChanged += new System.EventHandler(this.lvSelectES_SelectedIndexChanged);
			// 
			// columnHeader21
			// 
			this.columnHeader21.Width = 100;
			// 
			// columnHeader22
			// 
			this.columnHeader22.Width = 100;
			// 
			// columnHeader23
			// 
			this.columnHeader23.Width = 100;
			// 
			// columnHeader24
			// 
			this.columnHeader24.Width = 100;
			// 
			// lvSelectEN
			// 
			this.lvSelectEN.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader25,
																						  this.columnHeader26,
																						  this.columnHeader27,
																						  this.columnHeader28});
			this.lvSelectEN.Location = new System.Drawing.Point(229, 91);
			this.lvSelectEN.Name = "lvSelectEN";
			this.lvSelectEN.Size = new System.Drawing.Size(630, 558);
			this.lvSelectEN.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSelectEN.TabIndex = 10;
			this.lvSelectEN.View = System.Windows.Forms.View.List;
			this.lvSelectEN.SelectedIndexChanged += new System.EventHandler(this.lvSelectEN_SelectedIndexChanged);
			// 
			// columnHeader25
			// 
			this.columnHeader25.Width = 100;
			// 
			// columnHeader26
			// 
			this.columnHeader26.Width = 100;
			// 
			// columnHeader27
			// 
			this.columnHeader27.Width = 100;
			// 
			// columnHeader28
			// 
			this.columnHeader28.Width = 100;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdbPO);
			this.groupBox1.Controls.Add(this.rdbIT);
			this.groupBox1.Controls.Add(this.rdbES);
			this.groupBox1.Controls.Add(this.rdbDE);
			this.groupBox1.Controls.Add(this.rdbFR);
			this.groupBox1.Controls.Add(this.rdbEn);
			this.groupBox1.Location = new System.Drawing.Point(710, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(318, 30);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			// 
			// rdbPO
			// 
			this.rdbPO.Location = new System.Drawing.Point(264, 6);
			this.rdbPO.Name = "rdbPO";
			this.rdbPO.Size = new System.Drawing.Size(48, 24);
			this.rdbPO.TabIndex = 5;
			this.rdbPO.Text = "PO";
			this.rdbPO.CheckedChanged += new System.EventHandler(this.rdbPO_CheckedChanged);
			// 
			// rdbIT
			// 
			this.rdbIT.Location = new System.Drawing.Point(216, 6);
			this.rdbIT.Name = "rdbIT";
			this.rdbIT.Size = new System.Drawing.Size(48, 24);
			this.rdbIT.TabIndex = 4;
			this.rdbIT.Text = "IT";
			this.rdbIT.CheckedChanged += new System.EventHandler(this.rdbIT_CheckedChanged);
			// 
			// rdbES
			// 
			this.rdbES.Location = new System.Drawing.Point(114, 6);
			this.rdbES.Name = "rdbES";
			this.rdbES.Size = new System.Drawing.Size(48, 24);
			this.rdbES.TabIndex = 3;
			this.rdbES.Text = "ES";
			this.rdbES.CheckedChanged += new System.EventHandler(this.rdbES_CheckedChanged);
			// 
			// rdbDE
			// 
			this.rdbDE.Location = new System.Drawing.Point(60, 6);
			this.rdbDE.Name = "rdbDE";
			this.rdbDE.Size = new System.Drawing.Size(48, 24);
			this.rdbDE.TabIndex = 2;
			this.rdbDE.Text = "DE";
			this.rdbDE.CheckedChanged += new System.EventHandler(this.rdbDE_CheckedChanged);
			// 
			// rdbFR
			// 
			this.rdbFR.Location = new System.Drawing.Point(162, 6);
			this.rdbFR.Name = "rdbFR";
			this.rdbFR.Size = new System.Drawing.Size(48, 24);
			this.rdbFR.TabIndex = 1;
			this.rdbFR.Text = "FR";
			this.rdbFR.CheckedChanged += new System.EventHandler(this.rdbFR_CheckedChanged);
			// 
			// rdbEn
			// 
			this.rdbEn.Location = new System.Drawing.Point(6, 6);
			this.rdbEn.Name = "rdbEn";
			this.rdbEn.Size = new System.Drawing.Size(48, 24);
			this.rdbEn.TabIndex = 0;
			this.rdbEn.Text = "EN";
			this.rdbEn.CheckedChanged += new System.EventHandler(this.rdbEn_CheckedChanged);
			// 
			// lvAZFR
			// 
			this.lvAZFR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lvAZFR.GridLines = true;
			this.lvAZFR.Location = new System.Drawing.Point(361, 94);
			this.lvAZFR.MultiSelect = false;
			this.lvAZFR.Name = "lvAZFR";
			this.lvAZFR.Size = new System.Drawing.Size(306, 492);
			this.lvAZFR.TabIndex = 12;
			this.lvAZFR.View = System.Windows.Forms.View.List;
			this.lvAZFR.SelectedIndexChanged += new System.EventHandler(this.lvAZFR_SelectedIndexChanged);
			// 
			// lvAZDE
			// 
			this.lvAZDE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lvAZDE.GridLines = true;
			this.lvAZDE.Location = new System.Drawing.Point(432, 120);
			this.lvAZDE.MultiSelect = false;
			this.lvAZDE.Name = "lvAZDE";
			this.lvAZDE.Size = new System.Drawing.Size(306, 492);
			this.lvAZDE.TabIndex = 13;
			this.lvAZDE.View = System.Windows.Forms.View.List;
			this.lvAZDE.SelectedIndexChanged += new System.EventHandler(this.lvAZDE_SelectedIndexChanged);
			// 
			// lvAZPO
			// 
			this.lvAZPO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lvAZPO.GridLines = true;
			this.lvAZPO.Location = new System.Drawing.Point(444, 126);
			this.lvAZPO.MultiSelect = false;
			this.lvAZPO.Name = "lvAZPO";
			this.lvAZPO.Size = new System.Drawing.Size(306, 492);
			this.lvAZPO.TabIndex = 14;
			this.lvAZPO.View = System.Windows.Forms.View.List;
			this.lvAZPO.SelectedIndexChanged += new System.EventHandler(this.lvAZPO_SelectedIndexChanged);
			// 
			// lvAZES
			// 
			this.lvAZES.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lvAZES.GridLines = true;
			this.lvAZES.Location = new System.Drawing.Point(408, 120);
			this.lvAZES.MultiSelect = false;
			this.lvAZES.Name = "lvAZES";
			this.lvAZES.Size = new System.Drawing.Size(306, 492);
			this.lvAZES.TabIndex = 15;
			this.lvAZES.View = System.Windows.Forms.View.List;
			this.lvAZES.SelectedIndexChanged += new System.EventHandler(this.lvAZES_SelectedIndexChanged);
			// 
			// lvAZIT
			// 
			this.lvAZIT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lvAZIT.GridLines = true;
			this.lvAZIT.Location = new System.Drawing.Point(432, 162);
			this.lvAZIT.MultiSelect = false;
			this.lvAZIT.Name = "lvAZIT";
			this.lvAZIT.Size = new System.Drawing.Size(306, 492);
			this.lvAZIT.TabIndex = 16;
			this.lvAZIT.View = System.Windows.Forms.View.List;
			this.lvAZIT.SelectedIndexChanged += new System.EventHandler(this.lvAZIT_SelectedIndexChanged);
			// 
			// chkDirect
			// 
			this.chkDirect.Location = new System.Drawing.Point(336, 6);
			this.chkDirect.Name = "chkDirect";
			this.chkDirect.Size = new System.Drawing.Size(90, 18);
			this.chkDirect.TabIndex = 17;
			this.chkDirect.Text = "Direct Entry";
			// 
			// btnBackSpace
			// 
			this.btnBackSpace.Location = new System.Drawing.Point(486, 6);
			this.btnBackSpace.Name = "btnBackSpace";
			this.btnBackSpace.Size = new System.Drawing.Size(72, 24);
			this.btnBackSpace.TabIndex = 18;
			this.btnBackSpace.Text = "BackSpace";
			this.btnBackSpace.Click += new System.EventHandler(this.btnBackSpace_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rdbFR2);
			this.groupBox2.Controls.Add(this.rdbPO2);
			this.groupBox2.Controls.Add(this.rdbIT2);
			this.groupBox2.Controls.Add(this.rdbES2);
			this.groupBox2.Controls.Add(this.rdbDE2);
			this.groupBox2.Controls.Add(this.rdbEN2);
			this.groupBox2.Location = new System.Drawing.Point(6, 648);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(318, 30);
			this.groupBox2.TabIndex = 19;
			this.groupBox2.TabStop = false;
			// 
			// rdbPO2
			// 
			this.rdbPO2.Location = new System.Drawing.Point(264, 6);
			this.rdbPO2.Name = "rdbPO2";
			this.rdbPO2.Size = new System.Drawing.Size(48, 24);
			this.rdbPO2.TabIndex = 5;
			this.rdbPO2.Text = "PO";
			this.rdbPO2.CheckedChanged += new System.EventHandler(this.rdbPO2_CheckedChanged);
			// 
			// rdbIT2
			// 
			this.rdbIT2.Location = new System.Drawing.Point(216, 6);
			this.rdbIT2.Name = "rdbIT2";
			this.rdbIT2.Size = new System.Drawing.Size(48, 24);
			this.rdbIT2.TabIndex = 4;
			this.rdbIT2.Text = "IT";
			this.rdbIT2.CheckedChanged += new System.EventHandler(this.rdbIT2_CheckedChanged);
			// 
			// rdbES2
			// 
			this.rdbES2.Location = new System.Drawing.Point(114, 6);
			this.rdbES2.Name = "rdbES2";
			this.rdbES2.Size = new System.Drawing.Size(48, 24);
			this.rdbES2.TabIndex = 3;
			this.rdbES2.Text = "ES";
			this.rdbES2.CheckedChanged += new System.EventHandler(this.rdbES2_CheckedChanged);
			// 
			// rdbDE2
			// 
			this.rdbDE2.Location = new System.Drawing.Point(60, 6);
			this.rdbDE2.Name = "rdbDE2";
			this.rdbDE2.Size = new System.Drawing.Size(48, 24);
			this.rdbDE2.TabIndex = 2;
			this.rdbDE2.Text = "DE";
			this.rdbDE2.CheckedChanged += new System.EventHandler(this.rdbDE2_CheckedChanged);
			// 
			// radioButton5
			// 
			this.radioButton5.Location = new System.Drawing.Point(164, 6);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(48, 24);
			this.radioButton5.TabIndex = 1;
			this.radioButton5.Text = "FR";
			this.radioButton5.Visible = false;
			// 
			// rdbEN2
			// 
			this.rdbEN2.Location = new System.Drawing.Point(6, 6);
			this.rdbEN2.Name = "rdbEN2";
			this.rdbEN2.Size = new System.Drawing.Size(48, 24);
			this.rdbEN2.TabIndex = 0;
			this.rdbEN2.Text = "EN";
			this.rdbEN2.CheckedChanged += new System.EventHandler(this.rdbEN2_CheckedChanged);
			// 
			// rdbFR2
			// 
			this.rdbFR2.Location = new System.Drawing.Point(168, 6);
			this.rdbFR2.Name = "rdbFR2";
			this.rdbFR2.Size = new System.Drawing.Size(48, 24);
			this.rdbFR2.TabIndex = 6;
			this.rdbFR2.Text = "FR";
			this.rdbFR2.CheckedChanged += new System.EventHandler(this.rdbFR2_CheckedChanged);
			// 
			// btnBackWord
			// 
			this.btnBackWord.Location = new System.Drawing.Point(414, 6);
			this.btnBackWord.Name = "btnBackWord";
			this.btnBackWord.Size = new System.Drawing.Size(72, 24);
			this.btnBackWord.TabIndex = 20;
			this.btnBackWord.Text = "BackWord";
			this.btnBackWord.Click += new System.EventHandler(this.btnBackWord_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(732, 654);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 21;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// chkPhrase
			// 
			this.chkPhrase.Location = new System.Drawing.Point(810, 654);
			this.chkPhrase.Name = "chkPhrase";
			this.chkPhrase.Size = new System.Drawing.Size(72, 24);
			this.chkPhrase.TabIndex = 22;
			this.chkPhrase.Text = "Phrases";
			this.chkPhrase.CheckedChanged += new System.EventHandler(this.chkPhrase_CheckedChanged);
			// 
			// btnProcessTextFiles
			// 
			this.btnProcessTextFiles.Location = new System.Drawing.Point(834, 618);
			this.btnProcessTextFiles.Name = "btnProcessTextFiles";
			this.btnProcessTextFiles.Size = new System.Drawing.Size(114, 24);
			this.btnProcessTextFiles.TabIndex = 23;
			this.btnProcessTextFiles.Text = "Process TextFiles";
			this.btnProcessTextFiles.Click += new System.EventHandler(this.btnProcessTextFiles_Click);
			// 
			// txtMaxRows
			// 
			this.txtMaxRows.Location = new System.Drawing.Point(948, 594);
			this.txtMaxRows.Name = "txtMaxRows";
			this.txtMaxRows.Size = new System.Drawing.Size(72, 20);
			this.txtMaxRows.TabIndex = 24;
			this.txtMaxRows.Text = "";
			this.txtMaxRows.TextChanged += new System.EventHandler(this.txtMaxRows_TextChanged);
			this.txtMaxRows.Leave += new System.EventHandler(this.txtMaxRows_Leave);
			// 
			// nudWordSearchLetters
			// 
			this.nudWordSearchLetters.Location = new System.Drawing.Point(966, 642);
			this.nudWordSearchLetters.Name = "nudWordSearchLetters";
			this.nudWordSearchLetters.Size = new System.Drawing.Size(48, 20);
			this.nudWordSearchLetters.TabIndex = 25;
			this.nudWordSearchLetters.ValueChanged += new System.EventHandler(this.nudWordSearchLetters_ValueChanged);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(930, 564);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(78, 24);
			this.btnHelp.TabIndex = 26;
			this.btnHelp.Text = "Local Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// lblDALLANO
			// 
			this.lblDALLANO.Location = new System.Drawing.Point(876, 528);
			this.lblDALLANO.Name = "lblDALLANO";
			this.lblDALLANO.Size = new System.Drawing.Size(132, 24);
			this.lblDALLANO.TabIndex = 27;
			this.lblDALLANO.TabStop = true;
			this.lblDALLANO.Text = "http://www.mousetyper.example";
			this.lblDALLANO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDALLANO_LinkClicked);
			// 
			// txtSelect
			// 
			this.txtSelect.Enabled = false;
			this.txtSelect.Location = new System.Drawing.Point(276, 6);
			this.txtSelect.Name = "txtSelect";
			this.txtSelect.Size = new System.Drawing.Size(48, 20);
			this.txtSelect.TabIndex = 28;
			this.txtSelect.Text = "";
			// 
			// nudFontSize
			// 
			this.nudFontSize.Location = new System.Drawing.Point(972, 492);
			this.nudFontSize.Name = "nudFontSize";
			this.nudFontSize.Size = new System.Drawing.Size(48, 20);
			this.nudFontSize.TabIndex = 29;
			this.nudFontSize.Value = new System.Decimal(new int[] {
																	  12,
																	  0,
																	  0,
																	  0});
			this.nudFontSize.Visible = false;
			// 
			// frmMouseWrite
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1028, 680);
			this.Controls.Add(this.nudFontSize);
			this.Controls.Add(this.txtSelect);
			this.Controls.Add(this.lblDALLANO);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.nudWordSearchLetters);
			this.Controls.Add(this.txtMaxRows);
			this.Controls.Add(this.btnProcessTextFiles);
			this.Controls.Add(this.chkPhrase);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnBackWord);
			this.Controls.Add(this.lvAZIT);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnBackSpace);
			this.Controls.Add(this.chkDirect);
			this.Controls.Add(this.lvAZES);
			this.Controls.Add(this.lvAZPO);
			this.Controls.Add(this.lvAZDE);
			this.Controls.Add(this.lvAZFR);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lvSelectEN);
			this.Controls.Add(this.lvSelectES);
			this.Controls.Add(this.lvSelectPO);
			this.Controls.Add(this.lvSelectIT);
			this.Controls.Add(this.lvSelectDE);
			this.Controls.Add(this.lvSelectFR);
			this.Controls.Add(this.btnClipBoard);
			this.Controls.Add(this.rtbOutput);
			this.Controls.Add(this.btnClearSelect);
			this.Controls.Add(this.lvSelect);
			this.Controls.Add(this.lvAZEN);
			this.Controls.Add(this.radioButton5);
			this.Name = "frmMouseWrite";
			this.Text = "MouseTyper - *** All Rights Reserved *** - author@mousetyper.example - http://www.mousetyper.example";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMouseWrite_Closing);
			this.Load += new System.EventHandler(this.frmMouseWrite_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudWordSearchLetters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order of the steps matters. Every list is hidden, the controls are placed relative
		/// to lvAZEN and lvSelect, the six letter lists are filled, the word lists are loaded, and
		/// only then are the language buttons checked, because their handlers show lists and build
		/// the translation query.
		/// </summary>
		private void frmMouseWrite_Load(object sender, System.EventArgs e)
		{ 
			// Matches the fallback in GetMaxRows, and is set before the first GetMaxRows call
			// reads it.
			txtMaxRows.Text = "270";
			// Everything starts hidden; rdbChecked later shows only the pair of lists for the
			// input language.
			lvSelect.Visible = false ;
			lvSelectPO.Visible = false ;
			lvSelectEN.Visible = false ;
			lvSelectFR.Visible = false ;
			lvSelectES.Visible = false ;
			lvSelectIT.Visible = false ;
			lvSelectDE.Visible = false ;
			lvAZEN.Visible = false ;
			lvAZFR.Visible = false ;
			lvAZDE.Visible = false ;
			lvAZIT.Visible = false ;
			lvAZPO.Visible= false ;
			lvAZES.Visible = false;
			// Anchors the output box 50 pixels above the form's bottom edge, using the form's
			// Height as it is at load time. With a height of 680 and a box height of 48, Top
			// becomes 582.
			rtbOutput.Top = this.Height - rtbOutput.Height - 50;
			rtbOutput.Left = lvAZEN.Left ;
			// Fixed width. Every later horizontal position is derived from it.
			lvAZEN.Width = 250;
			// Leaves room below the list for groupBox2 and the output box. lvAZEN's size is copied
			// to the other five letter lists further down.
			lvAZEN.Height = this.Height - 80 - rtbOutput.Height - 15;
			// txtSelect sits 5 pixels right of the letter list, level with its top edge.
			txtSelect.Left = lvAZEN.Left + lvAZEN.Width + 5 ;
			txtSelect.Top = lvAZEN.Top;
			// lvSelect starts 10 pixels right of the letter list and 30 pixels lower, which leaves
			// a row for the buttons above it.
			lvSelect.Left = lvAZEN.Left + lvAZEN.Width + 10 ;
			lvSelect.Top = lvAZEN.Top + 30;
			// Makes lvSelect end at the same bottom edge as lvAZEN. With lvAZEN at top 6 and
			// height 500, lvSelect starts at 36 and gets height 470, so both end at 506.
			lvSelect.Height = lvAZEN.Height + lvAZEN.Top - lvSelect.Top ;
			// Takes the rest of the form's width. A form 1028 pixels wide gives 1028 - 250 - 50 =
			// 728.
			lvSelect.Width = this.Width - lvAZEN.Width -50;
			// Places the output-language group just under the letter list. With a height of 680
			// and a box height of 48, lvAZEN gets height 537 and ends at 543, and groupBox2.Top is
			// 542.
			groupBox2.Top = this.Height - 80 - rtbOutput.Height - 10 ; 
			groupBox2.Left = lvAZEN.Left;
			// From here each control is set 5 or 10 pixels right of the previous one, in one row
			// level with groupBox2.
			btnClose.Left = groupBox2.Left + groupBox2.Width + 10 ;
			btnClose.Top = groupBox2.Top ;
			chkPhrase.Top = groupBox2.Top;
			chkPhrase.Left= btnClose.Left + btnClose.Width + 5; 
			btnProcessTextFiles.Left = chkPhrase.Left + chkPhrase.Width + 5 ;
			btnProcessTextFiles.Top = groupBox2.Top ;
			txtMaxRows.Left = btnProcessTextFiles.Left + btnProcessTextFiles.Width + 5 ;
			txtMaxRows.Top = btnProcessTextFiles.Top ;
			// Two letters are needed before the first word search; see the length check in
			// lvAZ_Selected.
			nudWordSearchLetters.Value = 2;
			nudWordSearchLetters.Left = txtMaxRows.Left + txtMaxRows.Width + 5 ;
			nudWordSearchLetters.Top = txtMaxRows.Top ;
			btnHelp.Left = nudWordSearchLetters.Left + nudWordSearchLetters.Width + 5 ;
			btnHelp.Top = nudWordSearchLetters.Top ;
			lblDALLANO.Left = btnHelp.Left + btnHelp.Width + 5 ;
			lblDALLANO.Top = btnHelp.Top ;
			// Value 2 is below the floor of 8 that SetFontSizes applies, so reading it there
			// yields 8.
			nudFontSize.Value = 2;
			nudFontSize.Left = lblDALLANO.Left + lblDALLANO.Width + 5;
			nudFontSize.Top = lblDALLANO.Top;

			// Stretches the output box from its own left edge to lvSelect's right edge.
			rtbOutput.Width = lvSelect.Width + lvSelect.Left - rtbOutput.Left;

			// Discards the field's helper and starts a fresh one for the English letter query.
			maa = null ;
			maa = new AdoActions() ;
			// The database path uses the current working directory, so MWrite.mdb must be there at
			// start-up. Every query in this form builds its own AdoActions with this same string.
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
			// Reads the "270" set at the top of this method.
			GetMaxRows() ;
			// The row limit also caps the letter query, so a language with more letter rows than
			// the limit loses the ones that sort last. The limit is never below 50.
			maa.MaxRows = mintMaxRows;
			// ssequence fixes the order of the letter list, and that order matters: lvAZ_Selected
			// treats indices 0 to 33 as search letters.
			maa.SqlString = "select sstring from lettersnumbers where lettercode='EN'  order by ssequence, sstring " ;
			maa.SelectDataView() ;
			mdv = maa.DataView ;
			// Each row's first column becomes one item in row order. So an item's list index
			// equals its row position in ssequence order, and that is the index mintFIIndex later
			// reports.
			foreach ( System.Data.DataRowView drv in mdv )
			{
				lvAZEN.Items.Add(drv[0].ToString()) ;
			}
			// The French, German, Italian, Spanish and Portuguese blocks below repeat the same
			// steps, changing only the lettercode literal and the target list.
			maa = null ;
			maa = new AdoActions() ;
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
			GetMaxRows() ;
			maa.MaxRows = mintMaxRows;
			maa.SqlString = "select sstring from lettersnumbers where lettercode='FR'  order by ssequence, sstring " ;
			maa.SelectDataView() ;
			mdv = maa.DataView ;
			foreach ( System.Data.DataRowView drv in mdv )
			{
				lvAZFR.Items.Add(drv[0].ToString()) ;
			}
			maa = null ;
			maa = new AdoActions() ;
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
			GetMaxRows() ;
			maa.MaxRows = mintMaxRows;
			maa.SqlString = "select sstring from lettersnumbers where lettercode='DE'  order by ssequence, sstring " ;
			maa.SelectDataView() ;
			mdv = maa.DataView ;
			foreach ( System.Data.DataRowView drv in mdv )
			{
				lvAZDE.Items.Add(drv[0].ToString()) ;
			}
			maa = null ;
			maa = new AdoActions() ;
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
			GetMaxRows() ;
			maa.MaxRows = mintMaxRows;
			maa.SqlString = "select sstring from lettersnumbers where lettercode='IT'  order by ssequence, sstring " ;
			maa.SelectDataView() ;
			mdv = maa.DataView ;
			foreach ( System.Data.DataRowView drv in mdv )
			{
				lvAZIT.Items.Add(drv[0].ToString()) ;
			}
			maa = null ;
			maa = new AdoActions() ;
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
			GetMaxRows() ;
			maa.MaxRows = mintMaxRows;
			maa.SqlString = "select sstring from lettersnumbers where lettercode='ES'  order by ssequence, sstring " ;
			maa.SelectDataView() ;
			mdv = maa.DataView ;
			foreach ( System.Data.DataRowView drv in mdv )
			{
				lvAZES.Items.Add(drv[0].ToString()) ;
			}
			maa = null ;
			maa = new AdoActions() ;
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
			GetMaxRows() ;
			maa.MaxRows = mintMaxRows;
			maa.SqlString = "select sstring from lettersnumbers where lettercode='PO'  order by ssequence, sstring " ;
			maa.SelectDataView() ;
			mdv = maa.DataView ;
			foreach ( System.Data.DataRowView drv in mdv )
			{
				lvAZPO.Items.Add(drv[0].ToString()) ;
			}
			// LoadLvSelects copies lvSelect's bounds to the six per-language lists, so it has to
			// run after lvSelect is placed above.
			LoadLvSelects();
			// The six letter lists are stacked at lvAZEN's bounds, and rdbChecked shows only the
			// one for the input language.
			lvAZES.Top = lvAZEN.Top ;
			lvAZES.Left = lvAZEN.Left ;
			lvAZES.Height = lvAZEN.Height ;
			lvAZES.Width = lvAZEN.Width ;

			lvAZDE.Top = lvAZEN.Top ;
			lvAZDE.Left = lvAZEN.Left ;
			lvAZDE.Height = lvAZEN.Height ;
			lvAZDE.Width = lvAZEN.Width ;

			lvAZFR.Top = lvAZEN.Top ;
			lvAZFR.Left = lvAZEN.Left ;
			lvAZFR.Height = lvAZEN.Height ;
			lvAZFR.Width = lvAZEN.Width ;

			lvAZIT.Top = lvAZEN.Top ;
			lvAZIT.Left = lvAZEN.Left ;
			lvAZIT.Height = lvAZEN.Height ;
			lvAZIT.Width = lvAZEN.Width ;

			lvAZPO.Top = lvAZEN.Top ;
			lvAZPO.Left = lvAZEN.Left ;
			lvAZPO.Height = lvAZEN.Height ;
			lvAZPO.Width = lvAZEN.Width ;
			// Hides every list except the English pair before the radio buttons are set.
			int intTemp = rdbChecked("EN");
			// Checking rdbEn raises rdbEn_CheckedChanged. That sets mstrLetterCode to EN and, with
			// mstrLetterCode2 still EN, leaves mstrXlateString empty.
			rdbEn.Checked = true ;
			// Raises rdbEN2_CheckedChanged, which sets mstrLetterCode2 to EN. With mstrLetterCode
			// also EN, it leaves mstrXlateString empty, so no translation runs.
			rdbEN2.Checked = true ;

			// Tips stay up for 5000 ms and appear after 300 ms. ShowAlways shows them even when
			// the form is not the active window.
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 300;
			this.toolTip1.ReshowDelay = 300;
			this.toolTip1.ShowAlways = true;

			this.toolTip1.SetToolTip(this.lvAZEN, "This is loaded from the table Mwrite.LettersNumbers - you can add/modify/delete the contents yourself manually if you have MS Access installed on your PC...; " 
				+ "select with the mouse the letters m a g to see what happens.....");
			this.toolTip1.SetToolTip(this.lvAZDE, "This is loaded from the table Mwrite.LettersNumbers - you can add/modify/delete the contents yourself manually if you have MS Access installed on your PC...; " 
				+ "select with the mouse the letters m a g to see what happens.....");
			this.toolTip1.SetToolTip(this.lvAZFR, "This is loaded from the table Mwrite.LettersNumbers - you can add/modify/delete the contents yourself manually if you have MS Access installed on your PC...; " 
				+ "select with the mouse the letters m a g to see what happens.....");
			this.toolTip1.SetToolTip(this.lvAZIT, "This is loaded from the table Mwrite.LettersNumbers - you can add/modify/delete the contents yourself manually if you have MS Access installed on your PC...; " 
				+ "select with the mouse the letters m a g to see what happens.....");
			this.toolTip1.SetToolTip(this.lvAZES, "This is loaded from the table Mwrite.LettersNumbers - you can add/modify/delete the contents yourself manually if you have MS Access installed on your PC...; " 
				+ "select with the mouse the letters m a g to see what happens.....");
			this.toolTip1.SetToolTip(this.lvAZPO, "This is loaded from the table Mwrite.LettersNumbers - you can add/modify/delete the contents yourself manually if you have MS Access installed on your PC...; " 
				+ "select with the mouse the letters m a g to see what happens.....");

			// An empty string shows no tip for the result lists.
			this.toolTip1.SetToolTip(this.lvSelect, "");
			this.toolTip1.SetToolTip(this.txtSelect, "This merely tracks the letters you have selected for word search, in case the system does not properly accept all - you can use the backspace button....");
			this.toolTip1.SetToolTip(this.lvSelectEN, "");
			this.toolTip1.SetToolTip(this.lvSelectDE, "");
			this.toolTip1.SetToolTip(this.lvSelectFR, "");
			this.toolTip1.SetToolTip(this.lvSelectIT, "");
			this.toolTip1.SetToolTip(this.lvSelectES, "");
			this.toolTip1.SetToolTip(this.lvSelectPO, "");
			this.toolTip1.SetToolTip(this.rtbOutput, "The output box where the text is deposited, and can be captured to ClipBoard for pasting into Word or similar word processor, spelling and grammer checker....");
			this.toolTip1.SetToolTip(this.chkDirect, "Enter letters directly into the output box with no word searching; when this box is UNchecked, then Word Searching takes place...");
			this.toolTip1.SetToolTip(this.chkPhrase, "This enables you to select from a list of phrases which you have entered into the MS Access database MWrite.mdb, table MWrite.Phrases ...");
			this.toolTip1.SetToolTip(this.groupBox1, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbDE, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbEn, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbIT, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbFR, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbES, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbPO, "This sets the language of the selection and input - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.nudWordSearchLetters, "This is the number of letters which can be typed in before a word search takes place - e.g. to speed up the system, make this typically 2 or 3; if you dont mind a slower system make it 1....");
			
			this.toolTip1.SetToolTip(this.groupBox2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbEN2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbFR2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbDE2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbIT2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbES2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.rdbPO2, "This sets the language of the OUTPUT  - EN is English, DE German, FR French, IT Italian, ES Spanish, PO Portuguese");
			this.toolTip1.SetToolTip(this.btnClipBoard, "This puts the content of the Output box into Clipboard so that you can paste it into a MS Word document, notepad/editor document etc...");
			this.toolTip1.SetToolTip(this.btnProcessTextFiles, "This enables the system to run through textfiles (txt) and/or Webpage/Html files which you have put in a selected directory and sub-directories; "
				+ "words which are not yet in the system's database will be added, and "
				+ " those which are already there will have their frequency updated; note that this process CANNOT create phrases or LettersNumbers in the Access database - that has to be done by you manually direct into the database Mwrite.mdb....");
			this.toolTip1.SetToolTip(this.txtMaxRows, "This sets the maximum number of words which appear in the top right-hand listbox - this can be set low (200) to prevent the need to scroll, or can be set high (500+)...; "
				+ "The number box to the right is the number of letters which can be typed in before a word search takes place - e.g. to speed up the system, make this typically 2 or 3; if you dont mind a slower system make it 1....");
			// Sets the visibility again after the radio handlers have run, then calls
			// rdbChecked("EN") once more, which ends with the English word list and letter list
			// shown.
			lvSelect.Visible = false ;
			lvSelectPO.Visible = false ;
			lvSelectEN.Visible = true ;
			lvSelectFR.Visible = false ;
			lvSelectES.Visible = false ;
			lvSelectIT.Visible = false ;
			lvSelectDE.Visible = false ;
			intTemp = rdbChecked("EN");

			// The same bounds LoadLvSelects already gave; repeated here after the radio handlers
			// have run.
			lvSelectEN.Top = lvSelect.Top ;
			lvSelectEN.Left = lvSelect.Left ;
			lvSelectEN.Height = lvSelect.Height ;
			lvSelectEN.Width = lvSelect.Width ;
		}

		/// <summary>
		/// One of six letter-list handlers. Each records the clicked item and leaves all decisions
		/// to lvAZ_Selected.
		/// </summary>
		private void lvAZEN_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedItems is empty when the selection is cleared, and the empty catch then
				// drops the event. mstrFIText and mintFIIndex pass the item on to lvAZ_Selected.
				mstrFIText = lvAZEN.SelectedItems[0].Text;
				mintFIIndex = lvAZEN.SelectedItems[0].Index;
				int intTemp = lvAZ_Selected(); 
			}
			catch{}
		}

		/// <summary>
		/// The French, German, Italian, Spanish and Portuguese handlers differ only in the list
		/// they read. mintFIIndex is the index within that list, so the index 33 rule applies to
		/// each language's list on its own.
		/// </summary>
		private void lvAZFR_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = lvAZFR.SelectedItems[0].Text;
				mintFIIndex = lvAZFR.SelectedItems[0].Index;
				int intTemp = lvAZ_Selected(); 
			}
			catch{}
		}

		private void lvAZDE_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = lvAZDE.SelectedItems[0].Text;
				mintFIIndex = lvAZDE.SelectedItems[0].Index;
				int intTemp = lvAZ_Selected(); 
			}
			catch{}
		}

		private void lvAZIT_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = lvAZIT.SelectedItems[0].Text;
				mintFIIndex = lvAZIT.SelectedItems[0].Index;
				int intTemp = lvAZ_Selected(); 
			}
			catch{}
		}
		private void lvAZES_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = lvAZES.SelectedItems[0].Text;
				mintFIIndex = lvAZES.SelectedItems[0].Index ;
				int intTemp = lvAZ_Selected(); 
			}
			catch{}
		}

		private void lvAZPO_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = lvAZPO.SelectedItems[0].Text;
				mintFIIndex = lvAZPO.SelectedItems[0].Index ;
				int intTemp = lvAZ_Selected(); 
			}
			catch{}
		}

		/// <summary>
		/// Handles a click in the current letter list, in either direct-entry or word-search mode.
		/// Returns 0 on every path.
		/// </summary>
		private int lvAZ_Selected()
		{
			// Direct entry ignores word search and list position. An empty item adds a space, a
			// single character is appended as is, and anything longer is appended after a space.
			if ( chkDirect.Checked )
			{
				// Any exception in direct mode is swallowed and still returns 0, with the prefix
				// unchanged.
				try
				{
					// An empty item, for example from a blank row in lettersnumbers, types a
					// space.
					if ( mstrFIText == "" )
					{
						rtbOutput.Text = rtbOutput.Text + " ";
					}
					else if ( mstrFIText.Length == 1 )
					{
						rtbOutput.Text = rtbOutput.Text + mstrFIText;
					}
					else
					{
						// With output "Hi" and the item "there", the text becomes "Hi there"; a
						// lone "," instead gives "Hi,".
						rtbOutput.Text = rtbOutput.Text + " " + mstrFIText;
					}
					return 0 ;
				}
				catch
				{
					return 0 ;
				}
			}
			else
			{
				try
				{
					// Position in the letter list decides how an item is used. Entries at index 0
					// to 33 are search letters that join the prefix below. Entries from index 34
					// on are written out directly. So the lettersnumbers rows, ordered by
					// ssequence, must keep the letters in the first 34 places.
					if ( mintFIIndex <= 33 )
					{
						// Digits bypass the word search at any position and go straight to the
						// output without a leading space.
						if ( mstrFIText.ToLower().Equals("0") || mstrFIText.ToLower().Equals("1") || mstrFIText.ToLower().Equals("2") || mstrFIText.ToLower().Equals("3") ||
							mstrFIText.ToLower().Equals("4") || mstrFIText.ToLower().Equals("5") || mstrFIText.ToLower().Equals("6") || mstrFIText.ToLower().Equals("7") ||
							mstrFIText.ToLower().Equals("8") || mstrFIText.ToLower().Equals("9") )
						{
							// The prefix is left alone. With "ma" pending, clicking 5 adds "5" to
							// the output and "ma" stays ready for the next letter.
							rtbOutput.Text = rtbOutput.Text + mstrFIText;
							return 0;
						}
					}
					else
					{
						// The same digit test as above, for items from index 34 on.
						if ( mstrFIText.ToLower().Equals("0") || mstrFIText.ToLower().Equals("1") || mstrFIText.ToLower().Equals("2") || mstrFIText.ToLower().Equals("3") ||
							mstrFIText.ToLower().Equals("4") || mstrFIText.ToLower().Equals("5") || mstrFIText.ToLower().Equals("6") || mstrFIText.ToLower().Equals("7") ||
							mstrFIText.ToLower().Equals("8") || mstrFIText.ToLower().Equals("9") )
						{
							rtbOutput.Text = rtbOutput.Text + mstrFIText;
							return 0 ;
						}

						// A one-character item such as a punctuation mark is appended with no
						// space. A longer item counts as a whole word and gets a leading space,
						// and it is translated first when the output language differs.
						if ( mstrFIText.Length == 1 )
						{
							// One-character items skip the repeat check, so a comma can be added
							// any number of times in a row.
							rtbOutput.Text = rtbOutput.Text + mstrFIText;
						}
						else if ( mstrFIText != mstrLastFocusedItem )
						{
							// Same-language words are appended as they are. The check above skips
							// a word identical to the last one recorded, and in this method only
							// the translation path below records it.
							if ( mstrLetterCode == mstrLetterCode2 )
							{
								rtbOutput.Text = rtbOutput.Text + " " + mstrFIText;
							}
							else
							{
								// The translation helper is built the same way as in
								// lvSelectX_SIChanged, with SqlString blanked before the query is
								// composed.
								maa = null;
								maa = new AdoActions() ;
								maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
								maa.SqlString = "" ;
								maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
								GetMaxRows() ;
								maa.MaxRows = mintMaxRows;
								// mstrXlateString ends with an opening quote, so the escaped word
								// plus a closing quote complete the literal. Doubling single
								// quotes keeps a word such as l'eau inside it.
								maa.SqlString = mstrXlateString + mstrFIText.Replace("'", "''") + "'" ;
								// A failed lookup is shown, and the word neither is written nor
								// joins the search prefix.
								if ( maa.SelectDataView() == null )
								{
									MessageBox.Show(maa.ErrorMessage) ;
									return 0 ;
								}
								// Replaces the shared view with the lookup result.
								mdv = null ;
								mdv = maa.DataView ;
								// The <> condition in the lookup drops rows whose translation
								// equals the source, so no row means the word is written
								// unchanged. Otherwise only the first row is used.
								if ( mdv.Table.Rows.Count == 0 )
								{
									rtbOutput.Text = rtbOutput.Text + " " + mstrFIText ;
								}
								else
								{
									// The break makes the loop take only the first row of the
									// view.
									foreach ( System.Data.DataRowView drv in mdv )
									{
										rtbOutput.Text = rtbOutput.Text + " " + drv[0].ToString() ;
										break ;
									}
								}
								// Records the source word, not the translation, so clicking the
								// same source word again is skipped.
								mstrLastFocusedItem = mstrFIText ;
							}
						}
						// Every item from index 34 on ends here and never touches the search
						// prefix.
						return 0 ;
					}
				}
				catch{}
				// Reached for non-digit items at index 0 to 33, and also when the block above
				// throws. The letter extends the prefix, and txtSelect mirrors it so the user can
				// see it and backspace it.
				mstrSelect = mstrSelect + mstrFIText;
				this.txtSelect.Text = mstrSelect ;
				// No search runs until the prefix is as long as nudWordSearchLetters. With the
				// value 2 set at load, clicking m only stores "m". Clicking a then searches for
				// "ma". A later g searches again for "mag", because the prefix is kept until a
				// word is picked.
				if ( mstrSelect.Length < nudWordSearchLetters.Value )
				{
					return 0 ;
				}
				else
				{
					// The wait cursor is reset at the end of this branch. The inner try keeps a
					// query error from skipping that reset.
					this.Cursor = Cursors.WaitCursor ;

					// A fresh helper for the prefix search.
					maa = null ;
					maa = new AdoActions() ;
					maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
					try
					{
						// Quotes are doubled so an apostrophe picked from the letter list stays
						// inside the SQL literal. The mid$ length for French still uses the
						// unescaped prefix length.
						string strSelectSql = mstrSelect.Replace("'", "''");
						// Each language searches its own column, with NrOff descending so the most
						// frequent words come first; if the MaxRows limit trims the result, the
						// rarer matches are the ones dropped. French compares mid$(sstring_FR,1,N)
						// for equality instead of LIKE, N being the prefix length: for "ma" that
						// is mid$(sstring_FR,1,2) = 'ma'.
						if ( mstrLetterCode == "EN" )
							maa.SqlString = "select SString from MWrite where sstring like '" + strSelectSql + "%' order by NrOff desc " ;
						else if ( mstrLetterCode == "FR" )
							maa.SqlString = "select SString_FR from MWrite where mid$(sstring_FR,1," + mstrSelect.Length.ToString() + ") = '" + strSelectSql + "' order by NrOff desc " ;
						else if ( mstrLetterCode == "DE" )
							maa.SqlString = "select SString_DE from MWrite where sstring_DE like '" + strSelectSql + "%' order by NrOff desc " ;
						else if ( mstrLetterCode == "IT" )
							maa.SqlString = "select SString_IT from MWrite where sstring_IT like '" + strSelectSql + "%' order by NrOff desc " ;
						else if ( mstrLetterCode == "ES" )
							maa.SqlString = "select SString_ES from MWrite where sstring_ES like '" + strSelectSql + "%' order by NrOff desc " ;
						else if ( mstrLetterCode == "PO" )
							maa.SqlString = "select SString_PO from MWrite where sstring_PO like '" + strSelectSql + "%' order by NrOff desc " ;
						// Debug.WriteLine output appears only in builds compiled with DEBUG.
						System.Diagnostics.Debug.WriteLine(maa.SqlString);
						maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
						GetMaxRows() ;
						maa.MaxRows = mintMaxRows;
						// A failed search is shown, so the list is not taken for its result.
						if ( maa.SelectDataView() == null ) MessageBox.Show(maa.ErrorMessage) ;
						mdv = null ;
						mdv = maa.DataView ;
						// ListView.Clear removes column headers as well as items; the List view
						// set next needs no columns.
						lvSelect.Clear();
						lvSelect.View = View.List ;
						lvSelect.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
						foreach ( System.Data.DataRowView drv in mdv )
						{
							// Traces each fetched word in debug builds only.
							System.Diagnostics.Debug.WriteLine(drv[0].ToString());
							lvSelect.Items.Add(drv[0].ToString()) ;
						}
					}
					catch{}
					// The list sorts ascending by text, so the words appear alphabetically; the
					// frequency order of the query only decides which words are fetched.
					this.lvSelect.Sort();
					// The combined result list replaces the per-language lists while a prefix
					// search is shown. The letter list of the current input language is made
					// visible again below.
					this.lvSelect.Visible = true ;
					this.lvSelectEN.Visible = false ;
					this.lvSelectDE.Visible = false ;
					this.lvSelectFR.Visible = false ;
					this.lvSelectIT.Visible = false ;
					this.lvSelectES.Visible = false ;
					this.lvSelectPO.Visible = false ;
					// Chooses the letter list by the current input code, the same mapping
					// rdbChecked uses.
					if ( mstrLetterCode == "EN" )
						this.lvAZEN.Visible = true ;
					else if ( mstrLetterCode == "DE" )
						this.lvAZDE.Visible = true ;
					else if ( mstrLetterCode == "FR" )
						this.lvAZFR.Visible = true ;
					else if ( mstrLetterCode == "IT" )
						this.lvAZIT.Visible = true ;
					else if ( mstrLetterCode == "ES" )
						this.lvAZES.Visible = true ;
					else if ( mstrLetterCode == "PO" )
						this.lvAZPO.Visible = true ;
					this.Cursor = Cursors.Default ;
					return 0 ;
				}
			}
		}

		/// <summary>
		/// Reads FocusedItem rather than SelectedItems. If FocusedItem is null, the access throws
		/// and the catch ends the event quietly.
		/// </summary>
		private void lvSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelect.FocusedItem.Text;

				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles a word picked from any result list, translating it when the input and output
		/// languages differ. Returns 0 on every path.
		/// </summary>
		private int lvSelectX_SIChanged()
		{
			// txtSelect is cleared here and mstrSelect at the end, so both are empty after any
			// word is picked.
			this.txtSelect.Text = "" ;
			try
			{
				// Guards against appending the same word twice in a row. btnClearSelect empties
				// mstrLastFocusedItem so the word can be added again.
				if ( mstrFIText != mstrLastFocusedItem )
				{
					// Same-language words are appended and recorded straight away, with no query.
					if ( mstrLetterCode == mstrLetterCode2 )
					{
						rtbOutput.Text = rtbOutput.Text + " " + mstrFIText;
						mstrLastFocusedItem = mstrFIText ;
					}
					else
					{
						// The translation path matches the one in lvAZ_Selected: a fresh helper,
						// the query head from mstrXlateString, and the escaped word.
						maa = null;
						maa = new AdoActions() ;
						maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
						maa.SqlString = "" ;
						maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
						GetMaxRows() ;
						maa.MaxRows = mintMaxRows;
						// With input "l'eau" the literal becomes 'l''eau', which Jet reads back as
						// l'eau.
						maa.SqlString = mstrXlateString + mstrFIText.Replace("'", "''") + "'" ;
						// A failed lookup is shown; the word is then not written.
						if ( maa.SelectDataView() == null ) MessageBox.Show(maa.ErrorMessage) ;
						mdv = null ;
						mdv = maa.DataView ;
						// No rows means no translation differing from the word was found, so the
						// word is written as it stands.
						if ( mdv.Table.Rows.Count == 0 )
						{
							rtbOutput.Text = rtbOutput.Text + " " + mstrFIText ;
						}
						else
						{
							foreach ( System.Data.DataRowView drv in mdv )
							{
								rtbOutput.Text = rtbOutput.Text + " " + drv[0].ToString() ;
								break ;
							}
						}
						// The source word is stored, so a second click on it is skipped until
						// btnClearSelect resets the field.
						mstrLastFocusedItem = mstrFIText ;
					}
				}
			}
			catch{}		
			// Picking a word always ends the current prefix, even when the word was skipped as a
			// repeat, so the next letter starts a new search.
			mstrSelect = "" ;
			return 0 ;
		}

		/// <summary>
		/// The French, Italian, Spanish, Portuguese and German list handlers below do the same as
		/// this one for their own lists.
		/// </summary>
		private void lvSelectEN_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelectEN.FocusedItem.Text;
				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}
		}

		private void lvSelectFR_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelectFR.FocusedItem.Text;
				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}
		}

		private void lvSelectIT_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelectIT.FocusedItem.Text;
				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}		
		}

		private void lvSelectES_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelectES.FocusedItem.Text;
				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}		
		}

		private void lvSelectPO_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelectPO.FocusedItem.Text;
				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}		
		}

		private void lvSelectDE_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				mstrFIText = this.lvSelectDE.FocusedItem.Text;
				int intTemp = lvSelectX_SIChanged(); 
			}
			catch
			{
			}		
		}

		private void btnClearSelect_Click(object sender, System.EventArgs e)
		{
			// Runs on every click, whichever stage is cleared below.
			this.txtSelect.Text = "" ;
			// Reset on every click so a word just added can be picked again.
			mstrLastFocusedItem = "" ;
			// Each click clears one stage. First it clears the typed prefix. Next it clears the
			// result list, with rdbChecked restoring the per-language lists before lvSelect is
			// emptied. Only when both are empty does it clear the output text.
			if ( mstrSelect != "" )
				mstrSelect = "" ;
			else if ( this.lvSelect.Items.Count > 0 )
			{
				// rdbChecked also unchecks chkPhrase, so clearing a phrase list also leaves phrase
				// mode.
				int intTemp = this.rdbChecked(mstrLetterCode);
				this.lvSelect.Clear();
			}
			else
				this.rtbOutput.Text = "" ;
		}

		private void btnClipBoard_Click(object sender, System.EventArgs e)
		{
			// Puts the text on the clipboard as plain text. This overload does not ask for the
			// data to stay after the application exits.
			Clipboard.SetDataObject( this.rtbOutput.Text );
		}

		/// <summary>
		/// The input-language handlers and the output-language handlers (the ...2 ones) build the
		/// same translation query for a given pair, so whichever side changes, mstrXlateString
		/// matches the current pair. It is empty when both codes are equal, and lvAZ_Selected and
		/// lvSelectX_SIChanged never run it then. Checked is not tested, so this runs both when the
		/// button is cleared and when it is checked.
		/// </summary>
		private void rdbPO_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode = "PO" ;
			// With output EN, the head becomes "select sstring from mwrite where sstring <>
			// sstring_PO and sstring_PO='". Picking casa then completes it as
			// ...sstring_PO='casa'.
			if ( mstrLetterCode2 == "PO" )
				mstrXlateString = "";
			else if ( mstrLetterCode2 == "EN" )
				mstrXlateString = "select sstring from mwrite where sstring <> sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode2 == "DE" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode2 == "FR" )
				mstrXlateString = "select sstring_FR from mwrite where sstring_FR <> sstring_PO and  sstring_PO='" ;
			else if ( mstrLetterCode2 == "IT" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode2 == "ES" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> sstring_PO and sstring_PO='" ;
			// Resets the prefix and shows the Portuguese lists. chkPhrase is cleared inside
			// rdbChecked, since this handler and the English one do not clear it themselves.
			int intTemp = rdbChecked(mstrLetterCode);
		}

		private void rdbEn_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode = "EN" ;
			// English uses the plain sstring column with no suffix, so every query on this side
			// names sstring alone.
			if ( mstrLetterCode2 == "PO" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> sstring and sstring='";
			else if ( mstrLetterCode2 == "EN" )
				mstrXlateString = "";
			else if ( mstrLetterCode2 == "DE" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> sstring and sstring='" ;
			else if ( mstrLetterCode2 == "FR" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> sstring and sstring='" ;
			else if ( mstrLetterCode2 == "IT" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> sstring and sstring='" ;
			else if ( mstrLetterCode2 == "ES" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> sstring and sstring='" ;
			int intTemp = rdbChecked(mstrLetterCode);
		}

		private void rdbDE_CheckedChanged(object sender, System.EventArgs e)
		{
			// If phrases were on, clearing the box raises chkPhrase_CheckedChanged, which calls
			// rdbChecked with the old input code. The rdbChecked call at the end of this method
			// then switches the view to German.
			this.chkPhrase.Checked = false ;
			mstrLetterCode = "DE" ;
			if ( mstrLetterCode2 == "PO" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> sstring_DE and sstring_DE='";
			else if ( mstrLetterCode2 == "EN" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode2 == "DE" )
				mstrXlateString = "";
			else if ( mstrLetterCode2 == "FR" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode2 == "IT" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode2 == "ES" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> sstring_DE and sstring_DE='" ;
			int intTemp = rdbChecked(mstrLetterCode);
		}

		/// <summary>
		/// When the selection moves between two input buttons, both handlers run, and the fields
		/// keep the values of whichever one runs last.
		/// </summary>
		private void rdbES_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkPhrase.Checked = false ;
			mstrLetterCode = "ES" ;
			if ( mstrLetterCode2 == "PO" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> sstring_ES and sstring_ES='" ;
			else if ( mstrLetterCode2 == "EN" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_ES and sstring_ES='" ;
			else if ( mstrLetterCode2 == "DE" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> sstring_ES and sstring_ES='" ;
			else if ( mstrLetterCode2 == "FR" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> sstring_ES and sstring_ES='" ;
			else if ( mstrLetterCode2 == "IT" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> sstring_ES and sstring_ES='" ;
			else if ( mstrLetterCode2 == "ES" )
				mstrXlateString = "";

			int intTemp = rdbChecked(mstrLetterCode);
		}

		/// <summary>
		/// Same steps as the German handler, for French.
		/// </summary>
		private void rdbFR_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkPhrase.Checked = false ;
			mstrLetterCode = "FR" ;
			if ( mstrLetterCode2 == "PO" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode2 == "EN" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode2 == "DE" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode2 == "FR" )
				mstrXlateString = "";
			else if ( mstrLetterCode2 == "IT" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode2 == "ES" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> sstring_FR and sstring_FR='" ;
			int intTemp = rdbChecked(mstrLetterCode);
		}

		/// <summary>
		/// Same steps as the German handler, for Italian.
		/// </summary>
		private void rdbIT_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkPhrase.Checked = false ;
			mstrLetterCode = "IT" ;
			if ( mstrLetterCode2 == "PO" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode2 == "EN" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode2 == "DE" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode2 == "FR" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode2 == "IT" )
				mstrXlateString = "";
			else if ( mstrLetterCode2 == "ES" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> sstring_IT and sstring_IT='" ;
			int intTemp = rdbChecked(mstrLetterCode);
		}
		/// <summary>
		/// Resets to the per-language view for one input code. It leaves phrase mode, drops the
		/// prefix, hides all twelve lists, then shows the word list and letter list for LetterCode.
		/// Returns 0.
		/// </summary>
		private int rdbChecked(string LetterCode)
		{
			// Clearing chkPhrase raises chkPhrase_CheckedChanged, which calls this method once
			// more. The nested call finds the box already cleared, so it raises no further event.
			this.chkPhrase.Checked = false ;
			// Every language switch and every return from phrase mode starts a new prefix.
			mstrSelect = "";
			this.lvSelect.Visible = false ;
			this.lvSelectPO.Visible = false ;
			this.lvSelectEN.Visible = false ;
			this.lvSelectFR.Visible = false ;
			this.lvSelectES.Visible = false ;
			this.lvSelectIT.Visible = false ;
			this.lvSelectDE.Visible = false ;
			this.lvAZEN.Visible = false ;
			this.lvAZFR.Visible = false ;
			this.lvAZDE.Visible = false ;
			this.lvAZIT.Visible = false ;
			this.lvAZPO.Visible= false ;
			this.lvAZES.Visible = false;
			// A code that matches no branch, such as the empty string, leaves every list hidden.
			if ( LetterCode == "EN" )
			{
				// View and Alignment are set again each time the English word list is shown.
				this.lvSelectEN.Visible = true ;
				this.lvSelectEN.View = System.Windows.Forms.View.List ;
				this.lvSelectEN.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ; 
				this.lvAZEN.Visible = true ;
			}
			else if ( LetterCode == "FR" )
			{
				this.lvSelectFR.Visible = true ;
				this.lvSelectFR.View = System.Windows.Forms.View.List ;
				this.lvSelectFR.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ; 
				this.lvAZFR.Visible = true ;
			}
			else if ( LetterCode == "ES" )
			{
				this.lvSelectES.Visible = true ;
				this.lvSelectES.View = System.Windows.Forms.View.List ;
				this.lvSelectES.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;  
				this.lvAZES.Visible = true ;
			}
			else if ( LetterCode == "IT" )
			{
				this.lvSelectIT.Visible = true ;
				this.lvSelectIT.View = System.Windows.Forms.View.List ;
				this.lvSelectIT.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ; 
				this.lvAZIT.Visible = true ;
			}
			else if ( LetterCode == "DE" )
			{
				this.lvSelectDE.Visible = true ;
				this.lvSelectDE.View = System.Windows.Forms.View.List ;
				this.lvSelectDE.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ; 
				this.lvAZDE.Visible = true ;
			}
			else if ( LetterCode == "PO" )
			{
				this.lvSelectPO.Visible = true ;
				this.lvSelectPO.View = System.Windows.Forms.View.List ;
				this.lvSelectPO.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ; 
				this.lvAZPO.Visible = true ;
			}
			return 0 ;
		}

		/// <summary>
		/// Appends digits and punctuation to the end of the letter list for LetterCode; any other
		/// code adds nothing. Because the items go at the end, their indices follow whatever the
		/// list already holds. If the list has 34 items, "0" lands at index 34; the digit test
		/// writes it straight out in either branch of lvAZ_Selected. Returns 0.
		/// </summary>
		private int LoadCommonStuff( string LetterCode )
		{
			char chrTemp ;
			if ( LetterCode == "EN" ) 
			{
				// Steps through the character codes from '0' to '9' and adds each one as a
				// one-character string.
				for ( int intloop = (int)'0' ; intloop <= (int)'9' ; intloop ++ )
				{
					chrTemp = (char)intloop ;
					this.lvAZEN.Items.Add(chrTemp.ToString()) ;
				}
				this.lvAZEN.Items.Add(";") ;
				this.lvAZEN.Items.Add(":") ;
				this.lvAZEN.Items.Add("-") ;
				this.lvAZEN.Items.Add(".") ;
				this.lvAZEN.Items.Add(",") ;
				this.lvAZEN.Items.Add("?") ;
				this.lvAZEN.Items.Add("!") ;
				this.lvAZEN.Items.Add("'") ;
				// Two apostrophes form one item. In direct mode it is appended with a leading
				// space because it is longer than one character.
				this.lvAZEN.Items.Add("''") ;
			}
			else if ( LetterCode == "DE" ) 
			{
				// The German, French, Italian, Spanish and Portuguese branches add the same twelve
				// kinds of item to their own lists.
				for ( int intloop = (int)'0' ; intloop <= (int)'9' ; intloop ++ )
				{
					chrTemp = (char)intloop ;
					this.lvAZDE.Items.Add(chrTemp.ToString()) ;
				}
				this.lvAZDE.Items.Add(";") ;
				this.lvAZDE.Items.Add(":") ;
				this.lvAZDE.Items.Add("-") ;
				this.lvAZDE.Items.Add(".") ;
				this.lvAZDE.Items.Add(",") ;
				this.lvAZDE.Items.Add("?") ;
				this.lvAZDE.Items.Add("!") ;
				this.lvAZDE.Items.Add("'") ;
				this.lvAZDE.Items.Add("''") ;
			}
			else if ( LetterCode == "FR" ) 
			{
				for ( int intloop = (int)'0' ; intloop <= (int)'9' ; intloop ++ )
				{
					chrTemp = (char)intloop ;
					this.lvAZFR.Items.Add(chrTemp.ToString()) ;
				}
				this.lvAZFR.Items.Add(";") ;
				this.lvAZFR.Items.Add(":") ;
				this.lvAZFR.Items.Add("-") ;
				this.lvAZFR.Items.Add(".") ;
				this.lvAZFR.Items.Add(",") ;
				this.lvAZFR.Items.Add("?") ;
				this.lvAZFR.Items.Add("!") ;
				this.lvAZFR.Items.Add("'") ;
				this.lvAZFR.Items.Add("''") ;
			}
			else if ( LetterCode == "IT" ) 
			{
				for ( int intloop = (int)'0' ; intloop <= (int)'9' ; intloop ++ )
				{
					chrTemp = (char)intloop ;
					this.lvAZIT.Items.Add(chrTemp.ToString()) ;
				}
				this.lvAZIT.Items.Add(";") ;
				this.lvAZIT.Items.Add(":") ;
				this.lvAZIT.Items.Add("-") ;
				this.lvAZIT.Items.Add(".") ;
				this.lvAZIT.Items.Add(",") ;
				this.lvAZIT.Items.Add("?") ;
				this.lvAZIT.Items.Add("!") ;
				this.lvAZIT.Items.Add("'") ;
				this.lvAZIT.Items.Add("''") ;
			}
			else if ( LetterCode == "ES" ) 
			{
				for ( int intloop = (int)'0' ; intloop <= (int)'9' ; intloop ++ )
				{
					chrTemp = (char)intloop ;
					this.lvAZES.Items.Add(chrTemp.ToString()) ;
				}
				this.lvAZES.Items.Add(";") ;
				this.lvAZES.Items.Add(":") ;
				this.lvAZES.Items.Add("-") ;
				this.lvAZES.Items.Add(".") ;
				this.lvAZES.Items.Add(",") ;
				this.lvAZES.Items.Add("?") ;
				this.lvAZES.Items.Add("!") ;
				this.lvAZES.Items.Add("'") ;
				this.lvAZES.Items.Add("''") ;
			}
			else if ( LetterCode == "PO" ) 
			{
				for ( int intloop = (int)'0' ; intloop <= (int)'9' ; intloop ++ )
				{
					chrTemp = (char)intloop ;
					this.lvAZPO.Items.Add(chrTemp.ToString()) ;
				}
				this.lvAZPO.Items.Add(";") ;
				this.lvAZPO.Items.Add(":") ;
				this.lvAZPO.Items.Add("-") ;
				this.lvAZPO.Items.Add(".") ;
				this.lvAZPO.Items.Add(",") ;
				this.lvAZPO.Items.Add("?") ;
				this.lvAZPO.Items.Add("!") ;
				this.lvAZPO.Items.Add("'") ;
				this.lvAZPO.Items.Add("''") ;
			}
			return 0 ;
		}

		/// <summary>
		/// Rebuilds one letter list from the words in MWrite. There is no EN branch, so "EN" only
		/// runs the final rdbChecked. Returns 0.
		/// </summary>
		private int LoadLetters( string LetterCode )
		{
			maa = null ;
			maa = new AdoActions() ;
			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
			try
			{
				if ( LetterCode == "FR" )
				{
					// Builds the letter list from the distinct lower-case first characters in that
					// language's column, with MaxRows 30, sorted ascending.
					maa.SqlString = "select DISTINCT mid$(lcase(sstring_FR),1,1) from mwrite" ;
					maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
					// A fixed limit of 30, not the one from GetMaxRows.
					maa.MaxRows = 30;
					maa.SelectDataView();
					mdv = maa.DataView ;
					// Clear empties the list first, so the query result replaces the
					// lettersnumbers items rather than adding to them.
					this.lvAZFR.Clear();
					foreach ( System.Data.DataRowView drv in mdv )
						this.lvAZFR.Items.Add(drv[0].ToString()) ;
					this.lvAZFR.Sort();
				}
				else if ( LetterCode == "DE" )
				{
					maa.SqlString = "select DISTINCT mid$(lcase(sstring_DE),1,1) from mwrite" ;
					maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
					maa.MaxRows = 30;
					maa.SelectDataView();
					mdv = maa.DataView ;
					this.lvAZDE.Clear();
					foreach ( System.Data.DataRowView drv in mdv )
						this.lvAZDE.Items.Add(drv[0].ToString()) ;
					this.lvAZDE.Sort();
				}
				else if ( LetterCode == "IT" )
				{
					maa.SqlString = "select DISTINCT mid$(lcase(sstring_IT),1,1) from mwrite" ;
					maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
					maa.MaxRows = 30;
					maa.SelectDataView();
					mdv = maa.DataView ;
					this.lvAZIT.Clear();
					foreach ( System.Data.DataRowView drv in mdv )
						this.lvAZIT.Items.Add(drv[0].ToString()) ;
					this.lvAZIT.Sort();
				}
				else if ( LetterCode == "ES" )
				{
					maa.SqlString = "select DISTINCT mid$(lcase(sstring_ES),1,1) from mwrite" ;
					maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
					maa.MaxRows = 30;
					maa.SelectDataView();
					mdv = maa.DataView ;
					this.lvAZES.Clear();
					foreach ( System.Data.DataRowView drv in mdv )
						this.lvAZES.Items.Add(drv[0].ToString()) ;
					this.lvAZES.Sort();
				}
				else if ( LetterCode == "PO" )
				{
					maa.SqlString = "select DISTINCT mid$(lcase(sstring_PO),1,1) from mwrite" ;
					maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
					maa.MaxRows = 30;
					maa.SelectDataView();
					mdv = maa.DataView ;
					this.lvAZPO.Clear();
					foreach ( System.Data.DataRowView drv in mdv )
						this.lvAZPO.Items.Add(drv[0].ToString()) ;
					this.lvAZPO.Sort();
				}
			}
			catch{}
			// rdbChecked with an empty code hides every list.
			this.rdbChecked("");
			return 0 ;
		}

		/// <summary>
		/// Example: with "cat" pending, the prefix becomes "ca" and the output is untouched.
		/// </summary>
		private void btnBackSpace_Click(object sender, System.EventArgs e)
		{
			if ( mstrSelect != "" )
			{
				// Prefix letters are removed before any output text. The output is trimmed only
				// when no prefix is pending.
				mstrSelect = mstrSelect.Substring(0, mstrSelect.Length - 1) ;
				this.txtSelect.Text = mstrSelect;
			}
			else if ( rtbOutput.Text.Length >= 1 )
				rtbOutput.Text = rtbOutput.Text.Substring( 0, rtbOutput.Text.Length - 1 );
		}

		/// <summary>
		/// Only the output code changes here. rdbChecked is not called, so the typed prefix and the
		/// visible lists stay as they are.
		/// </summary>
		private void rdbEN2_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode2 = "EN" ;
			// With DE input, the head becomes "select sstring from mwrite where sstring <>
			// sstring_DE and sstring_DE='"; picking Haus completes it as ...sstring_DE='Haus'.
			if ( mstrLetterCode == "PO" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode == "EN" )
				mstrXlateString = "" ;
			else if ( mstrLetterCode == "DE" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode == "FR" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode == "IT" )
				mstrXlateString = "select sstring from mwrite where  sstring <> sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode == "ES" )
				mstrXlateString = "select sstring from mwrite where  sstring <> Sstring_ES and sstring_ES='" ;
		}

		private void rdbDE2_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode2 = "DE" ;
			// Sstring_PO and sstring_PO name the same column, because Jet column names are not
			// case-sensitive.
			if ( mstrLetterCode == "PO" )
				mstrXlateString = "select sstring_DE from mwrite where sstring_DE <> Sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode == "EN" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> Sstring and sstring='" ;
			else if ( mstrLetterCode == "DE" )
				mstrXlateString = "" ;
			else if ( mstrLetterCode == "FR" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> Sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode == "IT" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> Sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode == "ES" )
				mstrXlateString = "select sstring_DE from mwrite where  sstring_DE <> Sstring_ES and sstring_ES='" ;
		}

		/// <summary>
		/// Output in French: with EN input, a picked word is looked up in sstring and sstring_FR is
		/// returned.
		/// </summary>
		private void rdbFR2_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode2 = "FR" ;
			if ( mstrLetterCode == "PO" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> Sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode == "EN" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> Sstring and sstring='" ;
			else if ( mstrLetterCode == "DE" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> Sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode == "FR" )
				mstrXlateString = "" ;
			else if ( mstrLetterCode == "IT" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> Sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode == "ES" )
				mstrXlateString = "select sstring_FR from mwrite where  sstring_FR <> Sstring_ES and sstring_ES='" ;
		}

		/// <summary>
		/// Output in Spanish: with FR input, the lookup matches sstring_FR and returns sstring_ES.
		/// </summary>
		private void rdbES2_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode2 = "ES" ;
			if ( mstrLetterCode == "PO" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> Sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode == "EN" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> Sstring and sstring='" ;
			else if ( mstrLetterCode == "DE" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> Sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode == "FR" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> Sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode == "IT" )
				mstrXlateString = "select sstring_ES from mwrite where  sstring_ES <> Sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode == "ES" )
				mstrXlateString = "" ;
		}

		/// <summary>
		/// Output in Portuguese: the head is empty only when the input is also PO.
		/// </summary>
		private void rdbPO2_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode2 = "PO" ;
			if ( mstrLetterCode == "PO" )
				mstrXlateString = "" ;
			else if ( mstrLetterCode == "EN" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> Sstring and sstring='" ;
			else if ( mstrLetterCode == "DE" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> Sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode == "FR" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> Sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode == "IT" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> Sstring_IT and sstring_IT='" ;
			else if ( mstrLetterCode == "ES" )
				mstrXlateString = "select sstring_PO from mwrite where  sstring_PO <> Sstring_ES and sstring_ES='" ;
		}

		/// <summary>
		/// Output in Italian: with DE input, the lookup matches sstring_DE and returns sstring_IT.
		/// </summary>
		private void rdbIT2_CheckedChanged(object sender, System.EventArgs e)
		{
			mstrLetterCode2 = "IT" ;
			if ( mstrLetterCode == "PO" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> Sstring_PO and sstring_PO='" ;
			else if ( mstrLetterCode == "EN" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> Sstring and sstring='" ;
			else if ( mstrLetterCode == "DE" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> Sstring_DE and sstring_DE='" ;
			else if ( mstrLetterCode == "FR" )
				mstrXlateString = "select sstring_IT from mwrite where sstring_IT <> Sstring_FR and sstring_FR='" ;
			else if ( mstrLetterCode == "IT" )
				mstrXlateString = "" ;
			else if ( mstrLetterCode == "ES" )
				mstrXlateString = "select sstring_IT from mwrite where  sstring_IT <> Sstring_ES and sstring_ES='" ;
		}

		private void btnBackWord_Click(object sender, System.EventArgs e)
		{
			if ( rtbOutput.Text.Length >= 1 )
			{
				string strTemp = rtbOutput.Text ;
				// Cuts at the last space, so "the cat" becomes "the". With no space, or only a
				// leading one as in " cat", the whole text is cleared.
				int intTemp = strTemp.LastIndexOf(" ");
				if ( intTemp <= 0 )
				{
					rtbOutput.Text = "";
					return ;
				}
				// Keeps the text before the last space. "the cat " has its last space at index 7,
				// so only the trailing space is removed and the result is "the cat".
				rtbOutput.Text = rtbOutput.Text.Substring(0, intTemp);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Must come before Close so that frmMouseWrite_Closing lets the close go through.
			this.ControlBox = false;
			// Close raises the Closing event, which now sees ControlBox false and does not cancel.
			this.Close();
		}

		private void frmMouseWrite_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The window only closes when ControlBox is false, which btnClose sets first. Closing
			// from the title bar is cancelled while ControlBox is true.
			if ( this.ControlBox )
				e.Cancel = true ;
		}

		private void chkPhrase_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking restores the per-language lists for the current input language.
			if ( !chkPhrase.Checked )
			{
				int intTemp = rdbChecked(mstrLetterCode);
			}
			else
			{
				// Empties the combined list before the phrases are added, so earlier search
				// results do not mix with them.
				lvSelect.Clear();
				maa = null ;
				maa = new AdoActions() ;
				maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
				maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
				GetMaxRows() ;
				maa.MaxRows = mintMaxRows;
				// Phrases are filtered by the input language and shown in the combined list in
				// place of the per-language lists.
				maa.SqlString = "select sstring from Phrases where lettercode='" + mstrLetterCode + "'  order by sstring " ;
				maa.SelectDataView() ;
				mdv = maa.DataView ;
				// Each row's first column becomes one entry.
				foreach ( System.Data.DataRowView drv in mdv )
				{
					lvSelect.Items.Add(drv[0].ToString()) ;
				}
				// The letter list stays visible. A clicked phrase goes through
				// lvSelect_SelectedIndexChanged, so it is translated as one whole string when the
				// languages differ.
				this.lvSelect.Visible = true ;
				this.lvSelectPO.Visible = false ;
				this.lvSelectEN.Visible = false ;
				this.lvSelectFR.Visible = false ;
				this.lvSelectES.Visible = false ;
				this.lvSelectIT.Visible = false ;
				this.lvSelectDE.Visible = false ;
			}
		}

		private void btnProcessTextFiles_Click(object sender, System.EventArgs e)
		{
			// Cancelling the folder dialog ends the handler with nothing done.
			DialogResult thisResult = this.folderBrowserDialog1.ShowDialog();
			if ( thisResult == DialogResult.OK )
			{
				string strTemp = this.folderBrowserDialog1.SelectedPath ;
				// The run can still be cancelled here; nothing is written to the database before
				// OK.
				thisResult  = MessageBox.Show("Process all htm and/or txt files in " + strTemp + " and its subfolders? - Note that this could take a long time, and also that we really" +
						" strongly recommend that you backup/copy the database MouseWrite.mdb before doing this!!!","", MessageBoxButtons.OKCancel) ;
				if ( thisResult == DialogResult.OK )
				{
					this.Cursor = Cursors.WaitCursor ;
					FileStuff fstaa = new FileStuff() ;
					fstaa.DirectoryTarget = strTemp ;
					// htm files are gathered and written before txt files. The same FileStuff
					// instance is used for both passes, with its suffix switched in between.
					fstaa.FileSuffix = "htm";
					fstaa.Sample = 100 ;
					fstaa.GetAllWordsFreqsFromFolder() ;
					fstaa.WriteMdsToAccess() ;
					fstaa.FileSuffix = "txt";
					fstaa.Sample = 100 ;
					fstaa.GetAllWordsFreqsFromFolder() ;
					fstaa.WriteMdsToAccess() ;
					// The word lists on screen are not reloaded here; LoadLvSelects runs again
					// when txtMaxRows loses focus.
					this.Cursor = Cursors.Default ;
				}
			}
		}

		/// <summary>
		/// Reads txtMaxRows into mintMaxRows, kept within 50 to 1000. It is called before each
		/// query, so a changed value takes effect on the next one.
		/// </summary>
		private int GetMaxRows()
		{
			try
			{
				// For example, "20" becomes 50 and "5000" becomes 1000. Text that is not a number,
				// the empty string included, falls back to 270.
				mintMaxRows = Convert.ToInt32(this.txtMaxRows.Text);
			}
			catch
			{
				mintMaxRows = 270;
			}
			// Applied after the parse, so the clamp also covers the 270 fallback.
			if ( mintMaxRows < 50 )
				mintMaxRows = 50 ;
			if ( mintMaxRows > 1000 )
				mintMaxRows = 1000 ;
			return 0 ;
		}

		/// <summary>
		/// Fills all six per-language word lists from one query, sorts each by text, and gives each
		/// lvSelect's bounds. It also empties lvSelect, so any search results or phrases on show
		/// are lost. Returns 0.
		/// </summary>
		private int LoadLvSelects()
		{
			try
			{
				maa = null ;
				maa = new AdoActions() ;
				maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\MWrite.mdb;" + "User ID=Admin;" + "Password=" ;	
				maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb ;
				GetMaxRows() ;
				maa.MaxRows = mintMaxRows;
				// One row per word carries all six language columns. So every per-language list
				// gets the same top rows by NrOff, and each is re-sorted alphabetically
				// afterwards.
				maa.SqlString = "select SString, SString_DE, sstring_ES, sstring_FR,sstring_IT,  sstring_PO from MWrite order by nroff desc " ;
				// A failed load is shown, so empty word lists are not taken for the contents.
				if ( maa.SelectDataView() == null ) MessageBox.Show(maa.ErrorMessage) ;
				mdv = maa.DataView ;
				// Empties the combined list as well, so search results or phrases are not left
				// beside the reloaded lists.
				lvSelect.Clear();
				lvSelect.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectEN.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectFR.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectDE.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectIT.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectES.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectPO.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid ;
				lvSelectEN.Clear();
				lvSelectFR.Clear();
				lvSelectDE.Clear();
				lvSelectIT.Clear();
				lvSelectES.Clear();
				lvSelectPO.Clear();
				foreach ( System.Data.DataRowView drv in mdv )
				{
					// A DBNull column becomes an empty string through ToString, so a missing
					// translation shows as an empty entry.
					lvSelectEN.Items.Add(drv[0].ToString()) ;
					lvSelectDE.Items.Add(drv[1].ToString()) ;
					lvSelectES.Items.Add(drv[2].ToString()) ;
					lvSelectFR.Items.Add(drv[3].ToString()) ;
					lvSelectIT.Items.Add(drv[4].ToString()) ;
					lvSelectPO.Items.Add(drv[5].ToString()) ;
				}
			}
			catch{}
			// Runs even if the load above threw, so a partly filled list is still sorted and
			// placed.
			lvSelectEN.Sort();
			lvSelectDE.Sort();
			lvSelectES.Sort();
			lvSelectFR.Sort();
			lvSelectIT.Sort();
			lvSelectPO.Sort();
			// lvSelect must already be placed, because these bounds are copied from it.
			lvSelectEN.Top = lvSelect.Top ;
			lvSelectEN.Left = lvSelect.Left ;
			lvSelectEN.Height = lvSelect.Height ;
			lvSelectEN.Width = lvSelect.Width ;

			lvSelectFR.Top = lvSelect.Top ;
			lvSelectFR.Left = lvSelect.Left ;
			lvSelectFR.Height = lvSelect.Height ;
			lvSelectFR.Width = lvSelect.Width ;

			lvSelectDE.Top = lvSelect.Top ;
			lvSelectDE.Left = lvSelect.Left ;
			lvSelectDE.Height = lvSelect.Height ;
			lvSelectDE.Width = lvSelect.Width ;

			lvSelectIT.Top = lvSelect.Top ;
			lvSelectIT.Left = lvSelect.Left ;
			lvSelectIT.Height = lvSelect.Height ;
			lvSelectIT.Width = lvSelect.Width ;

			lvSelectES.Top = lvSelect.Top ;
			lvSelectES.Left = lvSelect.Left ;
			lvSelectES.Height = lvSelect.Height ;
			lvSelectES.Width = lvSelect.Width ;

			lvSelectPO.Top = lvSelect.Top ;
			lvSelectPO.Left = lvSelect.Left ;
			lvSelectPO.Height = lvSelect.Height ;
			lvSelectPO.Width = lvSelect.Width ;
			return 0 ;
		}

		/// <summary>
		/// Does nothing. The new value is read by GetMaxRows before the next query and when the box
		/// is left.
		/// </summary>
		private void txtMaxRows_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtMaxRows_Leave(object sender, System.EventArgs e)

		{
			// Leaving the box reloads the six word lists with the new row limit.
			this.Cursor = Cursors.WaitCursor ;
			// LoadLvSelects calls GetMaxRows again itself.
			GetMaxRows();
			LoadLvSelects();
			this.Cursor = Cursors.Default ;
		}

		/// <summary>
		/// Does nothing; lvAZ_Selected reads Value directly on every click.
		/// </summary>
		private void nudWordSearchLetters_ValueChanged(object sender, System.EventArgs e)
		{

		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Help.htm is resolved against the current directory and opened with its
				// associated program.
				System.Diagnostics.Process.Start("Help.htm") ;
			}
			catch
			{
				// Any failure to start the file is reported as a missing file in the current
				// directory.
				MessageBox.Show("File Help.htm is missing from the directory: " + Environment.CurrentDirectory) ;
			}
		}

		/// <summary>
		/// Opens the label's web address with the default handler for web links.
		/// </summary>
		private void lblDALLANO_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// A failure to start the browser is ignored.
				System.Diagnostics.Process.Start("http://www.mousetyper.example/MouseTyper/") ;
			}
			catch {}
		}

		/// <summary>
		/// Reads nudFontSize into mintFontSize and clamps it. The 2 set at load becomes 8, and 20
		/// would become 14. Returns 0.
		/// </summary>
		private int SetFontSizes()
		{
			try
			{
				// Convert.ToInt32 rounds a decimal to the nearest whole number, with ties to the
				// even one, so 12.5 gives 12.
				mintFontSize = Convert.ToInt32(this.nudFontSize.Value);
			}
			catch{}
			// The font size is kept between 8 and 14.
			if ( mintFontSize < 8 )
				mintFontSize = 8 ;
			else if ( mintFontSize > 14 )
				mintFontSize = 14 ;
			return 0 ;
		}
	}

}
