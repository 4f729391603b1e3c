using System;
using Microsoft.Win32;
using Xunit;

namespace FENVEZA.Tests
{
	/// <summary>The rules the jobs rest on, grouped.</summary>
	[Collection("plugin")]
	public class RuleTests
	{
		readonly PluginFixture f;

		public RuleTests(PluginFixture fixture)
		{
			f = fixture;
		}

		isy.isyEvent Event(string control, string action, string node, string eventInfo)
		{
			return new isy.isyEvent(f.Isy, "<?xml version=\"1.0\"?><Event seqnum=\"1\" sid=\"uuid:1\"><control>" + control
				+ "</control><action>" + action + "</action><node>" + node + "</node><eventInfo>" + eventInfo + "</eventInfo></Event>");
		}

		[Fact]
		public void EventParsing()
		{
			// Program ids arrive in hex and are matched to the decimal program addresses.
			isy.isyEvent program = Event("_1", "0", "", "<id>001B</id><s>31</s><off />");
			Assert.Equal(isy.EventTypes.PGM_STATUS, program.Type);
			Assert.Equal("27", program.Address);
			Assert.Equal("Away", program.getNode.Name);

			// A device trigger takes its address from the brackets and names its command.
			isy.isyEvent trigger = Event("_1", "3", "", "[2 B1 D4 1] DFON 255");
			Assert.Equal(isy.EventTypes.TRIGGER, trigger.Type);
			Assert.Equal("2 B1 D4 1", trigger.Address);
			Assert.Equal("faston", trigger.Trigger);

			// IR codes are hex and become decimal strings.
			isy.isyEvent ir = Event("_1", "3", "IR", "[IR] 00FF 3");
			Assert.Equal(isy.EventTypes.IR_EVENT, ir.Type);
			Assert.Equal("255", ir.Trigger);
			Assert.Equal("3", ir.Level);

			// A missing element, or text that is no XML, drops the event.
			Assert.Equal(isy.EventTypes.NONE, new isy.isyEvent(f.Isy,
				"<?xml version=\"1.0\"?><Event><control>ST</control><action>1</action><node>2 B1 D4 1</node></Event>").Type);
			Assert.Equal(isy.EventTypes.NONE, new isy.isyEvent(f.Isy, "not xml").Type);
		}

		[Fact]
		public void ControlCommandRules()
		{
			// TOGGLE follows the device's status; On with a level of 0 switches off.
			string prefix = f.Prefix("2 B1 D4 1");
			f.Command("Porch Lamp~Off");
			f.WaitForVar(prefix + "raw", "0");
			f.Command("Porch Lamp~TOGGLE");
			f.WaitForIsy("DON 0 -> 2 B1 D4 1");
			f.WaitForVar(prefix + "raw", "255");
			int sent = f.IsyCommands();
			f.Command("Porch Lamp~Toggle");
			f.WaitForVar(prefix + "raw", "0");
			f.Command("Porch Lamp~On~0");
			Assert.Contains("DOF 0 -> 2 B1 D4 1", f.IsyLines());
			Assert.True(f.IsyCommands() > sent);
		}

		[Fact]
		public void LevelAndPercent()
		{
			Assert.Equal(128, f.Isy.Percent2Level(50));
			Assert.Equal(50, f.Isy.Level2Percent(128));
			Assert.Equal("25%", f.Isy.Level2Percent("64"));
		}

		[Fact]
		public void NodeCategoriesAndThermostat()
		{
			string[,] types = { { "1.32.65.0", "TYPE_DIMMER" }, { "1.9.57.0", "TYPE_KEYPAD" }, { "2.42.68.0", "TYPE_RELAY" },
				{ "2.15.0.0", "TYPE_KEYPAD_RELAY" }, { "", "TYPE_SCENE" }, { "100.0.0.0", "TYPE_PROGRAM" },
				{ "500.11.0.0", "TYPE_WEATHER_MOD" }, { "600.0.0.0", "TYPE_NETWORK" }, { "13.0.0.0", "TYPE_UNKNOWN" } };
			for (int i = 0; i < types.GetLength(0); i++)
			{
				node n = new node('/');
				n.Address = "1 2 3 1";
				n.Type = types[i, 0];
				Assert.Equal(types[i, 1], n.Category.ToString());
			}

			node dimmer = new node('/');
			dimmer.Type = "1.32.65.0";
			dimmer.Name = "Kitchen/Light";
			dimmer.Status = "128";
			Assert.Equal("Dim 50%", dimmer.ToString());
			Assert.Equal("Light", dimmer.Name);
			Assert.Equal("Kitchen", dimmer.Location);

			// The primary thermostat (address ending in 1) keeps one status per capability.
			node primary = new node('/');
			primary.Address = "4 D3 F6 1";
			primary.Type = "5.11.11.0";
			primary.Status = "144";
			primary.Capability = 2;
			primary.Status = "140";
			primary.Capability = 5;
			primary.Status = "1";
			Assert.Equal("Heat", primary.ToString());
			primary.Capability = 2;
			Assert.Equal("70", primary.Status);
			primary.Capability = 0;
			Assert.Equal("72", primary.Status);

			// Any other thermostat node has only capability 0.
			node secondary = new node('/');
			secondary.Address = "4 D3 F6 2";
			secondary.Type = "5.11.11.0";
			secondary.Capability = 2;
			Assert.Equal(0, secondary.Capability);
		}

		[Fact]
		public void NodeIdentityAndMeterChannels()
		{
			// Nodes built one right after another, by either constructor, are each their own.
			node a = new node(), b = new node(), c = new node('/'), d = new node('/');
			node same = a;
			a.Address = "1 AF C0 1";
			b.Address = "1 AF C0 1";
			Assert.False(a.Equals(b));
			Assert.False(c.Equals(d));
			Assert.False(a == b);
			Assert.True(a != b);
			Assert.True(a == same);
			Assert.False(a == null);
			Assert.True(a != null);

			// A meter with more than ten channels keeps the readings of each.
			node meter = new node('/');
			meter.ElectricMeter.Channels = 16;
			meter.ElectricMeter.SetTotal(16, 12.5, "kWh");
			Assert.Equal(12.5, meter.ElectricMeter.GetTotal(16));
		}

		[Fact]
		public void IdAssignment()
		{
			int a = f.Plugin.GetID("TEST A");
			int b = f.Plugin.GetID("TEST B");
			Assert.Equal(a + 1, b);
			Assert.Equal(a, f.Plugin.GetID("TEST A"));

			// A freed id is given to the next new address. (The plug-in closes its registry handle
			// after each id; under Mono a handle kept open would not see its changes.)
			using (RegistryKey mapping = Registry.LocalMachine.CreateSubKey(PluginFixture.Key + @"\Mapping"))
				mapping.DeleteValue("TEST A");
			Assert.Equal(a, f.Plugin.GetID("TEST C"));
			Assert.Equal(b + 1, f.Plugin.GetID("TEST D"));
			using (RegistryKey mapping = Registry.LocalMachine.CreateSubKey(PluginFixture.Key + @"\Mapping"))
				foreach (string address in new string[] { "TEST B", "TEST C", "TEST D" })
					mapping.DeleteValue(address);
		}
	}
}
