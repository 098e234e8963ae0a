/*
 * Drives both forms against the in-memory CQLServer, which a background thread serves on a
 * loopback port chosen once for the whole test run. Private controls and click handlers are
 * reached by reflection. Text boxes are filled in, the handler is invoked directly on the test
 * thread, and the grid's DataSource is read back as the results or errors table. The server keeps
 * its databases in a static dictionary that outlives each connection, so every test uses database
 * names that no other test creates, and parallel test runs are turned off.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests
{
	// A free loopback port that the system picks from its ephemeral range, above 32767.
	static readonly int port = StartServer();

	/// <summary>
	/// Port 0 lets the system choose a port, which is read back from LocalEndpoint after Start. The
	/// thread is a background one, so it does not keep the test process alive.
	/// </summary>
	static int StartServer()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() => CQLServer.Program.Serve(listener)) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static T Get<T>(Form form, string field)
	{
		return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	static void Set(Form form, string textBox, object text)
	{
		Get<TextBox>(form, textBox).Text = text.ToString();
	}

	static void Click(Form form, string handler)
	{
		form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
	}

	static DataTable Go(string command, object serverPort)
	{
		using (Form form = new winformsclientdemo.frmCQLNetTest())
		{
			Set(form, "txtPort", serverPort);
			Set(form, "txtCommand", command);
			Click(form, "btnGo_Click");
			return (DataTable)Get<DataGrid>(form, "dataGrid1").DataSource;
		}
	}

	[Fact]
	public void DemoShowsResultsOrErrors()
	{
		DataTable results = Go("create database demo;\ncreate profile p;\nput 1,2,3 into p at 1/01/2003 every 1 hours;", port);
		Assert.Equal(3, results.Rows.Count);
		Assert.Equal("p holds 3 rows", results.Rows[2]["Result"]);
		Assert.Equal("No database nosuch", Go("open database nosuch;", port).Rows[0]["Error"]);
		// The test expects nothing to listen on port 1. The failed connection lands in the Errors
		// table, and the grid then shows that table.
		Assert.Equal("Errors", Go("open database demo;", 1).TableName);
		Form box = null;
		// A WinForms timer ticks only while a message loop runs, which happens inside Go. There it
		// closes the newest form in Application.OpenForms so that Go can return. For an empty
		// port, the grid is expected to stay unset.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Enabled = true };
		timer.Tick += delegate { timer.Dispose(); box = Application.OpenForms[Application.OpenForms.Count - 1]; box.Close(); };
		Assert.Null(Go("open database demo;", ""));
		Assert.NotNull(box);
	}

	// The last row shown: the first error, after which nothing runs.
	[Theory]
	[InlineData("create profile r; bogus", "No database is open")]
	[InlineData("create database twice; create profile r; create profile r; bogus", "Profile r exists")]
	[InlineData("create database missing; set r.type = \"odd\"; bogus", "No profile r")]
	[InlineData("create database unknown; drop profile r; create database unknown", "Unknown statement")]
	public void ServerRules(string command, string last)
	{
		// Column 1 is either Result or Error. Each connection starts with no open database, and
		// the first failing statement stops the run, so the trailing statements never execute.
		DataTable table = Go(command, port);
		Assert.Equal(last, table.Rows[table.Rows.Count - 1][1]);
	}

	[Fact]
	public void PreviewFollowsTheParameters()
	{
		using (Form form = new PerformanceTest.frmPerformanceTest())
		{
			form.Show();
			Label preview = Get<Label>(form, "labelPreview");
			// With the defaults, 30 days × 24 hours gives 720 rows per profile, and 10 profiles
			// give 7,200 rows in total.
			Assert.Equal("Write out 7,200 total rows in 10 sets of 720", preview.Text);
			Get<RadioButton>(form, "btnIntervalLengthDay").Checked = true;
			Assert.Equal("Write out 300 total rows in 10 sets of 30", preview.Text);
			Get<RadioButton>(form, "btnIntervalLengthHr").Checked = true;
			Set(form, "txtNumberOfProfiles", 100000);
			Set(form, "txtDaysPerProfile", 1000);
			// The total of 100,000 × 1,000 × 24 = 2,400,000,000 exceeds Int32.MaxValue, so the
			// preview must not compute the total in an int.
			Assert.Equal("Write out 2,400,000,000 total rows in 100,000 sets of 24,000", preview.Text);
		}
	}

	static object LastRow(Form form, string database, string interval)
	{
		Set(form, "txtPort", port);
		Set(form, "txtDBName", database);
		Set(form, "txtNumberOfProfiles", 3);
		Set(form, "txtDaysPerProfile", 2);
		Get<RadioButton>(form, interval).Checked = true;
		Click(form, "btnRunTest_Click");
		Assert.Equal("Run Test", Get<Button>(form, "btnRunTest").Text);
		DataTable table = (DataTable)Get<DataGrid>(form, "gridResults").DataSource;
		return table.Rows[table.Rows.Count - 1][1];
	}

	[Fact]
	public void PerformanceTestWritesEachProfile()
	{
		using (Form form = new PerformanceTest.frmPerformanceTest())
		{
			// Two days at hourly intervals give 48 rows per profile. Switching to daily intervals
			// gives 2 rows per profile.
			Assert.Equal("tstProfile2 holds 48 rows", LastRow(form, "perfHourly", "btnIntervalLengthHr"));
			Assert.Equal(100, Get<ProgressBar>(form, "progressBar1").Value);
			Assert.StartsWith("48 rows in", Get<Label>(form, "lblRowsPerSecond").Text);
			Assert.Equal("tstProfile2 holds 2 rows", LastRow(form, "perfDaily", "btnIntervalLengthDay"));
			// Databases outlive connections, so a second run against perfDaily ends with the error
			// that the database already exists.
			Assert.Equal("Database perfDaily exists", LastRow(form, "perfDaily", "btnIntervalLengthDay"));
		}
	}
}
