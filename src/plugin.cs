using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Reflection;

namespace FENVEZA {
    /// <summary>
    /// FENVEZA .NET Control & Status Driver/Plug-in for MLServer - version 0.1.20 BETA.
    /// 
    /// This file contains the FENVEZA Class. This Class interfaces with the Major League Automation 
    /// named MLSever software.
	/// See: http://www.automationsage.com/products/mlserver/index.asp
    /// </summary>
    public class plugin : iPlugin {
        public const string ClassId			= "6DB79AF2-F661-44AC-8458-62B06BFDD9E4";
		public const string InterfaceId		= "EDED909C-9271-4670-BA32-109AE917B1D7";
		public const string EventsId		= "17C731B8-CE61-4B5F-B114-10F3E46153AC";

		public static string Version = "Version 0.1.20 BETA";
		public static string BuildDate = "06/11/2010";
		public static bool SceneTracking = true;
	  
		private object		mlServer;
		private string		strAbout;

		private IsySettings     settings;
		private isy				m_isy_info;
		private isy_logger		isy_log = new isy_logger();
	  
		private const uint ERROR = 0;
		private const uint NOTICE = 2;
		private const uint DEBUG = 3;
		private static Object id_lock = new Object();

        /// <summary>
	    /// Constructor for this object that inherits iPlugin.
	    /// </summary>
		/// <returns></returns>
        public plugin() {
			isy_logger.WriteEntry("FENVEZA Plug-in " + Version + " Started.");
		}

	    /// <summary>
	    /// When a User Accesses the plugin About via the MLServer interface, this function provides 
	    /// basic information about the purpose of the plugin and the version number is displayed. 
	    /// </summary>
		/// <returns></returns>
        public string doAbout() {
			// This seems to get called EVERY time a plugin is selected in the main window,
            // there is no need to form this string over and over again - use an internal
			// variable to store the string information.
		  
			string strDescription = "Universal Devices Insteon ISY plug-in - FENVEZA"; 
			string strAbout = "ISY Control & Status.\r" +
				 "Copyright (C) 2008,2009 Dana Miller\r\r" +
				 "Allows for basic Control of an ISY.\r\r" +
				 "Usage Info:\r\r" +
				 "  FENVEZA|<address|name|fenveza_[id]>~<command>~<action>\r\r" +
				 "    <address>  is the ISY address or name for a device or scene\r" +
				 "    <command>  On, Off, Dim, Bright, RunElse, etc\r" +
				 "    <action>   is the modifier for the action (on level, etc.)\r\r" +
				 "Examples:  FENVEZA|1 AF C0 1~On~250\r" +
				 "           FENVEZA|Hall Light~Off\r" +
				 "           FENVEZA|fenveza_22~RunIf\r\r" +
				 "  <command> may also be TOGGLE to toggle the state of a device between\r" +
				 "            on and off.\r" +
				 "Example:  FENVEZA|Hall Light~TOGGLE\r\r" +
				 "For detailed documentation visit the web site " +
				 "http://plugins.example/fenveza/\r\r";
			string strAuthor = "Dana Miller";
			string strEmail = "dmiller@mail.example";
			string strClient = "FENVEZA|<<address|name|fenveza_[id]>~<command>~<action>" + '\r';

			// The exclimation marks are used as delimiters - they denote a 
			// line break in the display.
		  
			return (strDescription + "!" + plugin.Version + "!" + strAbout + "!" + strAuthor + "!" + strEmail + "!" + strClient);
        }

        /// <summary>
	    /// When a User Accesses the plugin About via the MLServer interface,
	    /// this function provides basic information about
        /// the purpose of the plugin and the version number is displayed. 
	    /// </summary>
		/// <returns></returns>
	    string iPlugin.doAbout()
	    {
			return (doAbout());
	    }
	  
        /// <summary>
        ///	Initialization for plugins - note that at this time there are no access control
		///	id's being requested, this will be incorporated at a later date according to 
		/// specifications - this causes future plugins not to load.
        /// </summary>
		/// <returns></returns>
        public int doReference(ref object serverRef) {
            this.mlServer = serverRef;
			this.strAbout = doAbout();
			isy_logger.WriteEntry("ISY Plug-in Loaded");

			// Set MLServer environment variables
			SetVariable ("fenveza_starting", "yes");

			// Valid values for doReference are 0 - don't use, 1 - Access Control required, 
			// 2 - All other plugins (requires v1.0.0b2+), 4 - Server command (undocumented).
			// Adding the values gives multiple response levels.

			return (2+16);
        }

        int iPlugin.doReference(ref object serverRef) {
            return (doReference(ref serverRef));
        }

	    /// <summary>
	    /// Structure for Calls using the PlugIn command routine, this activates the FENVEZA.DLL and 
	    /// string for the call using the FENVEZA.DLL.
	    /// </summary>
		/// <returns></returns>
		public void doCommand(string command, string client)
		{
			string[] parts;
			char[] delimiter = {'~'};

			RegistryKey isy_key = Registry.LocalMachine;
			isy_key = isy_key.CreateSubKey(@"SOFTWARE\Cinemar\FENVEZA");

		    // This call sets the configuration and works in the following fashion:
		    // Configure~Username~Password~URL:HTTP-PORT
		    // Configure~admin~pass~http://isy:80
		    
		    // Split the command into pieces
			parts = command.Split(delimiter);
			
		    if ((parts[0].ToLower() == "configure" || parts[0].ToLower() == "setaccount") && parts.Length < 4) {

				isy_logger.WriteEntry(ERROR, "Invalid number of arguments in call - [" + command + "]");

			} else if (parts[0].ToLower() == "configure") {
	
				// Store the IP address in the registry
				isy_key.SetValue("ip_address", parts[3]);
				isy_key.SetValue("username", parts[1]);
				isy_key.SetValue("password", parts[2]);
				m_isy_info.IPAddr = parts[3];
				m_isy_info.Username = parts[1];
				m_isy_info.Password = parts[2];
				m_isy_info.Initialize();
				m_isy_info.ConnectionStatus(5);

			} else if (parts[0].ToLower() == "setaccount") {

				// Store the IP address in the registry
				isy_key.SetValue("ip_address", parts[3]);
				isy_key.SetValue("username", parts[1]);
				isy_key.SetValue("password", parts[2]);
				m_isy_info.Username = parts[1];
				m_isy_info.Password = parts[2];

				if (m_isy_info.CurrentConnectionStatus == app_connection_status.UNKNOWN) m_isy_info.IPAddr = parts[3];

			} else if (parts.Length == 3) {

				// Control a device, scene
				isy_control(parts[0], parts[1], parts[2]);
		     
			} else if (parts.Length == 2) {

				// Control a device, no qualifier
				isy_control(parts[0], parts[1], "");
					
			} else {

				isy_logger.WriteEntry(ERROR, "Invalid number of arguments in call - [" + command + "]");

	        }
			isy_key.Close();
        }

        void iPlugin.doCommand(string strCmd, string strClient) {
            doCommand(strCmd, strClient);
        }

		/// <summary>
	    /// This function activates the ISY settings Dialogbox on-screen, recreating it
	    /// if it has been closed.
	    /// </summary>
	    public void doSettings() {
	    
		    if (settings.IsDisposed) settings = new IsySettings(ref m_isy_info, this);
		    
		    settings.Show();

		    return;
		}
	  
        void iPlugin.doSettings() {
            doSettings();
        }
	    
	    /// <summary>
	    /// User Interface calls for current action processing as needed, 
		/// this function is currently not used.
	    /// </summary>
	    public void doProcessing() {
			System.Windows.Forms.MessageBox.Show("Enter", "In doProcessing", MessageBoxButtons.OK);
		}
	    
        /// <summary>
	    /// The function that gets called when the Server requires initialization. This can be used to access MLServer
	    ///	database settings. In this case the doStartup function queryies the current status of the ISY via HTTP and 
	    /// if an ISY is detected the devices list is updated by subscription events, and the device is configured by 
	    /// an undocumented function call to MLServer.
        /// </summary>
		/// <returns></returns>
        public void DoStartup(string strServer) {
			string ip_address = "";
			string enable_log = "";
			int log_level = 3;		// default is DEBUG level
			RegistryKey isy_key = Registry.LocalMachine;

		    isy_logger.WriteEntry("Initializing ISY Communications.");

			// Get registry entry values
			isy_key = isy_key.CreateSubKey(@"SOFTWARE\Cinemar\FENVEZA");

			// Enable/Disable the ISY specific logging as well as the level for logging
			if (isy_key.GetValue("log_level") != null) log_level = (int)isy_key.GetValue("log_level");
			enable_log = (string)isy_key.GetValue("log_enabled");
			isy_logger.Level = log_level;

			if (enable_log == "" || enable_log != "off") {
				isy_logger.Enabled = true;
				isy_logger.WriteEntry ("Enable logging");
			} else {
				isy_logger.Enabled = false;
				isy_logger.WriteEntry ("Disable logging");
			}

			// Get the IP address
			ip_address = (string)isy_key.GetValue("ip_address");
		    isy_logger.WriteEntry("Starting ISY initialization with " + ip_address);
		    m_isy_info = new isy(ip_address);

		    // Start the config/settings manager
		    settings = new IsySettings(ref m_isy_info, this);

		    // Subscribe to node update events
		    m_isy_info.node_subscribers += new NodeUpdate(NodeUpdate);
		    m_isy_info.change_subscribers += new NodeChange(NodeChange);
		    m_isy_info.trigger_subscribers += new TriggerEvent(TriggerUpdate);

			// Make sure we have an IP address for the ISY
		    m_isy_info.Username = (string) isy_key.GetValue("username");
		    m_isy_info.Password = (string) isy_key.GetValue("password");
		    if (m_isy_info.IPAddr == "" && ip_address != "") m_isy_info.IPAddr = ip_address;

		    isy_logger.WriteEntry(DEBUG, "saved config = " + m_isy_info.Username + ", " + "********" + ", " + ip_address);
	            					    
		    // Update the ISY dialog text boxes with saved user and password information
		    settings.UpdateCredentials(m_isy_info.Username, m_isy_info.Password, m_isy_info.IPAddr);
		    
		    if (m_isy_info.IsConfigured()) {
		    
		        isy_logger.WriteEntry(NOTICE, "ISY is configured, starting inialization...");

		        m_isy_info.Initialize();
				// save possibly updated IP address
				isy_key.SetValue("ip_address", m_isy_info.IPAddr);
				m_isy_info.ConnectionStatus(5);

				int id;
				foreach (node n in m_isy_info.GetNodes()) {
					id = GetID (n.Address);
					m_isy_info.SetID (n, id);
				}
	    
		    } else {

				MessageBox.Show("ISY account Not configured or ISY Not found." + '\r' + '\r' 
					+ "Please run Settings and configure account.",
					"ISY Plug-in Initialization", MessageBoxButtons.OK);
		    }
		    	      
		    isy_logger.WriteEntry("FENVEZA Plug-in initialization complete.");

			// Set the MLServer environment variables
			SetVariable ("fenveza_starting", "no");

			LogMLEvent ("DANA", "Check this out!");

			ListProperties(this.mlServer);
        }
        	    
        void iPlugin.doStartup(string strServer) {
            DoStartup(strServer);
        }

        /// <summary>
	    /// The function that gets called when the Server requires shutdown. It saves
	    /// the current logging settings to the registry.
        /// </summary>
		/// <returns></returns>
	    public void DoShutdown(string strServer) {
			RegistryKey isy_key = Registry.LocalMachine;
			isy_key = isy_key.CreateSubKey(@"SOFTWARE\Cinemar\FENVEZA");
			isy_key.SetValue("log_level", isy_logger.Level);
			if (isy_logger.Enabled) 
				isy_key.SetValue("log_enabled", "on");
			else
				isy_key.SetValue("log_enabled", "off");
	    }
	    
        void iPlugin.doShutdown(string strServer) {
            DoShutdown(strServer);
        }

        /// <summary>
        /// Aliasing is not currently implemented in this plug-in.
        /// </summary>
        public string GetAliases()
        {
            System.Windows.Forms.MessageBox.Show("Enter", "In getAliases", MessageBoxButtons.OK);

            return ("None");
        }

        /// <summary>
        /// Returns the plug-in family name. For plug-ins that are designed to support
        /// devices from that family. Used in family===device syntax.
        /// </summary>
        public string GetFamily()
        {
            System.Windows.Forms.MessageBox.Show("Enter", "In getFamily", MessageBoxButtons.OK);

            return ("ISY");
           }

	    /// <summary>
	    /// This functions sends all ISY commands.  Commands to ISY devices or ISY scenes may be sent
	    /// by using the FENVEZA syntax as defined above in doAbout(). 
	    /// </summary>
		/// <returns></returns>
		private long isy_control(string id, string control, string action) {
		    node dev;
		    int raw_val;
            int node_id;

		    // There are two formats: FENVEZA_x combine with dev.getID()
		    //  or use the Address/Name directly.
		    if (id.StartsWith("fenveza_", System.StringComparison.OrdinalIgnoreCase)) {
		    
                node_id = Int32.Parse(id.Substring(8));
                dev = m_isy_info.FindNodeByID(node_id);
		    
		    } else
		        dev = m_isy_info.FindNode(id);
		    
		    
		    if (dev.Name == "") {
		        // Not found in the list
		        isy_logger.WriteEntry(ERROR, "Unknown Device/Scene: " + id);
		        return (0);
		    }
		    
		    isy_logger.WriteEntry(DEBUG, "Control device [" + dev.Address + "]");
		            
		    // Control (On, Off, Bright, Dim) and action (percentage)
            //          on is either 'on' or 'off'

            // If 'on' is specified then use ISY commands DON and DOF
			// Reference: http://www.universal-devices.com/developers/isy-developers.htm#on

			// For dim, bright, status, we take the percentage level and convert it
			// to the ISY device level of 0-255.
			//
			// For On command we need to interpret the desired state
		    
		    if (control.Equals("toggle", System.StringComparison.OrdinalIgnoreCase)) {
		        // Read the devices current status and translate to opposite
		        isy_logger.WriteEntry(DEBUG, "Toggling, status = " + dev.Status);
		        if(dev.Status == "0")
		            // OFF to ON
		            control = "DON";
		        else 
		            // ON to OFF
		            control = "DOF";
		    
		    } else if (control.Equals("on", System.StringComparison.OrdinalIgnoreCase)) {
		    
		        if (action == "0") control= "DOF";
		        else {
		        	control = "DON";
		        }
		    } else if (control.Equals("off", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "DOF";
		    } else if (control.Equals("bright", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "BRT";
		    } else if (control.Equals("dim", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "DIM";
		    } else if (control.Equals("faston", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "DFON";
		    } else if (control.Equals("fastoff", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "DFOF";
		    } else if (control.Equals("getstatus", System.StringComparison.OrdinalIgnoreCase)) {
		        // Do nothing?
		    } else if (control.Equals("groupon", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "DON";
		    } else if (control.Equals("groupoff", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "DOF";
		    } else if (control.Equals("runif", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "runif";
		    } else if (control.Equals("runthen", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "runthen";
		    } else if (control.Equals("runelse", System.StringComparison.OrdinalIgnoreCase)) {
		        control = "runelse";
		    }
		    
		    if (dev.Category == node.insteon_type_t.TYPE_KEYPAD ||
		        dev.Category == node.insteon_type_t.TYPE_KEYPAD_RELAY ||
		        dev.Category == node.insteon_type_t.TYPE_RELAY ||
		        dev.Category == node.insteon_type_t.TYPE_DIMMER ||
		        dev.Category == node.insteon_type_t.TYPE_SCENE) {
		        
		        if (action != "") {
		        try {
		            raw_val = m_isy_info.Percent2Level(Int32.Parse(action));
					} catch { 
						isy_logger.WriteEntry(ERROR, "Invalid level in call - [" + action + "]");
						return (0);
           		}
                    
           		isy_logger.WriteEntry(DEBUG, "Converted action from " + action + "% to raw level " + raw_val.ToString());
           		action = raw_val.ToString();
		        }
		     }
		     
		     if (action == "") {
             // Depending on the action, the ISY expects CV to be set to 0
             // for ISY scene or an empty string for a device. Hoping this
             // will work for all cases....
		         action = "0";
		     }
		    
		    isy_logger.WriteEntry(DEBUG, "Sending " + control + " to " + dev.Name + " With " + action);
		    
		    m_isy_info.Control(ref dev, ref control, ref action);

		    return (0);
		}
		
        private void NodeUpdate(object sender, updateEventArgs e) {
            /* e contains the node object information, may always be easier to get
             * the status from the node and convert it into a percentage level.
             */
             
            int id;
            string prefix;

			try {
				id = GetID (e.Node.Address);
			} catch {
				isy_logger.WriteEntry (ERROR, "NodeUpdate: Invalid node address: " + e.Node.Address);
				return;
			}

            prefix = "FENVEZA_" + id.ToString() + "_";
            SetVariable(prefix + "alias", e.NodeName);
            SetVariable(prefix + "id", e.NodeAddress);
            SetVariable(prefix + "model", e.Node.Category.ToString());
            SetVariable(prefix + "room", e.Node.Location);

            // Can't do this for weather or energy meter devices
            if (e.Node.Category != node.insteon_type_t.TYPE_ENERGY_MOD && e.Node.Category != node.insteon_type_t.TYPE_WEATHER_MOD)
            {
                SetVariable(prefix + "status", e.Node.ToString());
				try {
		            SetVariable(prefix + "value", m_isy_info.Level2Percent(Int32.Parse(e.Node.Status)).ToString());
		        } catch {
		            SetVariable(prefix + "value", "NaN");
		        }
                SetVariable(prefix + "raw", e.Node.Status);
            }
            else if (e.Node.Category == node.insteon_type_t.TYPE_WEATHER_MOD)
            {
                SetVariable(prefix + "temperature", e.Node.Weather.Temperature.ToString());
                SetVariable(prefix + "temperature_high", e.Node.Weather.TemperatureHigh.ToString());
                SetVariable(prefix + "temperature_low", e.Node.Weather.TemperatureLow.ToString());
                SetVariable(prefix + "feels_like", e.Node.Weather.FeelsLike.ToString());
                SetVariable(prefix + "temperature_rate", e.Node.Weather.TemperatureRate.ToString());
                SetVariable(prefix + "humidity", e.Node.Weather.Humidity.ToString());
                SetVariable(prefix + "humidity_rate", e.Node.Weather.HumidityRate.ToString());
                SetVariable(prefix + "pressure", e.Node.Weather.Pressure.ToString());
                SetVariable(prefix + "pressure_rate", e.Node.Weather.PressureRate.ToString());
                SetVariable(prefix + "dew_point", e.Node.Weather.DewPoint.ToString());
                SetVariable(prefix + "wind_speed", e.Node.Weather.WindSpeed.ToString());
                SetVariable(prefix + "average_wind_speed", e.Node.Weather.AvgWindSpeed.ToString());
                SetVariable(prefix + "wind_direction", e.Node.Weather.WindDirection);
                SetVariable(prefix + "average_wind_direction", e.Node.Weather.AvgWindDirection);
                SetVariable(prefix + "gust_speed", e.Node.Weather.Gust.ToString());
                SetVariable(prefix + "gust_direction", e.Node.Weather.GustDirection);
                SetVariable(prefix + "rain_today", e.Node.Weather.Rain.ToString());
                SetVariable(prefix + "light", e.Node.Weather.Light.ToString());
                SetVariable(prefix + "light_rate", e.Node.Weather.LightRate.ToString());
            }

            SetVariable(prefix + "updated", DateTime.Now.ToString());
            SetVariable(prefix + "ts", DateTime.Now.Ticks.ToString());
            isy_logger.WriteEntry(DEBUG, "Updated variables for " + e.NodeName + " (" + e.NodeStatus + ")");
        }
        
        private void TriggerUpdate(object sender, triggerEventArgs e) {
            string prefix;
            int id;
            char delimiter = Convert.ToChar(2);	// STX
            string[] trigger_parts;
            
            id = GetID (e.Address);
            // Trigger messages are an STX delimited list of one or more fields that 
            // describe a trigger event. Each trigger type has its own set of fields.
            //
            // We'll try using the values to build a list of trigger variables in MLServer

            trigger_parts = e.TriggerString.Split (delimiter);
            
            if (trigger_parts[1] == "ISY IR Trigger") {
                prefix = "FENVEZA_IR_";
                SetVariable(prefix + "code", trigger_parts[2]);
                SetVariable(prefix + "command", trigger_parts[3]);
            } else {
                prefix = "FENVEZA_" + id.ToString() + "_";
            }    
            
            SetVariable(prefix + "updated", DateTime.Now.ToString());
            SetVariable(prefix + "ts", DateTime.Now.Ticks.ToString());
            isy_logger.WriteEntry(DEBUG, "TriggerUpdate: " + e.Address + " for " + e.Reason);		    
			if (e.Reason == "on" || e.Reason == "faston") {
                SetVariable(prefix + "status", "On");
			} else if (e.Reason == "off" || e.Reason == "fastoff") {
                SetVariable(prefix + "status", "Off");
		    }
        }
        /* Node Add/Change/Removal Events */
        
        private void NodeChange (object sender, updateEventArgs e) {
             
            string prefix;
            int id;
            
            id = GetID (e.NodeAddress);
            prefix = "FENVEZA_"+ id.ToString() + "_";
            
            if (e.Reason == "add") {
                // New Node
                SetVariable(prefix + "alias", e.Node.Name);
                SetVariable(prefix + "id", e.Node.Address);
                SetVariable(prefix + "model", e.Node.Category.ToString());
                SetVariable(prefix + "room", e.Node.Location);
                SetVariable(prefix + "status", e.Node.ToString());
                try {
                    SetVariable(prefix + "value", m_isy_info.Level2Percent(Int32.Parse(e.Node.Status)).ToString());
                } catch {
                    SetVariable(prefix + "value", "NaN");
                }
                SetVariable(prefix + "raw", e.Node.Status);
            } else if (e.Reason == "rename") {
                SetVariable(prefix + "alias", e.Node.Name);
            } else if (e.Reason == "delete") {
                DeleteVariable(prefix + "alias");
                DeleteVariable(prefix + "id");
                DeleteVariable(prefix + "model");
                DeleteVariable(prefix + "room");
                DeleteVariable(prefix + "status");
                DeleteVariable(prefix + "value");
                DeleteVariable(prefix + "raw");
            }
        }

		/****** Utility functions to MLServer ******/
		private string GetVariable (string var_name) {
			Type ObjType = mlServer.GetType();
			object [] Args = {var_name};
			return (string)ObjType.InvokeMember("getVariable", BindingFlags.InvokeMethod,
					null, mlServer, Args);
		}

		private void SetVariable (string var_name, string value) {
			Type ObjType = mlServer.GetType();
			object [] Args = {var_name, value};
			ObjType.InvokeMember("setVariable", BindingFlags.InvokeMethod,
					null, mlServer, Args);
		}

		private void DeleteVariable (string var_name) {
			Type ObjType = mlServer.GetType();
			object [] Args = {var_name};
			ObjType.InvokeMember("deleteVariable", BindingFlags.InvokeMethod,
					null, mlServer, Args);
		}


		internal void UserCommand(string cmd_name, string cmd_args) {
			Type ObjType = mlServer.GetType();
			object [] Args = {cmd_args};
			try {
				ObjType.InvokeMember(cmd_name, BindingFlags.InvokeMethod,
					null, mlServer, Args);
			} catch (Exception e) {
				isy_logger.WriteEntry ("invoke failed: " + e.Message);
			}
		}

		internal void LogMLEvent (string name, string event_text) {
			Type ObjType = mlServer.GetType();
			object [] Args = {name, event_text};
			try {
				ObjType.InvokeMember("LogMLEvent", BindingFlags.InvokeMethod,
					null, mlServer, Args);
			} catch (Exception e) {
				isy_logger.WriteEntry ("invoke failed: " + e.Message);
			}
		}

	    internal void cmdReceive(string cmd_text) {
            Type ObjType = mlServer.GetType();
            object[] Args = { cmd_text };
            try
            {
                ObjType.InvokeMember("cmdReceive", BindingFlags.InvokeMethod,
                    null, mlServer, Args);
            }
            catch (Exception e)
            {
                isy_logger.WriteEntry("invoke failed: " + e.Message);
            }
	    }

	    internal void cmdReceivePush(string cmd_text)
        {
			Type ObjType = mlServer.GetType();
			object [] Args = {cmd_text};
            try
            {
                ObjType.InvokeMember("cmdReceivePush", BindingFlags.InvokeMethod,
                    null, mlServer, Args);
            }
            catch (Exception e)
            {
                isy_logger.WriteEntry("invoke cmdReceivePush failed: " + e.Message);
            }
	    }

		public int GetID (string address) {
			RegistryKey key = Registry.LocalMachine;
			string [] keynames;
			int [] ids;
			int temp;
			int max_id = -1;

			//May need to create the reg key if we haven't yet.
			key = key.CreateSubKey(@"SOFTWARE\Cinemar\FENVEZA\Mapping");

			// Check to see if this address already exists (and return if it does)
			temp = (int)key.GetValue(address, -1);
			if (temp != -1) {
                isy_logger.WriteEntry(DEBUG, "found existing ID " + temp.ToString() + " for " + address);
                key.Close();
                return (temp);
			}

			// Get the list of Names (addr -> id)
            lock (id_lock)
			{
                // Another event may have mapped the address while this one waited for the lock.
                temp = (int)key.GetValue(address, -1);
                if (temp != -1) {
                    key.Close();
                    return (temp);
                }
                keynames = key.GetValueNames();
			
			    // Get the highest id number in the key list
			    foreach (string addr in keynames) {
				    temp = (int)key.GetValue(addr);
				    if (temp > max_id) max_id = temp;
			    }

			    // Fill an array with 0 -> max_id
			    ids = new int[max_id + 1];
			    for (int i = 0; i <= max_id; i++) {
				    ids[i] = -1;
			    }

			    // Set the ids in the array that exist in the keys
			    foreach (string addr in keynames) {
				    temp = (int)key.GetValue (addr);
				    ids[temp] = 0;
			    }

			    // Find a hole in the list
			    temp = max_id + 1;
			    for (int i = 0; i <= max_id; i++) {
				    if (ids[i] == -1) temp = i;
			    }

			    // If no hole create a new id
			    key.SetValue (address, temp);
                key.Close();
                isy_logger.WriteEntry(DEBUG, "Using new ID " + temp.ToString() + " for " + address);		    
                return (temp);
            }
        }

		private void ListProperties (object objectToInspect) {
			string prop_list;
			
			Type ObjType = mlServer.GetType();

			// Get a list of properties
			PropertyInfo[] AllProperties = ObjType.GetProperties();

			// Get a list of methods as well
            MethodInfo[] AllMethods = ObjType.GetMethods(BindingFlags.InvokeMethod | 
                BindingFlags.Public | BindingFlags.Static);
			
			isy_logger.WriteEntry ("Property List");
			foreach(PropertyInfo x in AllProperties)
			{
      			prop_list = x.Name + ": " + x.GetValue(objectToInspect, null) + "\r\n";
                isy_logger.WriteEntry(prop_list);
			}

			isy_logger.WriteEntry ("Method List");
			foreach(MethodInfo x in AllMethods) {
      			prop_list = x.Name + ": returns " + x.ReturnType.FullName;
                isy_logger.WriteEntry(prop_list);
			}
		}

    }
}
