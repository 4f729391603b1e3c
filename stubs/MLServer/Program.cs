// Stand-in for MLServer, the home-automation server that loads FENVEZA (a host program that
// can't be had here). It plays the host's part and no more: it loads FENVEZA.dll, creates
// FENVEZA.plugin by name, hands it a server object, keeps the variables the plug-in sets and
// passes the commands typed on standard input to the plug-in.
//   mono MLServer.exe [path to FENVEZA.dll]
// Commands: FENVEZA|<command>, about, settings, vars [prefix], quit
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FENVEZA;

namespace MLServer
{
	/// <summary>
	/// The server object the plug-in calls by name (Type.InvokeMember).
	/// </summary>
	public class Server
	{
		private Dictionary<string, string> variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string getVariable(string name)
		{
			lock (variables)
			{
				string value;
				return variables.TryGetValue(name, out value) ? value : "";
			}
		}

		public string setVariable(string name, string value)
		{
			lock (variables)
				variables[name] = value;
			Console.WriteLine(name + " = " + value);
			return "";
		}

		public string deleteVariable(string name)
		{
			lock (variables)
				variables.Remove(name);
			Console.WriteLine(name + " deleted");
			return "";
		}

		public string LogMLEvent(string name, string text)
		{
			Console.WriteLine("event " + name + ": " + text);
			return "";
		}

		public string cmdReceive(string text)
		{
			Console.WriteLine("command received: " + text);
			return "";
		}

		public string cmdReceivePush(string text)
		{
			Console.WriteLine("command pushed: " + text);
			return "";
		}

		/// <summary>The host's own listing of its variables, for the vars command.</summary>
		public SortedDictionary<string, string> Variables(string prefix)
		{
			SortedDictionary<string, string> list = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			lock (variables)
				foreach (KeyValuePair<string, string> v in variables)
					if (v.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
						list[v.Key] = v.Value;
			return list;
		}
	}

	public static class Host
	{
		/// <summary>Loads the plug-in and creates FENVEZA.plugin by name, as CreateObject does.</summary>
		public static iPlugin Load(string dll)
		{
			return (iPlugin)Assembly.LoadFrom(dll).CreateInstance("FENVEZA.plugin");
		}

		[STAThread]
		static void Main(string[] args)
		{
			Trace.Listeners.Add(new ConsoleTraceListener());
			iPlugin plugin = Load(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FENVEZA.dll"));
			Server server = new Server();
			object serverRef = server;

			// Every plug-in call runs on this UI thread, inside a Windows Forms message loop.
			Control ui = new Control();
			IntPtr handle = ui.Handle;
			Action<Action> call = delegate(Action a)
			{
				ui.Invoke((MethodInvoker)delegate
				{
					try { a(); }
					catch (Exception e) { Console.WriteLine("plug-in call failed: " + e); }
				});
			};

			Thread input = new Thread(delegate()
			{
				call(delegate { Console.WriteLine("doReference returned " + plugin.doReference(ref serverRef)); });
				call(delegate { plugin.doStartup(""); });
				Console.WriteLine("ready: FENVEZA|<command>, about, settings, vars [prefix], quit");
				string line;
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				{
					line = line.Trim();
					if (line.StartsWith("FENVEZA|", StringComparison.OrdinalIgnoreCase))
					{
						string command = line.Substring(8);
						call(delegate { plugin.doCommand(command, "console"); });
					}
					else if (line == "about")
						call(delegate { Console.WriteLine(plugin.doAbout().Replace('!', '\n').Replace('\r', '\n')); });
					else if (line == "settings")
						call(delegate { plugin.doSettings(); });
					else if (line == "vars" || line.StartsWith("vars "))
						foreach (KeyValuePair<string, string> v in server.Variables(line.Substring(4).Trim()))
							Console.WriteLine(v.Key + " = " + v.Value);
					else if (line != "")
						Console.WriteLine("unknown command: " + line);
				}
				call(delegate { plugin.doShutdown(""); });
				call(delegate { Application.ExitThread(); });
			});
			input.IsBackground = true;
			input.Start();

			Application.Run();
		}
	}
}
