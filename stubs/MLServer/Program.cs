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

	/// <summary>
	/// The host: it loads the plug-in and runs every plug-in call on one UI thread that has a
	/// Windows Forms message loop (the settings window and message boxes need it).
	/// </summary>
	public class Host
	{
		public readonly iPlugin Plugin;
		public readonly Server Server = new Server();
		public Control Ui;

		/// <summary>Loads the plug-in and creates FENVEZA.plugin by name, as CreateObject does.</summary>
		public Host(string dll)
		{
			Plugin = (iPlugin)Assembly.LoadFrom(dll).CreateInstance("FENVEZA.plugin");

			ManualResetEvent ready = new ManualResetEvent(false);
			Thread ui = new Thread(delegate()
			{
				Ui = new Control();
				IntPtr handle = Ui.Handle;
				ready.Set();
				Application.Run();
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			ready.WaitOne();
		}

		/// <summary>Runs a plug-in call on the UI thread; an exception out of it is printed and returned.</summary>
		public Exception Call(Action a)
		{
			Exception failure = null;
			Ui.Invoke((MethodInvoker)delegate
			{
				try { a(); }
				catch (Exception e) { failure = e; Console.WriteLine("plug-in call failed: " + e); }
			});
			return failure;
		}

		public void Start()
		{
			object serverRef = Server;
			Call(delegate { Console.WriteLine("doReference returned " + Plugin.doReference(ref serverRef)); });
			Call(delegate { Plugin.doStartup(""); });
		}

		static void Main(string[] args)
		{
			Trace.Listeners.Add(new ConsoleTraceListener());
			Host host = new Host(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FENVEZA.dll"));
			iPlugin plugin = host.Plugin;

			host.Start();
			Console.WriteLine("ready: FENVEZA|<command>, about, settings, vars [prefix], quit");
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				line = line.Trim();
				if (line.StartsWith("FENVEZA|", StringComparison.OrdinalIgnoreCase))
				{
					string command = line.Substring(8);
					host.Call(delegate { plugin.doCommand(command, "console"); });
				}
				else if (line == "about")
					host.Call(delegate { Console.WriteLine(plugin.doAbout().Replace('!', '\n').Replace('\r', '\n')); });
				else if (line == "settings")
					host.Call(delegate { plugin.doSettings(); });
				else if (line == "vars" || line.StartsWith("vars "))
					foreach (KeyValuePair<string, string> v in host.Server.Variables(line.Substring(4).Trim()))
						Console.WriteLine(v.Key + " = " + v.Value);
				else if (line != "")
					Console.WriteLine("unknown command: " + line);
			}
			host.Call(delegate { plugin.doShutdown(""); });
		}
	}
}
