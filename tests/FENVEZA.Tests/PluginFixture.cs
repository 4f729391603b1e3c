using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using MLServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENVEZA.Tests
{
	/// <summary>
	/// The ISY stand-in on a free loopback port, the registry pointing at it, and the plug-in
	/// started by the MLServer stand-in's host. The plug-in keeps its node list in static
	/// fields, so every test that needs it shares this one start. A start with a wrong
	/// password is made first, and its outcome kept for the start-up test.
	/// </summary>
	public class PluginFixture : IDisposable
	{
		public const string Key = @"SOFTWARE\Cinemar\FENVEZA";
		public readonly string Dll = typeof(plugin).Assembly.Location;
		public readonly int Port;
		public Host Host;
		public string WrongPasswordLog;
		public int WrongPasswordVariables;

		Process isy;
		string registry = Path.Combine(Path.GetTempPath(), "fenveza-tests-" + Process.GetCurrentProcess().Id);
		List<string> isyLines = new List<string>();

		public PluginFixture()
		{
			// A registry of the tests' own (Mono keeps HKLM in files under this path).
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);

			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();

			string dir = Path.GetDirectoryName(Dll);
			isy = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "ISY.exe") + "\" " + Port + " \""
				+ Path.Combine(dir, "home.xml") + "\"")
			{ UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
			isy.OutputDataReceived += (s, e) => { if (e.Data != null) lock (isyLines) isyLines.Add(e.Data); };
			isy.BeginOutputReadLine();
			Until(() => IsyLines().Any(l => l.Contains("listening")), "the ISY stand-in to listen");

			RegistryKey key = Registry.LocalMachine.CreateSubKey(Key);
			key.SetValue("ip_address", "127.0.0.1:" + Port);
			key.SetValue("username", "admin");
			key.SetValue("password", "wrong");

			Host wrong = new Host(Dll);
			wrong.Start();
			WrongPasswordLog = isy_logger.ToString();
			WrongPasswordVariables = wrong.Server.Variables("FENVEZA_").Keys.Count(k => k.EndsWith("_alias"));

			key.SetValue("password", "salt&pepper");
			Host = new Host(Dll);
			Host.Start();
			// Ready once the devices' first status events are in and the scenes were worked out.
			Until(() => isy_logger.ToString().Contains("SceneInit process finished."), "the scene initialisation", 120);
		}

		public void Dispose()
		{
			isy.Kill();
			try
			{
				Directory.Delete(registry, true);
			}
			catch (IOException)
			{
				// Mono may still be writing a registry key there; the temporary folder stays.
			}
		}

		public plugin Plugin
		{
			get { return (plugin)Host.Plugin; }
		}

		internal isy Isy
		{
			get { return (isy)typeof(plugin).GetField("m_isy_info", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Plugin); }
		}

		/// <summary>A command as MLServer passes it, on the host's UI thread.</summary>
		public void Command(string command)
		{
			Assert.Null(Host.Call(() => Host.Plugin.doCommand(command, "test")));
		}

		/// <summary>A line typed into the ISY stand-in: one event to every subscriber.</summary>
		public void TypeIntoIsy(string line)
		{
			isy.StandardInput.WriteLine(line);
			isy.StandardInput.Flush();
		}

		public string[] IsyLines()
		{
			lock (isyLines)
				return isyLines.ToArray();
		}

		/// <summary>How many device or scene commands the stand-in has received.</summary>
		public int IsyCommands()
		{
			return IsyLines().Count(l => l.Contains(" -> "));
		}

		public void WaitForIsy(string line)
		{
			Until(() => IsyLines().Contains(line), "the ISY stand-in to print " + line);
		}

		public string Var(string name)
		{
			return Host.Server.getVariable(name);
		}

		/// <summary>The FENVEZA_&lt;id&gt;_ prefix of a device, scene or program.</summary>
		public string Prefix(string address)
		{
			return "FENVEZA_" + Plugin.GetID(address) + "_";
		}

		public void WaitForVar(string name, string value)
		{
			Until(() => Var(name) == value, name + " = " + value + " (is " + Var(name) + ")");
		}

		public static void Until(Func<bool> condition, string what, int seconds = 10)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("waited for " + what);
				Thread.Sleep(50);
			}
		}
	}

	[CollectionDefinition("plugin")]
	public class PluginCollection : ICollectionFixture<PluginFixture>
	{
	}
}
