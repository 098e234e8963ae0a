#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using CQLClient;

#endregion

namespace winformsclientdemo
{
	/// <summary>
	/// This is a simple application to demonstrate the (.NET) CQL Client.
	/// </summary>
	public partial class frmCQLNetTest : System.Windows.Forms.Form
	{
		#region Global variables
		
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.Label lblCommand;
		private System.Windows.Forms.Button btnGo;
		private System.Windows.Forms.TextBox txtCommand;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		public frmCQLNetTest()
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
			// With disposing false the call comes from the finalizer, so managed members must not
			// be touched.
			if( disposing )
			{
				// This stays null unless the designer adds a component that needs disposing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// This runs on both paths so the base form always releases its window handle.
			base.Dispose( disposing );
		}
		#endregion

		#region Main
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for COM-based features such as the
		/// clipboard, drag-and-drop and common dialogs.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmCQLNetTest());
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// A port that is not a number is refused with a message. Only the first table of the
		/// results or errors is shown.
		/// </summary>
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			bool          success;
			int           nPort;

			// Create a new Server object, read from the UI
			if (!Int32.TryParse(txtPort.Text, out nPort))
			{
				MessageBox.Show("Illegal port!");
				return;
			}
			Server server = new Server(txtDomain.Text, nPort, "my login", "my password");

			// Create a new Command object, bind it to the server object
			Command command  = new Command(server);

			// Add our statement(s) to the command object
			command.AddStatement(txtCommand.Text);
			
			// Execute the command
			success = command.Run();
			
			// Check to see the result of the execution ...
			if (success) 
				// If it was executed successfully, display the results of the execution
				this.dataGrid1.DataSource = command.Results.Tables[0];
			else
				// Otherwise, display the error table returned from the execution
				this.dataGrid1.DataSource = command.Errors.Tables[0];		
		}
		#endregion

		private void frmCQLNetTest_Load(object sender, System.EventArgs e) {
		
		}
	}
}
