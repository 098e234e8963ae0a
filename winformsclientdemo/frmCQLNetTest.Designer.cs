namespace winformsclientdemo
{
	public partial class frmCQLNetTest
	{
		private void InitializeComponent()
		{
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblCommand = new System.Windows.Forms.Label();
			this.btnGo = new System.Windows.Forms.Button();
			this.txtCommand = new System.Windows.Forms.TextBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblDomain.Location = new System.Drawing.Point(8, 8);
			this.lblDomain.Text = "Domain:";
			this.txtDomain.Location = new System.Drawing.Point(112, 8);
			this.txtDomain.Text = "localhost";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(220, 10);
			this.label1.Text = "Host and port of the CQL server";
			this.lblPort.Location = new System.Drawing.Point(8, 36);
			this.lblPort.Text = "Port:";
			this.txtPort.Location = new System.Drawing.Point(112, 36);
			this.txtPort.Text = "9000";
			this.lblCommand.Location = new System.Drawing.Point(8, 64);
			this.lblCommand.Text = "Command:";
			this.txtCommand.Location = new System.Drawing.Point(112, 64);
			this.txtCommand.Multiline = true;
			this.txtCommand.Size = new System.Drawing.Size(408, 100);
			this.btnGo.Location = new System.Drawing.Point(112, 172);
			this.btnGo.Text = "Go";
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(200, 177);
			this.label2.Text = "Each statement ends with ;";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 204);
			this.label3.Text = "Results or errors:";
			this.dataGrid1.Location = new System.Drawing.Point(8, 224);
			this.dataGrid1.Size = new System.Drawing.Size(512, 220);
			this.ClientSize = new System.Drawing.Size(528, 452);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblDomain, this.txtDomain, this.label1, this.lblPort, this.txtPort, this.lblCommand,
				this.txtCommand, this.btnGo, this.label2, this.label3, this.dataGrid1});
			this.Text = "CQL .NET Client Demo";
			this.Load += new System.EventHandler(this.frmCQLNetTest_Load);
		}
	}
}
