// Stand-in for the database maker's CQL server, not the real one: it keeps its databases in memory and
// runs only the statements that the two programs write. Start: CQLServer.exe [port], 9000 by default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace CQLServer
{
	class Profile
	{
		public Dictionary<string, string> Attributes = new Dictionary<string, string>();
		// A row is a span of time with its value, keyed by its start.
		public Dictionary<DateTime, Tuple<DateTime, double>> Rows = new Dictionary<DateTime, Tuple<DateTime, double>>();
	}

	public class Program
	{
		private static Dictionary<string, Dictionary<string, Profile>> databases = new Dictionary<string, Dictionary<string, Profile>>();
		private Dictionary<string, Profile> open;
		private string[] g;

		static void Main(string[] args)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? Convert.ToInt32(args[0]) : 9000);
			listener.Start();
			Serve(listener);
		}

		// Serves one connection at a time; each one carries one command and has its own open database.
		public static void Serve(TcpListener listener)
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					new Program().Run(new BinaryReader(stream).ReadString(), new BinaryWriter(stream));
				}
			}
		}

		private void Run(string command, BinaryWriter writer)
		{
			string[] statements = Array.FindAll(Array.ConvertAll(command.Split(';'), s => s.Trim()), s => s.Length > 0);
			for (int i = 0; i < statements.Length; i++)
			{
				string result, error = null;
				try
				{
					result = Execute(statements[i]);
				}
				catch (Exception exc)
				{
					result = error = exc.Message;
				}
				writer.Write('P');
				writer.Write((i + 1) * 100 / statements.Length);
				writer.Write(error == null ? 'R' : 'E');
				writer.Write(statements[i]);
				writer.Write(result);
				if (error != null)
					break;
			}
			writer.Write('Z');
		}

		private string Execute(string statement)
		{
			if (Is(statement, @"create\s+database\s+(\w+)"))
			{
				if (databases.ContainsKey(g[1]))
					throw new Exception("Database " + g[1] + " exists");
				open = databases[g[1]] = new Dictionary<string, Profile>();
				return "Database " + g[1] + " created";
			}
			if (Is(statement, @"open\s+database\s+(\w+)"))
			{
				if (!databases.TryGetValue(g[1], out open))
					throw new Exception("No database " + g[1]);
				return "Database " + g[1] + " opened";
			}
			if (Is(statement, @"TZ\s*=\s*(\S+)"))
				return "Time zone " + g[1];
			if (Is(statement, @"create\s+profile\s+(\w+)"))
			{
				if (Open().ContainsKey(g[1]))
					throw new Exception("Profile " + g[1] + " exists");
				open[g[1]] = new Profile();
				return "Profile " + g[1] + " created";
			}
			if (Is(statement, @"set\s+(\w+)\.(\w+)\s*=\s*""(.*)"""))
			{
				Find(g[1]).Attributes[g[2]] = g[3];
				return g[1] + "." + g[2] + " = " + g[3];
			}
			Profile profile;
			if (Is(statement, @"put\s+(.+)\s+into\s+(\w+)\s+at\s+(\S+)\s+every\s+(\d+)\s+hours"))
			{
				profile = Find(g[2]);
				double[] values = Array.ConvertAll(g[1].Split(','), Number);
				DateTime at = Date(g[3]);
				int hours = int.Parse(g[4], CultureInfo.InvariantCulture);
				for (int i = 0; i < values.Length; i++)
					profile.Rows[at.AddHours(i * hours)] = Tuple.Create(at.AddHours((i + 1) * hours), values[i]);
				return g[2] + " holds " + profile.Rows.Count + " rows";
			}
			if (Is(statement, @"set\s+(\w+)\s*\[\s*(\S+)\s+to\s+(\S+)\s*\]\s*=\s*(\S+)"))
			{
				profile = Find(g[1]);
				profile.Rows[Date(g[2])] = Tuple.Create(Date(g[3]), Number(g[4]));
				return g[1] + " holds " + profile.Rows.Count + " rows";
			}
			throw new Exception("Unknown statement");
		}

		// Matches the whole statement, keywords in any case, and keeps its groups in g.
		private bool Is(string statement, string pattern)
		{
			Match m = Regex.Match(statement, "^" + pattern + "$", RegexOptions.IgnoreCase);
			g = new string[m.Groups.Count];
			for (int i = 0; i < g.Length; i++)
				g[i] = m.Groups[i].Value;
			return m.Success;
		}

		private Dictionary<string, Profile> Open()
		{
			if (open == null)
				throw new Exception("No database is open");
			return open;
		}

		private Profile Find(string name)
		{
			Profile profile;
			if (!Open().TryGetValue(name, out profile))
				throw new Exception("No profile " + name);
			return profile;
		}

		private static DateTime Date(string text)
		{
			return DateTime.ParseExact(text, "M/d/yyyy", CultureInfo.InvariantCulture);
		}

		private static double Number(string text)
		{
			return double.Parse(text, CultureInfo.InvariantCulture);
		}
	}
}
