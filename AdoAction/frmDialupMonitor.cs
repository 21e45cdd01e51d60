/*
 * Shows one of five report queries from DialupMonitor.mdb in the current directory in a grid,
 * cycling to the next on each button press, and on a timer calls DoStuff on a DialupMonitor object
 * with the seconds-per-unit value. That value is read from App.ini when the form loads and read
 * again after each save. If the value cannot be parsed, 60 is used. The form refuses to close
 * until the Stop Monitor button is confirmed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace AdoAction
{
	/// <summary>
	/// Summary description for frmDialupMonitor.
	/// </summary>
	public class frmDialupMonitor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button btnChangeReport;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TextBox txtSeconds;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Seconds per charging unit. Only LoadParametersFromFile sets it, and each timer tick
		/// copies it to the monitor.
		/// </summary>
		private int mintSecondsPerUnit = 0;
		/// <summary>
		/// Report index from 0 to 4. ToggleReport increments it before choosing a report, so the
		/// first report shown at load is index 1.
		/// </summary>
		private int mintCounter = 0;


		private DialupMonitor mdm = new DialupMonitor();
		private AdoActions maa = new AdoActions();
		public frmDialupMonitor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		private void btnChangeReport_Click(object sender, System.EventArgs e)
		{
			int	intRetVal = 0;

			intRetVal = ToggleReport();
		}

		/// <summary>
		/// Builds a new AdoActions each call, advances the index, runs the chosen stored query and
		/// binds the resulting DataView to the grid. Always returns 0.
		/// </summary>
		private int ToggleReport()
		{
			maa = null;
			maa = new AdoActions();

			maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\DialupMonitor.mdb;User ID=Admin;Password=";
			maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;

			mintCounter = mintCounter + 1;
			// Wraps the index so the sequence runs 1, 2, 3, 4, 0, 1 and so on: a value of 5 resets
			// to 0.
			if (mintCounter > 4)
			{

				mintCounter = 0;

			}
			
			
			if (mintCounter == 0)
			{
				maa.SqlString = "exec DailySums";
			}
			else if (mintCounter == 1)
			{
				maa.SqlString = "exec LineReport";

			}
			else if (mintCounter == 2)
			{
				maa.SqlString = "exec DailyUserSums";

			}
			else if (mintCounter == 3)
			{
				maa.SqlString = "exec MonthlyUserSums";

			}
			else
			{
				maa.SqlString = "exec MonthlySums";
			}

			Debug.WriteLine(maa.SqlString);
			maa.SelectDataView();
			dataGrid1.DataSource = maa.DataView;
			// Only the grid keeps the DataView after this, through its DataSource.
			maa = null;

			return 0;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnChangeReport = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.txtSeconds = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 48);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 120;
			this.dataGrid1.Size = new System.Drawing.Size(360, 264);
			this.dataGrid1.TabIndex = 0;
			// 
			// btnChangeReport
			// 
			this.btnChangeReport.Location = new System.Drawing.Point(8, 8);
			this.btnChangeReport.Name = "btnChangeReport";
			this.btnChangeReport.Size = new System.Drawing.Size(96, 24);
			this.btnChangeReport.TabIndex = 1;
			this.btnChangeReport.Text = "Toggle Reports";
			this.btnChangeReport.Click += new System.EventHandler(this.btnChangeReport_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(112, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 24);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Stop Monitor!";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 5000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// txtSeconds
			// 
			this.txtSeconds.Location = new System.Drawing.Point(288, 8);
			this.txtSeconds.Name = "txtSeconds";
			this.txtSeconds.Size = new System.Drawing.Size(32, 20);
			this.txtSeconds.TabIndex = 3;
			this.txtSeconds.Text = "";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(320, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 24);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save Value";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lblSeconds
			// 
			this.lblSeconds.Location = new System.Drawing.Point(216, 8);
			this.lblSeconds.Name = "lblSeconds";
			this.lblSeconds.Size = new System.Drawing.Size(72, 24);
			this.lblSeconds.TabIndex = 5;
			this.lblSeconds.Text = "Seconds/Unit";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(400, 8);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(152, 24);
			this.linkLabel1.TabIndex = 6;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "http://www.toolsite.example/";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// frmDialupMonitor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 334);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.lblSeconds);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtSeconds);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnChangeReport);
			this.Controls.Add(this.dataGrid1);
			this.Name = "frmDialupMonitor";
			this.Text = "DialupMonitor  - *** All Rights Reserved *** - http://www.toolsite.example/ - author@mail.example";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDialupMonitor_Closing);
			this.SizeChanged += new System.EventHandler(this.frmDialupMonitor_SizeChanged);
			this.Load += new System.EventHandler(this.frmDialupMonitor_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmDialupMonitor_Load(object sender, System.EventArgs e)
		{
			int	intRetVal = 0;

			intRetVal = ToggleReport();

			// Keeps a 50-pixel horizontal margin and a 100-pixel vertical margin around the grid.
			// SizeChanged applies the same margins.
			dataGrid1.Width = this.Width -50;
			dataGrid1.Height = this.Height - 100;

			LoadParametersFromFile();
			txtSeconds.Text = mintSecondsPerUnit.ToString();

		  		
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 300;
			this.toolTip1.ReshowDelay = 300;
			this.toolTip1.ShowAlways = true;
			this.toolTip1.SetToolTip(this.dataGrid1, "This data is stored in an MS Access database DialupMonitor.mdb and can be also analysed and manipulated from there....");
			this.toolTip1.SetToolTip(this.txtSeconds, "If the units by which you are charged for connection are 3 minutes, then this value should be set at 180; 1 minute = 60.... etc... ");
			this.toolTip1.SetToolTip(this.lblSeconds, "If the units by which you are charged for connection are 3 minutes, then this value should be set at 180; 1 minute = 60.... etc... ");
			this.toolTip1.SetToolTip(this.btnSave, "If the units by which you are charged for connection are 3 minutes, then this value should be set at 180; 1 minute = 60.... etc... ");
			
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stops the timer while DoStuff runs so no further tick is raised during the call. The
			// designer sets the first tick to 5000 ms, and every later tick comes after 10000 ms.
			timer1.Enabled=false;
			this.Cursor = Cursors.WaitCursor;
			mdm.SecondsPerUnit = mintSecondsPerUnit;
			mdm.DoStuff();
			timer1.Interval = 10000;
			timer1.Enabled=true;
			this.Cursor = Cursors.Default;
		}

		private void frmDialupMonitor_SizeChanged(object sender, System.EventArgs e)
		{
			dataGrid1.Width = this.Width -50;
			dataGrid1.Height = this.Height - 100;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show("This will stop monitoring if you continue!!", "", MessageBoxButtons.OKCancel);
			if (dr == DialogResult.OK)
			{

				// The Closing handler treats a cleared ControlBox as consent. Without this step
				// the Close call below would be cancelled.
				this.ControlBox = false;
				this.Close();
			}
		}

		private void frmDialupMonitor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// While the control box is shown, every close request is cancelled, including the
			// title-bar button. Only a confirmed Stop Monitor click gets past this check.
			if (this.ControlBox)
			{

				e.Cancel = true;
			}
		}

		public int SaveParametersToFile()
		{
			int	intRetVal = 0;

			ParameterFiles objParameterFiles = new ParameterFiles();
			objParameterFiles.ParameterFileName = Environment.CurrentDirectory +  @"\App.ini";
			objParameterFiles.ParameterName = "SecondsPerUnit";
			// The text box contents are written as they are, without checking that they form a
			// number. The running monitor then loads the saved value, so the next tick uses it; a
			// bad value falls back to 60.
			objParameterFiles.ParameterStringValue = txtSeconds.Text;
			intRetVal = objParameterFiles.WriteRewriteStringValue();
			// Reloads the value so mintSecondsPerUnit matches what was just saved, with the same
			// fallback to 60.
			LoadParametersFromFile();

			return intRetVal;

		}

		public int LoadParametersFromFile()
		{
			int	intRetVal = 0;

			ParameterFiles objParameterFiles = new ParameterFiles();
			objParameterFiles.ParameterFileName = Environment.CurrentDirectory +  @"\App.ini";
			objParameterFiles.ParameterName = "SecondsPerUnit";
			intRetVal = objParameterFiles.GetStringValue();
			// Sets the default before parsing. Text such as "abc" makes Convert.ToInt32 throw, and
			// the empty catch keeps 60. The method returns the result of GetStringValue, not
			// whether the parse succeeded.
			mintSecondsPerUnit = 60;
			try
			{

				mintSecondsPerUnit = Convert.ToInt32(objParameterFiles.ParameterStringValue);
			}
			catch
			{
			}

			return intRetVal;

		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveParametersToFile();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the address with the system's default handler for web links.
			Process.Start("http://www.toolsite.example/");
		}
	}
}
