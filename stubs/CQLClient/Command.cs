// Stand-in for the database maker's .NET client library, not the real one: only the members that the
// two programs call. A Command sends its text to the server stand-in (stubs/CQLServer) over TCP.
using System.Data;
using System.IO;
using System.Net.Sockets;

namespace CQLClient
{
	public interface CommandProgressHandler
	{
		void OnProgress(int _progress);
	}

	public class Server
	{
		internal string host;
		internal int port;

		// The stand-in server has no sign-in, so the login and password go nowhere.
		public Server(string _host, int _port, string _login, string _password)
		{
			host = _host;
			port = _port;
		}
	}

	public class Command
	{
		public DataSet Results = new DataSet();
		public DataSet Errors = new DataSet();
		private Server server;
		private string text = "";
		private CommandProgressHandler handler;

		public Command(Server _server)
		{
			server = _server;
			AddTable(Results, "Results", "Result");
			AddTable(Errors, "Errors", "Error");
		}

		private static void AddTable(DataSet set, string name, string column)
		{
			DataTable table = set.Tables.Add(name);
			table.Columns.Add("Statement");
			table.Columns.Add(column);
		}

		public void AddStatement(string _statement)
		{
			text += _statement + "\n";
		}

		public void SetProgressHandler(CommandProgressHandler _handler)
		{
			handler = _handler;
		}

		// Sends the text, then reads the server's replies until 'Z': 'P' and a percentage, or 'R' (result)
		// or 'E' (error) with the statement and its text.
		public bool Run()
		{
			try
			{
				using (TcpClient client = new TcpClient(server.host, server.port))
				{
					BinaryWriter writer = new BinaryWriter(client.GetStream());
					BinaryReader reader = new BinaryReader(client.GetStream());
					writer.Write(text);
					for (char kind; (kind = reader.ReadChar()) != 'Z'; )
					{
						if (kind == 'P')
						{
							int progress = reader.ReadInt32();
							if (handler != null)
								handler.OnProgress(progress);
						}
						else
							(kind == 'R' ? Results : Errors).Tables[0].Rows.Add(reader.ReadString(), reader.ReadString());
					}
				}
			}
			catch (SocketException exc)
			{
				Errors.Tables[0].Rows.Add(text, exc.Message);
			}
			return Errors.Tables[0].Rows.Count == 0;
		}
	}
}
