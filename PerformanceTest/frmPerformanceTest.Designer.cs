namespace PerformanceTest
{
	public partial class frmPerformanceTest
	{
		private void InitializeComponent()
		{
			this.grpServer = new System.Windows.Forms.GroupBox();
			this.lblHost = new System.Windows.Forms.Label();
			this.txtHost = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblDbName = new System.Windows.Forms.Label();
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.grpTestParameters = new System.Windows.Forms.GroupBox();
			this.lblNumberOfProfiles = new System.Windows.Forms.Label();
			this.txtNumberOfProfiles = new System.Windows.Forms.TextBox();
			this.lblDaysPerProfile = new System.Windows.Forms.Label();
			this.txtDaysPerProfile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnIntervalLengthHr = new System.Windows.Forms.RadioButton();
			this.btnIntervalLengthDay = new System.Windows.Forms.RadioButton();
			this.btnRunTest = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelPreview = new System.Windows.Forms.Label();
			this.lblRowsPerSecond = new System.Windows.Forms.Label();
			this.gridResults = new System.Windows.Forms.DataGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Text = "Writes test profiles into a database and times each batch.";
			this.grpServer.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblHost, this.txtHost, this.lblPort, this.txtPort, this.lblDbName, this.txtDBName});
			this.grpServer.Location = new System.Drawing.Point(8, 32);
			this.grpServer.Size = new System.Drawing.Size(256, 104);
			this.grpServer.Text = "Server";
			this.lblHost.Location = new System.Drawing.Point(8, 20);
			this.lblHost.Text = "Host:";
			this.txtHost.Location = new System.Drawing.Point(112, 20);
			this.txtHost.Text = "localhost";
			this.lblPort.Location = new System.Drawing.Point(8, 48);
			this.lblPort.Text = "Port:";
			this.txtPort.Location = new System.Drawing.Point(112, 48);
			this.txtPort.Text = "9000";
			this.lblDbName.Location = new System.Drawing.Point(8, 76);
			this.lblDbName.Text = "Database:";
			this.txtDBName.Location = new System.Drawing.Point(112, 76);
			this.txtDBName.Text = "tstDB";
			this.grpTestParameters.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblNumberOfProfiles, this.txtNumberOfProfiles, this.lblDaysPerProfile, this.txtDaysPerProfile,
				this.btnIntervalLengthHr, this.btnIntervalLengthDay});
			this.grpTestParameters.Location = new System.Drawing.Point(272, 32);
			this.grpTestParameters.Size = new System.Drawing.Size(256, 104);
			this.grpTestParameters.Text = "Test parameters";
			this.lblNumberOfProfiles.Location = new System.Drawing.Point(8, 20);
			this.lblNumberOfProfiles.Text = "Profiles:";
			this.txtNumberOfProfiles.Location = new System.Drawing.Point(112, 20);
			this.txtNumberOfProfiles.Text = "10";
			this.txtNumberOfProfiles.TextChanged += new System.EventHandler(this.RedoPreview);
			this.lblDaysPerProfile.Location = new System.Drawing.Point(8, 48);
			this.lblDaysPerProfile.Text = "Days per profile:";
			this.txtDaysPerProfile.Location = new System.Drawing.Point(112, 48);
			this.txtDaysPerProfile.Text = "30";
			this.txtDaysPerProfile.TextChanged += new System.EventHandler(this.RedoPreview);
			this.btnIntervalLengthHr.Checked = true;
			this.btnIntervalLengthHr.Location = new System.Drawing.Point(8, 74);
			this.btnIntervalLengthHr.Text = "Hourly";
			this.btnIntervalLengthHr.CheckedChanged += new System.EventHandler(this.RedoPreview);
			this.btnIntervalLengthDay.Location = new System.Drawing.Point(112, 74);
			this.btnIntervalLengthDay.Text = "Daily";
			this.btnIntervalLengthDay.CheckedChanged += new System.EventHandler(this.RedoPreview);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelPreview, this.lblRowsPerSecond});
			this.groupBox1.Location = new System.Drawing.Point(8, 144);
			this.groupBox1.Size = new System.Drawing.Size(520, 72);
			this.groupBox1.Text = "Preview and timing";
			this.labelPreview.AutoSize = true;
			this.labelPreview.Location = new System.Drawing.Point(8, 20);
			this.lblRowsPerSecond.AutoSize = true;
			this.lblRowsPerSecond.Location = new System.Drawing.Point(8, 44);
			this.btnRunTest.Location = new System.Drawing.Point(8, 224);
			this.btnRunTest.Size = new System.Drawing.Size(160, 23);
			this.btnRunTest.Text = "Run Test";
			this.btnRunTest.Click += new System.EventHandler(this.btnRunTest_Click);
			this.label2.Location = new System.Drawing.Point(176, 228);
			this.label2.Text = "Progress:";
			this.progressBar1.Location = new System.Drawing.Point(280, 224);
			this.progressBar1.Size = new System.Drawing.Size(248, 23);
			this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 256);
			this.label3.Text = "Results or errors of the last batch:";
			this.gridResults.Location = new System.Drawing.Point(8, 280);
			this.gridResults.Size = new System.Drawing.Size(520, 200);
			this.ClientSize = new System.Drawing.Size(536, 488);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.grpServer, this.grpTestParameters, this.groupBox1, this.btnRunTest,
				this.label2, this.progressBar1, this.label3, this.gridResults});
			this.Text = "CQL Performance Test";
			this.Load += new System.EventHandler(this.frmPerformanceTest_Load);
		}
	}
}
