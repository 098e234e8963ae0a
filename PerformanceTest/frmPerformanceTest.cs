/*
 * Loads generated time-series profiles into a CQL server and times each load. Clicking the run
 * button parses the port, profile count and day count, then builds one script per profile (create
 * or open the database, create the profile, set its type, then one put or set statement per day)
 * and runs it through a Command. The Command reports progress back through OnProgress. After each
 * run the elapsed time and row count are shown, and the grid shows the results or the errors.
 * RedoPreview shares the nProfiles and nDays fields with the click handler and recomputes the
 * expected row totals.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CQLClient;
using System.Text;

namespace PerformanceTest {
	public partial class frmPerformanceTest : System.Windows.Forms.Form, CommandProgressHandler {
		private System.Windows.Forms.Label lblNumberOfProfiles;
		private System.Windows.Forms.Label lblDaysPerProfile;
		private System.Windows.Forms.Label lblDbName;
		private System.Windows.Forms.TextBox txtNumberOfProfiles;
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.Label lblHost;
		private System.Windows.Forms.TextBox txtHost;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.GroupBox grpServer;
		private System.Windows.Forms.RadioButton btnIntervalLengthHr;
		private System.Windows.Forms.RadioButton btnIntervalLengthDay;
		private System.Windows.Forms.Button btnRunTest;
		private System.Windows.Forms.GroupBox grpTestParameters;
		private System.Windows.Forms.DataGrid gridResults;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.TextBox txtDaysPerProfile;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label2;
		private int nProfiles;
		private int nDays;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelPreview;
		private System.Windows.Forms.Label lblRowsPerSecond;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Standard Stuff
		public frmPerformanceTest()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		
		// CommandProgressHandler interface method
		public void OnProgress(int _progress) {
			// The value goes straight into the bar, so it must lie within the bar's Minimum to
			// Maximum range or the setter throws. Refresh repaints now instead of waiting for the
			// message loop.
			progressBar1.Value = _progress;
			progressBar1.Refresh();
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
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmPerformanceTest());
		}

		/// <summary>
		/// Fills the preview label from the starting control values when the form first loads.
		/// </summary>
		private void frmPerformanceTest_Load(object sender, System.EventArgs e) {
			RedoPreview(sender, e);
		}

		/// <summary>
		/// Returns _length comma-separated values formatted to two decimals. Each value is
		/// sin(6.23*_cycles*i/_length)*_size for i from 0 to _length-1, so the first value is
		/// sin(0) times _size.
		/// </summary>
		private string SineWaveString(int _length, double _cycles, double _size) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < _length; i++) {
				if (i > 0) {
					sb.Append(",");
				}
				// Builds _length values. The wave makes nSet/nProfiles cycles and the amplitude is
				// (nSet % 100) + 1. For example, nSet 5 of 10 gives half a cycle and amplitude 6,
				// and profile 0 is all 0.00.
				sb.Append((System.Math.Sin(6.23 * _cycles * i / _length) * _size).ToString("F2"));
			}
			return sb.ToString();
		}

		private void btnRunTest_Click(object sender, System.EventArgs e) {
			bool fSuccess;
			int nPort;
			int nSet;
			System.Text.StringBuilder sb;
			
			// Create server
			try
			{
				// ToUInt16 throws for non-numeric text and for anything outside 0 to 65535, and
				// the catch below turns both into the message.
				nPort = System.Convert.ToUInt16(txtPort.Text);
			}

			catch (Exception)
			{	
				MessageBox.Show("Illegal port!");
				return;
			}

			Server s = new Server(txtHost.Text, nPort, "my login", "my password");

			// Start checking text box values
			try
			{
				// These are fields, not locals, so RedoPreview and this handler share them. A
				// failed parse returns before the button is disabled.
				nProfiles = System.Convert.ToInt32(txtNumberOfProfiles.Text);
			}

			catch (Exception)
			{	
				MessageBox.Show("Illegal number of profiles!");
				return;
			}

			try
			{
				nDays = System.Convert.ToInt32(txtDaysPerProfile.Text);
			}
			catch (Exception)
			{	
				MessageBox.Show("Illegal number of days!");
				return;
			}
			// Done checking text box values

			btnRunTest.Enabled = false;
			// Each profile gets its own Command and script. Only profile 0 issues create database
			// and later ones issue open, so the database is created by the first run.
			for (nSet = 0; nSet < nProfiles; nSet++) {
				int j;
				int nRows = 0;
				// Every profile covers the same days from a fixed start day. start and end each
				// advance one day per pass, so each set statement spans one day.
				System.DateTime start = new System.DateTime(2003, 1, 1);
				System.DateTime end = new System.DateTime(2003, 1, 2);
				sb = new System.Text.StringBuilder();
				Command pc = new Command(s);
				pc.SetProgressHandler(this);
				if (nSet == 0) {
					sb.Append("create database " + txtDBName.Text + ";\n");
				}
				else {
					sb.Append("open database " + txtDBName.Text + ";\n");
				}
				System.String profile = "tstProfile" + nSet.ToString();
				sb.Append("TZ=Eastern;\n");
				sb.Append("create profile " + profile + ";\n");
				btnRunTest.Text = "Running " + profile;
				btnRunTest.Update();
				// Profiles 0 to 99 alternate between even and odd types, and every profile from
				// 100 on is typed over100.
				if (nSet < 100) {
					if ((nSet % 2) == 1) {
						sb.Append("set " + profile + ".type = \"odd\";\n");
					}
					else {
						sb.Append("set " + profile + ".type = \"even\";\n");
					}
				}
				else {
					sb.Append("set " + profile + ".type = \"over100\";\n");
				}
				// Hourly mode adds 24 values per day and daily mode adds one ranged set whose
				// value is the day index j. With neither button checked, no data statements are
				// added and nRows stays 0.
				for (j = 0; j < nDays; j++) {
					if (btnIntervalLengthHr.Checked)
					{
						sb.Append("put " + SineWaveString(24, ((double)nSet) / nProfiles, (nSet % 100) + 1) + " into " + profile + " at " + start.ToString("M/dd/yyyy") + " every 1 hours;\n");
						nRows += 24;
					}
					else
						if (btnIntervalLengthDay.Checked) {
							sb.Append("set " + profile + "[ " + start.ToString("M/dd/yyyy") + " to " + end.ToString("M/dd/yyyy") + "] = " + j.ToString() + ";\n");
							nRows++;
						}
					start = start.AddDays(1);
					end = end.AddDays(1);
				}
				pc.AddStatement(sb.ToString());
				// Only Run is timed, so building the script is not counted. The label shows total
				// milliseconds, not a rate.
				System.DateTime timeStart = System.DateTime.Now;
				fSuccess = pc.Run();
				System.TimeSpan dur = System.DateTime.Now.Subtract(timeStart);
				// Lets the label and grid repaint between profiles while this handler still
				// occupies the UI thread.
				Application.DoEvents();
				lblRowsPerSecond.Text = nRows + " rows in " + dur.TotalMilliseconds.ToString() + " ms";
				Application.DoEvents();
				if (fSuccess) {
					gridResults.DataSource = pc.Results.Tables[0];
				}
				else {
					gridResults.DataSource = pc.Errors.Tables[0];
					// Stops at the first failing profile and leaves its errors in the grid. The
					// button is still restored below.
					break;
				}

			}
			btnRunTest.Text = "Run Test";
			btnRunTest.Enabled = true;
		}

		private void progressBar1_Click(object sender, System.EventArgs e) {
		
		}

		/// <summary>
		/// Returns silently on unparsable input, leaving the old label text. For example, hourly
		/// mode with 10 profiles and 7 days gives 1,680 total rows in 10 sets of 168.
		/// </summary>
		private void RedoPreview(object sender, System.EventArgs e) {
			int intLength = 0;
			if (btnIntervalLengthHr.Checked) {
				intLength = 24;
			}
			else
				if (btnIntervalLengthDay.Checked) {
					intLength = 1;
				}
			try
			{
				nProfiles = System.Convert.ToInt32(txtNumberOfProfiles.Text);
			}
			catch (Exception)
			{	
				return;
			}


			try
			{
				nDays = System.Convert.ToInt32(txtDaysPerProfile.Text);
			}
			catch (Exception)
			{	
				return;
			}
			// Casting the first factor makes the whole product long, so large inputs do not
			// overflow int here.
			long nTotalRows = (long)nDays * nProfiles * intLength;
			int rowsPerCreateProfile = intLength * nDays;

			labelPreview.Text = "Write out " + nTotalRows.ToString("N0") + " total rows in " + nProfiles.ToString("N0") + " sets of " + rowsPerCreateProfile.ToString("N0");
		}
	}
}
