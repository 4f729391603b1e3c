using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MLServer;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace FENVEZA.Tests
{
	/// <summary>Runs a class's tests in the order of their names.</summary>
	public class ByName : ITestCaseOrderer
	{
		public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			// Ordinal order compares character codes, so a "Job10_" name would sort before
			// "Job2_". The single-digit numbers are what keep Job1 to Job9 in sequence.
			return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
		}
	}

	/// <summary>One test a job (shared DESIGN.md), through the plug-in as the host joins it.</summary>
	[Collection("plugin")]
	[TestCaseOrderer("FENVEZA.Tests.ByName", "FENVEZA.Tests")]
	public class JobTests
	{
		/// <summary>
		/// The same fixture instance serves every test in the "plugin" collection, so changes made
		/// here carry over to the next job.
		/// </summary>
		readonly PluginFixture f;

		public JobTests(PluginFixture fixture)
		{
			f = fixture;
		}

		[Fact]
		public void Job1_LoadAndAbout()
		{
			// This is a fresh host that is never started, not the fixture's host. Its server is
			// handed over by ref, the same way a host passes it at load.
			Host host = new Host(f.Dll);
			object server = host.Server;
			int reference = 0;
			string about = null;

			host.Call(() => reference = host.Plugin.doReference(ref server));
			host.Call(() => about = host.Plugin.doAbout());

			// The about text has six fields separated by '!'. Field 1 is the version, field 2
			// lists the commands, and field 5 starts with the family name.
			Assert.Equal(18, reference);
			Assert.Equal("yes", host.Server.getVariable("fenveza_starting"));
			string[] fields = about.Split('!');
			Assert.Equal(6, fields.Length);
			Assert.Contains("FENVEZA", fields[0]);
			Assert.Equal(plugin.Version, fields[1]);
			Assert.Contains("FENVEZA|fenveza_22~RunIf", fields[2]);
			Assert.StartsWith("FENVEZA|", fields[5]);
		}

		[Fact]
		public void Job2_StartUp()
		{
			// Once the fixture's full start-up has completed, the flag reads "no". Job1 checks the
			// "yes" it shows right after doReference.
			Assert.Equal("no", f.Var("fenveza_starting"));
			// Each row holds an address, its alias and its model. Prefix turns the address into
			// FENVEZA_<id>_ through the plug-in's id mapping.
			string[,] published = { { "1 AF C0 1", "Hall Light", "TYPE_DIMMER" }, { "2 B1 D4 1", "Porch Lamp", "TYPE_RELAY" },
				{ "3 C2 E5 3", "Keypad C", "TYPE_KEYPAD" }, { "4 D3 F6 1", "Thermostat", "TYPE_CLIMATE" },
				{ "20001", "Movie Time", "TYPE_SCENE" }, { "20002", "Empty Scene", "TYPE_SCENE" },
				{ "NR_1", "Garage Door", "TYPE_NETWORK" } };
			for (int i = 0; i < published.GetLength(0); i++)
			{
				string prefix = f.Prefix(published[i, 0]);
				Assert.Equal(published[i, 1], f.Var(prefix + "alias"));
				Assert.Equal(published[i, 0], f.Var(prefix + "id"));
				Assert.Equal(published[i, 2], f.Var(prefix + "model"));
				Assert.NotEqual("", f.Var(prefix + "ts"));
			}
			Assert.Equal("72°", f.Var(f.Prefix("4 D3 F6 1") + "status"));
			Assert.Equal("Downstairs", f.Isy.FindNode("Hall Light").Folder);

			// Programs and the weather module get their ids at start-up too.
			RegistryKey mapping = Registry.LocalMachine.OpenSubKey(PluginFixture.Key + @"\Mapping");
			foreach (string address in new string[] { "1", "26", "27", "21020" })
				Assert.NotNull(mapping.GetValue(address));
			Assert.Equal(node.insteon_type_t.TYPE_WEATHER_MOD, f.Isy.FindNode("21020").Category);

			// A wrong password: an authentication error and nothing published.
			Assert.Contains("Username / Password authentication failed", f.WrongPasswordLog);
			Assert.Equal(0, f.WrongPasswordVariables);
		}

		[Fact]
		public void Job3_ControlDevices()
		{
			string prefix = f.Prefix("1 AF C0 1");
			// Switching off first means that seeing raw reach 128 proves the dimmed On took
			// effect.
			f.Command("Hall Light~Off");
			f.WaitForVar(prefix + "raw", "0");

			f.Command("Hall Light~On~50");
			// 50% is sent as level 128, the same conversion that Percent2Level(50) gives.
			f.WaitForIsy("DON 128 -> 1 AF C0 1");
			f.WaitForVar(prefix + "raw", "128");
			Assert.Equal("50", f.Var(prefix + "value"));
			Assert.Equal("Dim 50%", f.Var(prefix + "status"));

			// Nothing is sent for an unknown device, an unknown command or a line of one field.
			int sent = f.IsyCommands();
			f.Command("No Such Light~On");
			f.Command("Hall Light~GetStatus");
			f.Command("Hall Light");
			Thread.Sleep(300);
			Assert.Equal(sent, f.IsyCommands());
			string log = isy_logger.ToString();
			Assert.Contains("Unknown Device/Scene: No Such Light", log);
			Assert.Contains("ISY internal unknown command: GetStatus", log);
			Assert.Contains("Invalid number of arguments in call - [Hall Light]", log);
		}

		[Fact]
		public void Job4_RunPrograms()
		{
			string prefix = f.Prefix("27");
			// Programs are addressed as fenveza_<id>. Address 27 is the program named Away.
			f.Command("fenveza_" + f.Plugin.GetID("27") + "~RunThen");
			f.WaitForVar(prefix + "status", "True");
			f.WaitForVar(prefix + "raw", "21");
			Assert.Equal("Away", f.Var(prefix + "alias"));

			f.Command("fenveza_" + f.Plugin.GetID("27") + "~RunElse");
			f.WaitForVar(prefix + "status", "False");

			// A controller that refuses the connection is retried and logged, not thrown to the host.
			FieldInfo control = typeof(isy).GetField("m_control_url", BindingFlags.NonPublic | BindingFlags.Instance);
			object url = control.GetValue(f.Isy);
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			control.SetValue(f.Isy, "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/services");
			closed.Stop();
			try
			{
				f.Command("fenveza_" + f.Plugin.GetID("27") + "~RunThen");
			}
			finally
			{
				control.SetValue(f.Isy, url);
			}
			Assert.Contains("ISY Busy Timeout (D2DCommand)", isy_logger.ToString());
		}

		[Fact]
		public void Job5_ConfigureAndSetAccount()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(PluginFixture.Key);
			string address = "127.0.0.1:" + f.Port;

			f.Command("SetAccount~someone~else~" + address);
			Assert.Equal("someone", key.GetValue("username"));
			Assert.Equal("else", key.GetValue("password"));
			Assert.Equal("someone", f.Isy.Username);

			// Counting "Initialization finished" before and after shows that Configure reloads
			// exactly once, while SetAccount does not reload.
			int loads = Count(isy_logger.ToString(), "Initialization finished");
			// These are the same credentials the fixture started with, so later jobs still
			// authenticate.
			f.Command("Configure~admin~salt&pepper~" + address);
			Assert.Equal("admin", key.GetValue("username"));
			Assert.Equal("salt&pepper", key.GetValue("password"));
			Assert.Equal(address, key.GetValue("ip_address"));
			Assert.Equal(loads + 1, Count(isy_logger.ToString(), "Initialization finished"));
			Assert.True(f.Isy.ConnectionStatus());
		}

		[Fact]
		public void Job6_LiveUpdates()
		{
			string keypad = f.Prefix("3 C2 E5 3");
			// Typed lines take the form control|action|node|eventInfo. Raw 200 becomes value 78,
			// since 200 × 100 / 255 ≈ 78.4.
			f.TypeIntoIsy("ST|200|3 C2 E5 3|");
			f.WaitForVar(keypad + "raw", "200");
			Assert.Equal("78", f.Var(keypad + "value"));

			f.TypeIntoIsy("_1|3|3 C2 E5 3|[3 C2 E5 3] DOF 0");
			f.WaitForVar(keypad + "status", "Off");

			f.TypeIntoIsy("_1|3|IR|[IR] 1A2B 1");
			// The IR code 1A2B arrives in hex and is published as the decimal 6699.
			f.WaitForVar("FENVEZA_IR_code", "6699");
			f.WaitForVar("FENVEZA_IR_command", "1");

			f.TypeIntoIsy("_3|NN|4 D3 F6 1|<newName>Upstairs Thermostat</newName>");
			f.WaitForVar(f.Prefix("4 D3 F6 1") + "alias", "Upstairs Thermostat");

			f.TypeIntoIsy("_11|1|21020|<value>68.5</value><unit>F</unit>");
			f.WaitForVar(f.Prefix("21020") + "temperature", "68.5");

			// The scene turns ON when each member reaches its own scene level (128 and 255).
			string scene = f.Prefix("20001");
			// The scene is switched off first so that "On" can only come from both members
			// reaching their levels.
			f.Command("Movie Time~Off");
			f.WaitForVar(scene + "status", "Off");
			f.Command("Hall Light~On~50");
			f.Command("Porch Lamp~On");
			f.WaitForVar(scene + "status", "On");
		}

		[Fact]
		public void Job7_SettingsWindow()
		{
			f.Command("Hall Light~Off");
			f.WaitForVar(f.Prefix("1 AF C0 1") + "raw", "0");

			Assert.Null(f.Host.Call(() => f.Host.Plugin.doSettings()));
			// doSettings returns null, and the window is read from the plug-in's private settings
			// field.
			IsySettings settings = (IsySettings)typeof(plugin).GetField("settings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.Plugin);
			List<string> listed = new List<string>();
			// Column 2 of every row holds the node address. The list must match every node, 11 in
			// all.
			f.Host.Call(() => { foreach (ListViewItem item in settings.lstGroups.Items) listed.Add(item.SubItems[2].Text); });
			Assert.Equal(f.Isy.GetNodes().Select(n => n.Address).OrderBy(a => a), listed.OrderBy(a => a));
			Assert.Equal(11, listed.Count);

			f.Host.Call(() =>
			{
				foreach (ListViewItem item in settings.lstGroups.Items)
					item.Selected = item.SubItems[2].Text == "1 AF C0 1";
				settings.SendOn.PerformClick();
			});
			f.WaitForIsy("DON 0 -> 1 AF C0 1");
			f.WaitForVar(f.Prefix("1 AF C0 1") + "raw", "255");

			// Device Control... controls the selected row's node, even when another has its name.
			f.TypeIntoIsy("_3|NN|2 B1 D4 1|<newName>Hall Light</newName>");
			f.WaitForVar(f.Prefix("2 B1 D4 1") + "alias", "Hall Light");
			int porch = f.IsyLines().Count(l => l.EndsWith("-> 2 B1 D4 1"));
			f.Host.Call(() =>
			{
				foreach (ListViewItem item in settings.lstGroups.Items)
					item.Selected = item.SubItems[2].Text == "2 B1 D4 1";
				settings.lstGroups.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Device Control...").PerformClick();
				Form dialog = Application.OpenForms.Cast<Form>().First(form => form is control_dialog);
				((Button)dialog.Controls.Cast<Control>().First(c => c.Text == "Off")).PerformClick();
				dialog.Close();
			});
			PluginFixture.Until(() => f.IsyLines().Count(l => l.EndsWith("-> 2 B1 D4 1")) == porch + 1, "a command to 2 B1 D4 1");
			// The original name is restored so that later tests can still find "Porch Lamp" by
			// name.
			f.TypeIntoIsy("_3|NN|2 B1 D4 1|<newName>Porch Lamp</newName>");
			f.WaitForVar(f.Prefix("2 B1 D4 1") + "alias", "Porch Lamp");

			// The text box sends its command to the host once, when Enter ends the typing.
			int failed = Count(isy_logger.ToString(), "invoke failed");
			Control box = settings.Controls["textBox1"];
			f.Host.Call(() => { foreach (char c in "xyz") box.Text += c; });
			Assert.Equal(failed, Count(isy_logger.ToString(), "invoke failed"));
			// OnKeyDown is protected, so Enter is simulated through reflection.
			f.Host.Call(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) }));
			Assert.Equal(failed + 1, Count(isy_logger.ToString(), "invoke failed"));
			f.Host.Call(() => settings.Hide());
		}

		[Fact]
		public void Job8_Shutdown()
		{
			// doShutdown saves the logger settings, so these values should appear in the registry
			// as 1 and "off". The logger is then restored so that later log checks still see
			// output.
			isy_logger.Level = 1;
			isy_logger.Enabled = false;
			f.Host.Call(() => f.Host.Plugin.doShutdown(""));
			isy_logger.Level = 3;
			isy_logger.Enabled = true;

			RegistryKey key = Registry.LocalMachine.OpenSubKey(PluginFixture.Key);
			Assert.Equal(1, key.GetValue("log_level"));
			Assert.Equal("off", key.GetValue("log_enabled"));
		}

		[Fact]
		public void Job9_FamilyAliasesProcessing()
		{
			string family = null, aliases = null;
			// Each call shows exactly one message box, which must be closed before the call can
			// return.
			Assert.Equal(1, CloseMessageBoxes(() => family = f.Plugin.GetFamily()));
			Assert.Equal(1, CloseMessageBoxes(() => aliases = f.Plugin.GetAliases()));
			Assert.Equal(1, CloseMessageBoxes(() => f.Plugin.doProcessing()));
			Assert.Equal("ISY", family);
			Assert.Equal("None", aliases);
		}

		// Runs a call on the UI thread and closes each message box it shows; returns their count.
		int CloseMessageBoxes(Action call)
		{
			int closed = 0;
			bool done = false;
			// Every 200 ms, BeginInvoke queues a check on the UI thread. There, the message box's
			// own loop runs it, because the thread is blocked inside the call.
			Thread closer = new Thread(() =>
			{
				while (!done)
				{
					f.Host.Ui.BeginInvoke((MethodInvoker)delegate
					{
						// The forms are copied first because closing a form changes
						// Application.OpenForms during the loop.
						foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
							if (form.GetType().Name.Contains("MessageBox") && form.Visible)
							{
								form.Close();
								closed++;
							}
					});
					Thread.Sleep(200);
				}
			});
			closer.Start();
			// This blocks until the call returns. Only after that does the closer stop and get
			// joined, so the returned count includes every close.
			f.Host.Call(call);
			done = true;
			closer.Join();
			return closed;
		}

		static int Count(string text, string part)
		{
			// This counts non-overlapping matches by the characters removed. For example, "abab"
			// with "ab" gives (4 − 0) / 2 = 2.
			return (text.Length - text.Replace(part, "").Length) / part.Length;
		}
	}
}
