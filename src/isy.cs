/*
 * Keeps a process-wide list of device, scene, program, module and network-resource nodes for one
 * home automation controller and keeps it in step with that controller. The constructor finds the
 * controller from a given address or by SSDP multicast listening. Initialize then authenticates,
 * builds a SOAP client and loads nodes, scenes, modules, programs and network resources in that
 * order; REST and SOAPRequest make the HTTP calls that go around the client. Pushed event XML is
 * parsed into an isyEvent, and ProcessEvent applies it to the list and raises the node, change,
 * trigger, update and status events. The static node list is shared by all instances and guarded
 * by the nodelist_in_use mutex, and Query and Control block on a static wait handle that
 * ProcessEvent signals when a status event for their address arrives.
 */
using System;
using System.Threading;
using System.Xml;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Reflection;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.ServiceModel.Description;

namespace FENVEZA
{
	//=========================================================================
	// ISY() class
	//=========================================================================
	internal class isy
	{
		/// <summary>
		/// Static, so every instance shares one list; the constructor and Restart replace it with a
		/// new empty ArrayList. Entries are node objects of every kind, including scenes, programs,
		/// modules and network resources. Most readers and writers below take nodelist_in_use
		/// first, and the node objects handed out are the listed ones, so changes made through them
		/// change the list.
		/// </summary>
		internal static ArrayList									isy_node = null;

		/// <summary>
		/// Guards isy_node. A Mutex is owned by the thread that waited on it and must be released
		/// on that same thread, so the methods below pair each WaitOne with a ReleaseMutex before
		/// every return they take. The owning thread may wait again without blocking, and must then
		/// release once per wait.
		/// </summary>
		internal static Mutex										nodelist_in_use
				= new Mutex();

		/// <summary>
		/// Serialises writes to m_busy through the BusyFlag setter; the getter reads the field
		/// without taking it.
		/// </summary>
		internal static Mutex										busy_lock
				= new Mutex();

		/// <summary>
		/// Kinds of event an isyEvent can carry, numbered from 0 in the order listed. NONE is set
		/// before parsing and stays when parse_event rejects the XML or the control code leaves it
		/// unset. ProcessEvent does nothing for NONE, PROGRESS, UPDATE_RR and UPDATE_OL, and logs
		/// any kind it has no case for, such as SYSTEM or INTERNET.
		/// </summary>
		internal enum									EventTypes: int
		{
			NONE,
			RENAME,
			DELETE,
			ADD,
			UPDATE,
			TRIGGER,
			SYSTEM,
			INTERNET,
			PROGRESS,
			SECURITY,
			ENERGY,
			CLIMATE,
			PGM_STATUS,
			PGM_KEY,
			SYSTEM_BUSY,
			SYSTEM_IDLE,
			UPDATE_STATUS,
			UPDATE_RR,
			UPDATE_OL,
			UPDATE_CLIMD,
			UPDATE_SETPOINT,
			UPDATE_HUMIDITY,
			UPDATE_FAN,
			UPDATE_TEMP,
			NODE_ERROR,
			X10_MESSAGE,
			FLEX_ALERT,
			IR_EVENT,
			NTP_TIME,
			UPDATE_COOL_SETPOINT,
			UPDATE_HEAT_SETPOINT,
			UPDATE_HEAT_COOL_CALL
		};

		/// <summary>
		/// Called by ProcessEvent for each device status update. For every scene that lists the
		/// changed address as a member, it compares each member's Status string with the level the
		/// scene stores for that member. A scene at "0" whose members all match becomes "255" and
		/// is announced; a scene at "255" with any mismatch becomes "0" and is announced. Example:
		/// members stored at 255 and 128 whose devices report "255" and "128" turn the scene on,
		/// and one of them later reporting "0" turns it off.
		/// </summary>
		private void CheckForSceneActivated(string address)
		{
			int			matches;
			node		this_node;

			foreach (node a_scene in GetNodes(node.insteon_type_t.TYPE_SCENE, false))
			{
				if (a_scene.IsMember(address))
				{
					// Starts as a match for each scene; any member at another level clears it, and
					// a scene with no members stays a match.
					matches = 1;

					foreach (string member in a_scene.Members())
					{
						this_node = FindNode(member);

						// Each member is tested against its own scene level.
						if (a_scene.MemberLevel(member).ToString() != this_node.Status)
						{
							matches = 0;
						}
					}
					
					if ((1 == matches) && a_scene.Status == "0")
					{
						// all nodes are in the right state 
						// and the scene is OFF, so update the scene status
						isy_logger.WriteEntry(NOTICE,"Scene " + a_scene.Name + " should be ON");

						// Scene status uses the same 0 to 255 level text as devices, so "255" is
						// fully on and "0" off.
						a_scene.Status = "255";

						if (node_subscribers != null)
						{
							isy_logger.WriteEntry(DEBUG2,"Subscribe: Raising event to update node status");
							node_subscribers(this, new updateEventArgs(a_scene));
							isy_logger.WriteEntry(DEBUG1,"Subscribe: " + a_scene.Name + " now at " + a_scene.Status);
						}
					} 
					else if (0 == matches && a_scene.Status == "255")
					{
						// all nodes are NOT in the right state 
						// and the scene is ON, so update the scene status
						isy_logger.WriteEntry(NOTICE,"Scene " + a_scene.Name + " should be OFF");

						a_scene.Status = "0";
						if (node_subscribers != null)
						{
							isy_logger.WriteEntry(DEBUG2,"Subscribe: Raising event to update node status");
							node_subscribers(this, new updateEventArgs(a_scene));
							isy_logger.WriteEntry(DEBUG1,"Subscribe: " + a_scene.Name + " now at " + a_scene.Status);
						}
					}
				}
			}
		}

		//---------------------------------------------------------------------
		internal void UpdateAllScenes()
		{
			// Recomputes every scene's status from its members, and is what SceneInit runs once
			// device configuration has been read. matches is reset to 1 for each scene; a
			// configured member at another level sets it to 0 and an unconfigured member sets it
			// to -1, so its final value comes from the last member that changed it. 1 and 0 write
			// "255" or "0" through SetNodeStatus and raise node_subscribers, while -1 leaves the
			// scene untouched and only logs.
			int			matches;
			node		a_node;

			isy_logger.WriteEntry(DEBUG1,"Starting Scene Update Process.");

			foreach (node a_scene in GetNodes(node.insteon_type_t.TYPE_SCENE, false))
			{
				isy_logger.WriteEntry(DEBUG1,"Checking scene " + a_scene.Name);

				matches = 1;
				foreach (string member in a_scene.Members())
				{
					a_node = FindNode(member);
					
					if (a_node.Configured == true)
					{
						if (a_scene.MemberLevel(a_node.Address).ToString() != a_node.Status)
						{
							matches = 0;
						}
					}
					else
					{
						matches = -1;
					}
				}
				
				if (1 == matches)
				{
					// all nodes are in the right state, so the scene is ON
					isy_logger.WriteEntry(NOTICE,"  Scene " + a_scene.Name + " should be ON");

					a_scene.Status = "255";

					// SetNodeStatus copies the status to the listed node with the same address
					// only when that is a different object; the scene from GetNodes is the listed
					// object, so the status set above is already in the list.
					SetNodeStatus(a_scene);

					if (node_subscribers != null)
					{
						isy_logger.WriteEntry(DEBUG2,"Subscribe: Raising event to update node status");
						node_subscribers(this, new updateEventArgs(a_scene));
					}
				} 
				else if (0 == matches)
				{
					// all nodes are NOT in the right state, so the scene is OFF
					isy_logger.WriteEntry(NOTICE,"  Scene " + a_scene.Name + " should be OFF");

					a_scene.Status = "0";

					SetNodeStatus(a_scene);

					if (node_subscribers != null)
					{
						isy_logger.WriteEntry(DEBUG2,"Subscribe: Raising event to update node status");
						node_subscribers(this, new updateEventArgs(a_scene));
					}
				}
				else
				{
					// node not configured
					isy_logger.WriteEntry(NOTICE,"  Scene " + a_scene.Name + " status is unknown.");
				}
			}
			isy_logger.WriteEntry(DEBUG1,"Scene update process finished.");
		}
		//---------------------------------------------------------------------
		internal void GetSceneInfo()
		{
			// Logs, for diagnosis only, the member profiles the controller reports for each scene;
			// nothing in the list changes. nodelist_in_use is held for the whole pass, including
			// every SOAP call, so other list users wait until it ends or a call throws.
			int				i;
			node			a_scene;
			FENVEZA.CYROTIXServices.NodeControllerParam				param 
					= new FENVEZA.CYROTIXServices.NodeControllerParam();

			if (isy_node == null)
			{
				return;
			}

			nodelist_in_use.WaitOne();

			for (i = 0; i < isy_node.Count; i++)
			{
				a_scene = (node)isy_node[i];
				if (node.insteon_type_t.TYPE_SCENE == a_scene.Category)
				{
					// A scene's address as controller with node "none" is the same request
					// GetNodesConfig uses to read scene membership.
					param.controller = a_scene.Address;
					param.node = "none";

					FENVEZA.CYROTIXServices.SceneProfile[]	scene_members;
					try
					{
						scene_members = m_client.GetSceneProfiles(param);
					}
					catch
					{
						// The node list is released before the failure goes on to the caller.
						nodelist_in_use.ReleaseMutex();
						throw;
					}

					if (null == scene_members)
					{
						isy_logger.WriteEntry(WARNING,"ISY scene configuration " + a_scene.Name + " has a NULL profile.");
					}
					else
					{
						isy_logger.WriteEntry(NOTICE,"Scene " + a_scene.Name + " has " + scene_members.Length.ToString() + " profiles.");

						foreach (FENVEZA.CYROTIXServices.SceneProfile member in scene_members)
						{
							isy_logger.WriteEntry(NOTICE, "   " + member.node + 
								" OL: " + member.OL +
								" RR: " + member.RR + 
								" olspec: " + member.OLSpecified + 
								" rrspec: " + member.RRSpecified);
						}
						// A 25 ms pause follows each scene that returned profiles before the next
						// request.
						Thread.Sleep(25);
					}
				}
			}

			nodelist_in_use.ReleaseMutex();
		}

		//---------------------------------------------------------------------
		private void SceneInit(object sender, EventArgs e)
		{
			// Handler for the subscription's scene notice. It waits 10 s, then polls
			// NodesConfigured every 4.5 s for up to 20 more checks (about 90 s), and then
			// recomputes scene status whether or not configuration finished.
			int			retry = 20;

			Thread.Sleep(10*1000);

			// && short-circuits, so retry only drops while nodes are still unconfigured. If they
			// never finish, the check made at retry 0 fails and leaves retry at -1, which the test
			// below reports; finishing at any point leaves it at 0 or more.
			while (this.NodesConfigured() == false && retry-- != 0)
			{
				Thread.Sleep(4500);		
			}

			if (retry < 0)
			{
				// Timeout waiting for device configuration
				isy_logger.WriteEntry(ERROR,"ISY scene configuration timeout waiting for nodes to be configured.");
			}

			this.UpdateAllScenes();

			isy_logger.WriteEntry(DEBUG1,"SceneInit process finished.");
		}

		//---------------------------------------------------------------------
		internal string REST(string url)
		{
			// Sends an authenticated GET to m_base_url plus the given path and returns the body
			// text. It returns "" when the request throws, the status is not 200 or the response
			// declares no content. m_base_url comes from the description document read by
			// parse_desc, so calls made before a controller is found go to a bare path.
			HttpWebRequest			req;
			HttpWebResponse			resp;
			StreamReader			this_reader;
			string					response = "";
			string					the_url = this.m_base_url + url;

			if (the_url == "")
			{
				isy_logger.WriteEntry(ERROR,"ISY REST called with missing URL.");
				isy_logger.WriteEntry(DEBUG2,"  Does this mean there's no connection to an ISY?");
				return "";
			}

			isy_logger.WriteEntry(DEBUG2,"REST: " + the_url);

			req							= (HttpWebRequest)
				WebRequest.Create(the_url);

			// Authorize builds the Basic header and also rewrites m_authorization, which
			// Authenticate checks.
			req.Headers.Add("Authorization", Authorize());		


			try
			{
				resp						= (HttpWebResponse)req.GetResponse();

				// ContentLength is -1 when the server sends no length and 0 for an empty body;
				// both skip reading and return "".
				if (resp.ContentLength > 0)
				{
					int status = (int)resp.StatusCode;
					if (200 != status)
					{
						if (status == 404)
						{
							isy_logger.WriteEntry(DEBUG1,"REST request " + url + " failed " + resp.StatusDescription);
						}
						else
						{
							isy_logger.WriteEntry(ERROR,"ISY REST request to URL, " + url + ", failed with " + resp.StatusDescription);
						}
					}
					else
					{
						this_reader					= new StreamReader(resp.GetResponseStream());
						response					= this_reader.ReadToEnd();

						isy_logger.WriteEntry(DEBUG2,"REST got: " + response);

						this_reader.Close();	
					}
				}
				resp.Close();
			}
			catch (System.Net.WebException e)
			{
				// WebException carries a response when the server answered with an error status,
				// such as 401 or 404; that code is logged and the response closed. Timeouts and
				// refused connections carry none and only the message is logged. Either way the
				// method returns "".
				if (null != e.Response) 
				{
					HttpWebResponse r = (HttpWebResponse)e.Response; 
					int x = (int)r.StatusCode; 
					if (404 == x || 200 == x) 
					{ 
						isy_logger.WriteEntry(DEBUG1,"REST request " + url + " failed {" + x.ToString() + "} " + r.StatusDescription);
					}
					else
					{
						isy_logger.WriteEntry(ERROR,"ISY REST request to URL, " + url + ", failed with {" + x.ToString() + "} " + r.StatusDescription);
					}
					r.Close();
				}
				else
				{
					isy_logger.WriteEntry(ERROR,"ISY REST request " + url + " failed with " + e.Message);
				}
			}

			return response;
		}

		//---------------------------------------------------------------------
		internal string RESTActivateNetworkResource(string id)
		{
			// GET on the resource path for this id; the body comes back unparsed, or "" on
			// failure.
			return this.REST("/rest/networking/resources/" + id);
		}

		//---------------------------------------------------------------------
		internal void RESTQueryNetworkResources()
		{
			// Reads the network resource list and adds one node per resource to isy_node, raising
			// node_subscribers for each. An empty REST result, which includes every failure REST
			// swallows, is taken to mean no resources and returns early. Resources are appended;
			// nothing here removes earlier ones, so InitializeQuery runs it only after the list
			// was rebuilt.
			string response = this.REST("/rest/networking/resources");

			XmlDocument doc = new XmlDocument(); 
			// With no resolver, loading does not fetch external DTDs or entities named in the
			// response.
			doc.XmlResolver = null;

			if (response == "")
			{
				isy_logger.WriteEntry(DEBUG1,"No network resources available.");
				return;
			}

            doc.LoadXml(response);

			// The root element, whether or not an XML declaration comes first.
			XmlNode xml_root = doc.DocumentElement;
			XmlNodeList xml_children = xml_root.ChildNodes;
			// Each child of the root is one resource; its name and id elements fill the node,
			// ControlInfo is ignored, and any other element is logged as unknown. A resource
			// without an id element keeps the node's default address.
			foreach (XmlNode child in xml_children)
			{
				XmlNodeList my_nodes;

				isy_logger.WriteEntry(DEBUG1, "rule: " +child.Name + " = " + child.InnerText);

				node new_resource = new node();

				my_nodes = child.ChildNodes;
				foreach (XmlNode info in my_nodes)
				{
					if (info.Name == "ControlInfo")
					{
						// control information is not used
					}
					else if (info.Name == "name")
					{
						new_resource.Name = info.InnerText;
					}
					else if (info.Name == "id")
					{
						// Ids are stored with an "NR_" prefix, so id 5 becomes address "NR_5", and
						// lookups through FindNode must use that form.
						new_resource.Address = "NR_" + info.InnerText;
					}
					else
					{
						isy_logger.WriteEntry(WARNING,"ISY network configuration query found unknown element " + info.Name);
					}
				}
				// if reached network resource has been created with status "up"
				new_resource.Type = "600.0.0.0";
				new_resource.Status = "1";
				// ID -1 is the value the loaders give every new node until SetID stores one.
				new_resource.ID = -1;

				isy_logger.WriteEntry(NOTICE,"Adding " + new_resource.Name + " / " + new_resource.Address);

				// The lock covers only the Add; node_subscribers is raised after release, so
				// handlers run without holding the list.
				nodelist_in_use.WaitOne();

				isy_node.Add(new_resource);

				nodelist_in_use.ReleaseMutex();

				if (node_subscribers != null)
				{
					node_subscribers(this, new updateEventArgs(new_resource));
				}
			}
		}

		//---------------------------------------------------------------------
		internal string RESTQueryDevice(string id)
		{
			// Thin REST wrappers: each returns the raw body for its path, or "" on failure, for
			// the caller to parse.
			return this.REST("/rest/status/" + id);
		}

		//---------------------------------------------------------------------
		internal string RESTNodeInfo(string id)
		{
			return this.REST("/rest/nodes/" + id + "/");
		}

		//---------------------------------------------------------------------
		internal string RESTPgmInfo(string id)
		{
			return this.REST("/rest/programs/" + id);
		}

		//---------------------------------------------------------------------
		internal string RESTConfig()
		{
			return this.REST("/rest/config");
		}

		//---------------------------------------------------------------------
		//	isy() class
		//---------------------------------------------------------------------
		#region Plug-in Event & Call Back Functions

		// Event Subscription Declaration
		internal event			StatusUpdate		status_subscribers;
		/// <summary>
		/// Raised with a node when it is loaded, added as a module or resource, or its status or
		/// values change. Each raiser checks for null first, because an event with no handlers is
		/// null and invoking it would throw.
		/// </summary>
		internal event			NodeUpdate			node_subscribers;
		/// <summary>
		/// Raised by ProcessEvent for renames, additions and deletions, with "rename", "add" or
		/// "delete" in the arguments.
		/// </summary>
		internal event			NodeChange			change_subscribers;
		/// <summary>
		/// Raised for device, program, thermostat, weather, energy, X10, IR, security, Flex and NTP
		/// triggers; the first argument names the trigger group and the rest carry address, trigger
		/// and value text.
		/// </summary>
		internal event			TriggerEvent		trigger_subscribers;
		/// <summary>
		/// Raised only for a program key change, after the program list has been reloaded.
		/// </summary>
		internal event			UpdateEvent			update_subscribers;

		#endregion
		
		private ArrayList m_controls                                          = new ArrayList();

		private string		m_username                                        = "";
		private string		m_password                                        = "";
		private string		m_config_url                                      = "";
		private string		m_scpd_url                                        = "";
		private string		m_node_cfg_url                                    = "";
		/// <summary>
		/// Base64 of "user:password", written by Authorize on every REST or SOAP request.
		/// </summary>
		private string		m_authorization                                   = "";
		private string		m_description_url                                 = "";

		/// <summary>
		/// Connection stage: UNKNOWN until a description document is read, 1 once one is, 2 when
		/// the SOAP client exists, 3 after configuration and log level are set, 4 when node data is
		/// loaded. ConnectionStatus() treats only 4 and above as connected.
		/// </summary>
		private int			m_connection;

		/// <summary>
		/// Base delay in ms for retries and busy polling. At 100 ms, IsBusy's 5000 polls take about
		/// 500 s and GetNodesConfig's 10000 retries about 1000 s plus call time.
		/// </summary>
		private int			m_delay											  = 100;

		private string		m_ip_address                                      = "";

		/// <summary>
		/// Enabled value given to nodes built from configuration, modules and add events; set
		/// through EnableDefault.
		/// </summary>
		private bool		m_enabled_default								  = false;
		private	bool		m_paused										  = false;

		/// <summary>
		/// Set by busy events and cleared by idle events and by IsBusy after its wait; IsBusy waits
		/// while it is true.
		/// </summary>
		private bool		m_busy;
		/// <summary>
		/// Counts busy events since the last idle event.
		/// </summary>
		private int			m_busy_cnt;
				
		/// <summary>
		/// Spec version from the description document; Version reads and writes them as
		/// "major.minor".
		/// </summary>
		private int			m_major;
		private int			m_minor;
		private string		m_friendly_name;
		private string		m_model_description;
		private string		m_model_name;
		private string		m_model_number;
		private string		m_udn;
		private string		m_upc;
		private string		m_service_type;
		private string		m_service_id;
		/// <summary>
		/// URLBase from the description document; REST and the config, node, SCPD, control and
		/// event URLs are built on it.
		/// </summary>
		private string		m_base_url;
		/// <summary>
		/// SOAP endpoint from the description's controlURL; SOAPRequest refuses to send while it is
		/// empty.
		/// </summary>
		private string		m_control_url;
		private string		m_event_url;
		private string		m_presentation_url;

		/// <summary>
		/// Address of the device a Query or Control is waiting on. ProcessEvent clears it and
		/// signals wait_on_status when an event for that address arrives. It is static, so all
		/// instances share one pending address.
		/// </summary>
		private static string m_current_address								= "";
		/// <summary>
		/// AutoResetEvent: each Set releases one waiter and resets. A Set with nobody waiting stays
		/// set, so the next WaitOne returns at once.
		/// </summary>
		private static EventWaitHandle wait_on_status							= new AutoResetEvent(false);

		private object block													= new System.Object(); 

		/// <summary>
		/// Held by Control for its whole send and retry loop, so only one control command at a time
		/// owns m_current_address and waits for its status.
		/// </summary>
		internal static Mutex isy_send_lock										= new Mutex();

		ArrayList											m_action_list		= new ArrayList();

		/// <summary>
		/// Passed to each node built from configuration, programs or add events; DoNameParsing
		/// re-applies a given delimiter to the whole list without changing this field.
		/// </summary>
		private char										m_name_parse_delim;

		/// <summary>
		/// Controller time from the last NTP event, stored only while trigger subscribers exist;
		/// LastISYTime returns it.
		/// </summary>
		private DateTime									m_isy_time			= new DateTime();

		/// <summary>
		/// Counts UPDATE events processed by ProcessEvent.
		/// </summary>
		private int											m_devices_updated	= 0;

		/// <summary>
		/// Resets credentials and URLs, creates a new shared node list, then resolves the
		/// controller through GetDescURL, which may block for minutes on network discovery. The
		/// subscription and event queue are created only after m_ip_address is known: notices go
		/// through the queue, scene notices start SceneInit and communication errors start FindISY.
		/// Initialize must still be called to authenticate and load nodes.
		/// </summary>
		internal isy(string ip)
		{
			//-----------------------------------------------------------------
			isy_logger.WriteEntry("Creating isy class instance: [" + ip + "]");

			m_username = "";
			m_password = "";
			m_config_url = "";
			m_scpd_url = "";
			m_node_cfg_url = "";
			m_authorization = "";
			m_description_url = "";
			m_connection = app_connection_status.UNKNOWN;
			m_paused = false;
			m_enabled_default = false;

			status_subscribers									= null;
			node_subscribers									= null;
			change_subscribers									= null;
			trigger_subscribers									= null;
			update_subscribers									= null;

			// Replacing the static list drops every node loaded by an earlier instance.
			isy_node = new System.Collections.ArrayList();
			isy_node.Clear();

			this.m_ip_address = GetDescURL(ip);

			m_subscription = new isy_subscription(this, m_ip_address);
			m_queue = new EventQueue(this);

			m_subscription.notice_subscribers	+= m_queue.Add;
			m_subscription.scene_subscribers	+= this.SceneInit;
			m_subscription.comm_err_subscribers	+= this.FindISY;
			//-----------------------------------------------------------------
		}

		//----------------------------------------------------------
		private string GetDescURL(string ip)
		{
			string			the_url;
			int				index;
			string			ip_address			= "";

			if (ip != "")
			{
				m_description_url				= "http://" + ip + "/desc";

				isy_logger.WriteEntry(DEBUG1,"Parse description URL (" + m_description_url + ")");

				if (!this.parse_desc(m_description_url))
				{
					m_description_url			= "";
				}
				else
				{
					ip_address					= ip;
					m_connection				= 1;
				}
			}

			if (m_description_url == "")
			{
				isy_logger.WriteEntry(NOTICE,"Attempting to auto-discover ISY");

				m_description_url				= IsyAutoDetect();

				isy_logger.WriteEntry(DEBUG1,"Found URL " + m_description_url);

				if (m_description_url != "")
				{
					isy_logger.WriteEntry(DEBUG1,"Parse description URL");
					this.parse_desc(m_description_url);

					the_url						= m_description_url.Substring(7);
					index						= the_url.IndexOf('/');
					ip_address					= the_url.Substring(0, index);

					m_connection				= 1;
				}
				else
				{
					isy_logger.WriteEntry(ERROR,"ISY initialization failed to locate an ISY on the network.");
				}
			}

			return ip_address;
		}

		//----------------------------------------------------------
		internal void Restart(string ip)
		{
			// Stops the subscription and returns the instance to its unconfigured state with a new
			// empty shared list, taking ip as given. Initialize must run again to resolve the
			// controller and load nodes, since m_description_url is now "".
			try
			{
				m_subscription.Shutdown();
			}
			catch
			{
				isy_logger.WriteEntry(DEBUG2, "Failed to abort subscription thread.");
			}

			m_username = "";
			m_password = "";
			m_config_url = "";
			m_scpd_url = "";
			m_node_cfg_url = "";
			m_authorization = "";
			m_description_url = "";
			m_connection = app_connection_status.UNKNOWN;

			this.m_ip_address = ip;

			isy_node = new System.Collections.ArrayList();
			isy_node.Clear();

			m_subscription = new isy_subscription(this, ip);

			// Unlike the constructor, notices go straight to ProcessEvent instead of through the
			// event queue, and no scene or communication error handlers are attached.
			m_subscription.notice_subscribers	+= this.ProcessEvent;

			isy_logger.WriteEntry(NOTICE,"isy instance reset to initial values.");
		}

		/// <summary>
		/// Levels passed to isy_logger.WriteEntry. isyEvent declares its own ERROR, DEBUG2 and DUMP
		/// fields, which hide these three inside that class, and ProcessEvent uses local values of
		/// its own.
		/// </summary>
		private static uint ERROR					= 16;
		private static uint WARNING					= 17;
		private static uint NOTICE					= 18;
		private static uint DEBUG1					= 19;
		private static uint DEBUG2					= 20;
		private static uint DUMP					= 22;

		/// <summary>
		/// One pushed event, parsed from its XML when constructed with a parent isy. parse_event
		/// fills the raw fields, then the constructor finds the node, applies the change to it, and
		/// sets Type, Trigger, Level and Message for ProcessEvent. When FindNode finds the node,
		/// getNode is the listed object itself, so the changes made here are already in the list
		/// when ProcessEvent sees them.
		/// </summary>
		internal class isyEvent						// class isyEvent
		{
			/// <summary>
			/// Raw texts of the control, action, node and eventInfo elements. Node may later be
			/// replaced by a decimal program id or by the address inside a trigger's brackets.
			/// </summary>
			internal string Control;
			internal string Action;
			internal string Node;
			internal string EventInfo;
			internal string Status;

			private EventTypes	etype;
            private node					theNode;
			private string					t_event		= "";
			private string					t_level		= "";
			private long					t_ntp;
			private string					t_message	= "";

			/// <summary>
			/// Trigger code and value split from the eventInfo text of a "_1" action "3" event.
			/// </summary>
			internal string					DeviceTrigger;
			internal string					Unit;
			internal string					Value;

			/// <summary>
			/// Meter readings and prices from "_10" actions 4 and 2, kept as text until the
			/// constructor parses them.
			/// </summary>
			internal string					Total;
			internal string					Watts;
			internal string					Current;
			internal string					Voltage;

			internal string					BasePrice;
			internal string					CurrentPrice;

			/// <summary>
			/// New-node data from "_3" ND and GD events, used to build the node for an ADD.
			/// </summary>
			internal string					NName;
			internal string					NType;
			internal string					NAddress;
			internal string					NElk;

			/// <summary>
			/// Element name "on" or "off" from a program status event, or "" when neither is
			/// present.
			/// </summary>
			internal string					PrgState;

			internal string					Flex;

			internal string					NTPTime;

			internal string					NFlag;

			internal string					Channel;

			/// <summary>
			/// These hide the outer class's levels of the same names inside isyEvent.
			/// </summary>
			private uint					ERROR		= 512;
			private uint					DEBUG2		= 516;
			private uint					DUMP		= 518;


			private isy _isy;

			/// <summary>
			/// Leaves Type at NONE and getNode null; only the constructor that takes a parent
			/// parses XML.
			/// </summary>
			internal isyEvent()
			{
				Control = "";
				Action = "";
				Node = "";
				EventInfo = "";
			}

			/// <summary>
			/// Parses xml_str and classifies it. Exceptions from the int.Parse calls on RR, OL,
			/// CLIFAN, NFlag and weather actions, or from parse_event, are not caught here and
			/// leave the constructor.
			/// </summary>
			internal isyEvent(isy parent, string xml_str)
			{
				this._isy = parent;

				etype = EventTypes.NONE;

				// Nothing below runs when parsing fails, so Type stays NONE and getNode stays
				// null.
				if (parse_event(xml_str))
				{
					// FindNode returns a blank node rather than null for an unknown address, so
					// the Name test below is how an unknown device shows up; the catch only covers
					// exceptions thrown during the lookup.
					if (this.Node != "")
					{
						// search for the node
						try
						{
							theNode = _isy.FindNode(Node);
						}
						catch
						{
							isy_logger.WriteEntry(WARNING,"ISY Message: XML node, " + Node + ", not known.");
							theNode = new node();
						}
					
						if (theNode.Name == "")
						{
							isy_logger.WriteEntry(DEBUG2,"ISY message for an unknown device with id " + Node);
						}
					}

					int		id;
					double	value;

					// Each control code sets Type and updates the node; thermostat codes also
					// record in Capability which value changed. Codes "_10", "_11" and "_13"
					// replace the node with the module node they belong to.
					switch (Control)
					{
						// ST on a climate node is a temperature reading; on anything else it is
						// plain status text, such as "255" for a dimmer at full.
						case "ST":
							if (theNode.Category == node.insteon_type_t.TYPE_CLIMATE)
							{
								etype = EventTypes.UPDATE_TEMP;
								theNode.Capability = (int)node.isy_thermostat_cap_t.ISY_TH_TEMPERATURE;
							}
							else
							{
								etype = EventTypes.UPDATE;
							}
							theNode.Status = Action;
							break;
						case "RR":
							// int.Parse throws on non-numeric text, so RR, OL and CLIFAN events
							// need a numeric action.
							theNode.RampRate = int.Parse(Action);
							etype = EventTypes.UPDATE_RR;
							break;
						case "OL":
							theNode.OnLevel = int.Parse(Action);
							etype = EventTypes.UPDATE_OL;
							break;
						case "CLISPH":
							theNode.Capability = (int)node.isy_thermostat_cap_t.ISY_TH_HEATSETPOINT;
							theNode.Status = Action;
							etype = EventTypes.UPDATE_HEAT_SETPOINT;
							break;
						case "CLISPC":
							theNode.Capability = (int)node.isy_thermostat_cap_t.ISY_TH_COOLSETPOINT;
							theNode.Status = Action;
							etype = EventTypes.UPDATE_COOL_SETPOINT;
							break;
						case "CLISP":
							theNode.Capability = (int)node.isy_thermostat_cap_t.ISY_TH_SETPOINT;
							theNode.Status = Action;
							etype = EventTypes.UPDATE_SETPOINT;
							break;
						case "CLIHUM":
							theNode.Capability = (int)node.isy_thermostat_cap_t.ISY_TH_HUMIDITY;
							theNode.Status = Action;
							etype = EventTypes.UPDATE_HUMIDITY;
							break;
						case "CLIMD":
							theNode.Capability = (int)node.isy_thermostat_cap_t.ISY_TH_MODE;
							theNode.Status = Action;
							etype = EventTypes.UPDATE_CLIMD;
							break;
						case "CLIFAN":
							theNode.FanMode = int.Parse(Action);
							etype = EventTypes.UPDATE_FAN;
							break;
						case "CLIHCS":
							// Note: This is for the interim Insteon Thermostat - not SALUS
							try
							{
								theNode.Thermostat.HeatCoolState = int.Parse(Action);							
							}
							catch
							{
								isy_logger.WriteEntry(WARNING,"Thermostat Heat/Cool State event parse error.");
								isy_logger.WriteEntry(WARNING," --> " + Action);
							}
							etype = EventTypes.UPDATE_HEAT_COOL_CALL;
							break;
						// A "_0" event makes the parent check the controller's log level and raise
						// it from 0 to 1.
						case "_0":
							_isy.SetISYLogLevel();
							break;
						case "_1":
							// Trigger events by action: 0 program status, 3 device, X10 or IR
							// trigger, 2 program key change, 4 raw IR data.
							if (Action == "0")
							{
								if (Status != "")
								{
									theNode.Status = Status;
									theNode.ProgramState = PrgState;
									this.t_event = "program";
									etype = EventTypes.PGM_STATUS;
								}
							}
							else if (Action == "3")
							{
								this.t_event = DeviceTrigger;
								this.t_level = Status;

								if ("X10" == Node)
								{
									etype = EventTypes.X10_MESSAGE;
								}
								else if ("IR" == Node)
								{
									etype = EventTypes.IR_EVENT;
								}
								else
								{
									// Capability is looked up with the raw trigger code, which for
									// codes such as "DON" gives 0; trigger_string then maps the
									// code for subscribers, so "DON" becomes "on".
									theNode.Capability = _isy.Capability(theNode.Category, t_event);
											
									etype = EventTypes.TRIGGER;

									t_event = trigger_string(DeviceTrigger);
								}
							}
							else if (Action == "2")
							{
								this.t_event = "key_update";
								etype = EventTypes.PGM_KEY;
							}
							else if (Action == "4")
							{
								// nothing currently to do
							}
							else
							{
								isy_logger.WriteEntry(DEBUG2,"Unhandled Trigger Action = " + Action);
							}
							break;

						case "_3":							// System Configuration Update Event
							// Action codes come in node and group pairs: NN and GN rename, NR and
							// GR remove, ND and GD add.
							if (Action == "NN" || Action == "GN")
							{
								// rename node
								this.theNode.Name = EventInfo;
								this.etype = EventTypes.RENAME;
							}
							else if (Action == "NR" || Action == "GR")
							{
								// remove node/scene
								this.etype = EventTypes.DELETE;
							}
							else if (Action == "ND" || Action == "GD")
							{
								// The added node is built here but not yet listed; ProcessEvent
								// appends it. For GD the group type text becomes Group and Type
								// stays "", which DeviceType reports as a scene.
								this.etype = EventTypes.ADD;
								this.theNode = new node(_isy.m_name_parse_delim);
								theNode.Name				= NName;
								theNode.Address				= Node;
								theNode.ID					= -1;
								theNode.ElkID				= NElk;
								theNode.Type				= NType;
								// NFlag is "0" when the node element had no flag attribute, so
								// this parse only fails on a non-numeric flag.
								theNode.Flag				= int.Parse(NFlag);

								if (Action == "GD")
									theNode.Group			= NAddress;
								else
									theNode.Group = "";

								theNode.SetType();
                                theNode.Enabled = _isy.EnableDefault;
							}
							else if (Action == "NE")
							{
								// Node/Scene Error Code
								this.theNode.Address = this.Node;
								this.etype = EventTypes.NODE_ERROR;

								t_event = trigger_string(Action);
							}
							break;
						case "_4":
							if (Action == "0")
							{
								// Trigger carries the raw NTP text; ProcessEvent uses the parsed
								// NTP value.
								this.etype = EventTypes.NTP_TIME;

								t_event = this.NTPTime;
							}
							break;
						case "_5":
							// System Status Update Event
							if (Action == "1") // busy
							{
								this.etype = EventTypes.SYSTEM_BUSY;
								// IsBusy polls this flag on the parent before SOAP requests and
								// control commands.
								_isy.BusyFlag = true;
							}
							else
							{
								this.etype = EventTypes.SYSTEM_IDLE;
								_isy.BusyFlag = false;
							}
							break;
						case "_6":
							// Internet Access Update Event
							this.etype = EventTypes.INTERNET;				
							break;
						case "_7":
							// Progress Report Update Event
							this.etype = EventTypes.PROGRESS;
							break;
						case "_8":
							// Security System Update Event
							this.etype = EventTypes.SECURITY;
							t_event = trigger_string(Action);
							break;
						case "_10":
							// Starts as FLEX_ALERT on the demand response module node; action 4
							// switches to ENERGY on the electricity meter node, and action 2
							// stores prices without changing Type.
							this.etype = EventTypes.FLEX_ALERT;
							// These lookups only succeed if GetModulesConfig added the modules.
							id = (int)node.isy_module_type_t.FID_ISY_AUTO_DR;
							theNode = _isy.FindNode(id.ToString());
							
							if (theNode.Name != "" && Action != "")
							{
								isy_logger.WriteEntry(DEBUG2, "Electricity event: " + Action + " = " + Value + Unit);

								if (Action == "4")
								{
									etype = EventTypes.ENERGY;

									id = (int)node.isy_module_type_t.FID_ISY_ELECTRICITY_METER;
									theNode = _isy.FindNode(id.ToString());

									try
									{
										// The readings parse in turn, so a bad value stops the
										// rest and keeps those before it; Status still takes the
										// raw Total text.
										theNode.ElectricMeter.Total = double.Parse(this.Total);
										theNode.ElectricMeter.Watts = double.Parse(this.Watts);
										theNode.ElectricMeter.Volts = double.Parse(this.Voltage);
										theNode.ElectricMeter.Amps = double.Parse(this.Current);
									}
									catch
									{
										isy_logger.WriteEntry(DEBUG2, "Format failure. Suppose to be floats.");
									}

									theNode.Status = this.Total;
									// Trigger "-1" marks a meter reading for subscribers.
									this.t_event = "-1";
								}
								else if (Action == "2")
								{
									theNode.ElectricMeter.BasePrice = double.Parse(this.BasePrice);
									theNode.ElectricMeter.CurrentPrice = double.Parse(this.CurrentPrice);
								}
								else if (Action == "6")
								{
									theNode.Status = this.Flex;
									t_event = Flex;
								}
								else
								{
									isy_logger.WriteEntry(DEBUG2, "  - Unhandled Electricity action");
								}
							}
							else
							{
								isy_logger.WriteEntry("********* is this ever hit? *********");
								// Energy Monitor Updates must be processed too.
								id = (int)node.isy_module_type_t.FID_ISY_AUTO_DR;
								theNode = _isy.FindNode(id.ToString());

								if (theNode.Name != "" && Action == "6")
								{
									etype = EventTypes.FLEX_ALERT;
									theNode.Status = this.Flex;
									t_event = Flex;
								}
								else if (theNode.Name != "" && Action == "2")
								{
									// do nothing
								}
								else
								{
									isy_logger.WriteEntry(NOTICE, "Electricity Event (" + Action + ") missing device node.");
								}
							}
							break;
						case "_11":
							// Weather values are stored per action number in the node's Weather
							// data. Action 1 also becomes the node Status, e.g. Value "21" with
							// Unit "C" gives "21C", and Message names the value through its label.
							this.etype = EventTypes.CLIMATE;
							id = (int)node.isy_module_type_t.FID_ISY_WEATHER;
							theNode = _isy.FindNode(id.ToString());
							if (theNode.Name != "" && Action != "")
							{
								isy_logger.WriteEntry(DEBUG2, "Weather event: " + Action + " = " + Value + Unit);

								theNode.Weather.SetValue(int.Parse(Action), Value);
								theNode.Weather.SetUnit(int.Parse(Action), Unit);

								if (Action == "1")
								{
									theNode.Status = Value + Unit;
								}
								
								t_event = Action;
								t_level = Value;
								t_message = this.theNode.FullName 
									+ " weather " + theNode.Weather.Label(int.Parse(Action)) 
									+ " now at " + Value + Unit;

							}
							else
							{
								isy_logger.WriteEntry(WARNING,"ISY Message: received Weatherbug event but weather device not configured..");
							}
							break;

						// Energy monitor channel data. Channel and Value fall back to 0 when they
						// do not parse, so a bad channel number updates channel 0.
						case "_13":
							{
								// Energy Monitor Event
								this.etype = EventTypes.ENERGY;
								id = (int)node.isy_module_type_t.FID_ISY_ELECTRICITY_METER;
								theNode = _isy.FindNode(id.ToString());

								// Trigger and Level are set before the device check, e.g. action
								// "2" gives trigger "utilization" and Level the value text.
								t_event		= energy_trigger_string(Action);
								t_level		= this.Value;

								if (theNode.Name != "" && Action != "")
								{
									isy_logger.WriteEntry(DEBUG2, "Energy Monitor event: " + Action + " = " + Value + Unit);

									try
									{
										id = int.Parse(Channel);
									}
									catch	{ id = 0; }

									try
									{
										value = double.Parse(Value);
									}
									catch	{ value = 0; }

									if (Action == "1")
									{
										try
										{
											// The cast truncates the parsed value, so "4.0" gives
											// 4 channels.
											theNode.ElectricMeter.Channels		= (int)value;
										}
										catch
										{
											isy_logger.WriteEntry(NOTICE,"Can't parse number of channels: " + Value);
										}
										t_message = this.theNode.FullName 
											+ " number of channels now at " + Value;
									}
									else if (Action == "2")
									{
										theNode.ElectricMeter.SetUtilization(id, value, Unit);

										t_message = this.theNode.FullName + " channel " + id.ToString() + " utiliztion now at " 
											+ value.ToString() + " " + Unit;
									}
									else if (Action == "3")
									{
										theNode.ElectricMeter.SetTotal(id, value, Unit);

										t_message = this.theNode.FullName + " channel " + id.ToString() + " total utiliztion now at " 
											+ value.ToString() + " " + Unit;
									}
									else if (Action == "4")
									{
										theNode.ElectricMeter.SetVoltage(id, value, Unit);

										t_message = this.theNode.FullName + " channel " + id.ToString() + " voltage now at " 
											+ value.ToString() + " " + Unit;
									}
									else if (Action == "5")
									{
										theNode.ElectricMeter.SetPolarized(id, value, Unit);

										t_message = this.theNode.FullName + " channel " + id.ToString() + " polarized utilization now at " 
											+ value.ToString() + " " + Unit;
									}
									else if (Action == "6")
									{
										theNode.ElectricMeter.SetCurrent(id, value, Unit);

										t_message = this.theNode.FullName + " channel " + id.ToString() + " current now at " 
											+ value.ToString() + " " + Unit;
									}
									else
									{
										isy_logger.WriteEntry(WARNING,"ISY Message: received energy monitor action, " + Action + ", which is unknown.");
									}
								}
								else
								{
									isy_logger.WriteEntry(WARNING,"ISY Message: received Energy Monitor event but no monitoring device configured.");
								}
								break;
							}

						// Unknown control codes leave Type at NONE, which ProcessEvent ignores.
						default:
							isy_logger.WriteEntry(DEBUG2,"ISY Message: type " + Control + " is not supported.");
							break;

					} // switch (control)
				}

			}



			internal EventTypes Type
			{
				get { return etype; }
			}

			internal string Address
			{
				get { return Node; }
			}

			/// <summary>
			/// Same text as Key; for rename events eventInfo carries the new name.
			/// </summary>
			internal string newName
			{
				get { return EventInfo; }
			}

			/// <summary>
			/// For PGM_KEY events this is the new program key text from eventInfo.
			/// </summary>
			internal string Key
			{
				get { return EventInfo; }
			}

			//-
			internal node getNode
			{
				// May be null when parsing failed or when the event had no node and its code
				// looked none up.
				get { return theNode; }
			}

			//-
			internal string Trigger
			{
				get { return t_event; }
			}
			//-
			internal string Level
			{
				get { return t_level; }
			}

			/// <summary>
			/// Seconds since 1900-01-01 from "_4" events, or 0 when the text did not parse.
			/// </summary>
			internal long NTP
			{
				get { return t_ntp; }
			}

			internal string Message
			{
				get { return t_message; }
			}

			// ----------------------------------------------------------
			private string trigger_string(string t)
			{
				// Maps device commands, security arm states and the "0" and "1" connection codes
				// to the words sent to subscribers; unknown codes give "?".
				switch (t)
				{
					case "DON":
						return "on";
					case "DOF":
						return "off";
					case "DFON":
						return "faston";
					case "DFOF":
						return "fastoff";
					case "DIM":
						return "dim";
					case "BRT":
						return "bright";
					case "BMAN":
						return "bman";
					case "SMAN":
						return "sman";
					case "ST":
						return "status";
					case "NE":
						return "error";
					case "0":
						return "Disconnected";
					case "1":
						return "Connected";
					case "DA":
						return "Disarmed";
					case "AW":
						return "Armed Away";
					case "AS":
						return "Armed Stay";
					case "ASI":
						return "Armed Stay Instant";
					case "AN":
						return "Armed Night";
					case "ANI":
						return "Armed Night Instant";
					case "AV":
						return "Armed Vacation";
					default:
						return "?";
				}
			}
			
			private string energy_trigger_string(string t)
			{
				// Maps energy monitor actions 1 to 6 to the value they report; others give "?".
				switch (t)
				{
					case "1":
						return "channels";
					case "2":
						return "utilization";
					case "3":
						return "total";
					case "4":
						return "voltage";
					case "5":
						return "polarized";
					case "6":
						return "current";
					default:
						return "?";
				}
			}

			//*****************************************************************
			private bool		parse_event(string xml_str)
			{
				// Reads the four required elements and, by control code, the extra fields the
				// constructor needs. Returns false for XML it cannot use and for event kinds the
				// constructor must skip, such as demand response, price-only controls or time
				// triggers; true means the fields for that code are set.
				XmlDocument			device_doc	= new XmlDocument();
				XmlNode				root		= null;

				device_doc.XmlResolver			= null;

				try
				{
					device_doc.LoadXml(xml_str);
				}
				catch
				{
					isy_logger.WriteEntry(ERROR,"ISY Message: XML is invalid.");
					isy_logger.WriteEntry(DEBUG2," -> " + xml_str);
					isy_logger.WriteEntry(DUMP,"xml = " + xml_str);
					return false;
				}

				try
				{
					root				= device_doc.DocumentElement;
				}
				catch
				{
					isy_logger.WriteEntry(ERROR,"ISY Message: XML does not contain a root node.");
					return false;
				}

				XmlNamespaceManager xmlnsManager 
					= new System.Xml.XmlNamespaceManager(device_doc.NameTable);

				// Binding "evnt" to the root's own namespace lets the XPath below match child
				// elements in that namespace.
				xmlnsManager.AddNamespace("evnt",root.NamespaceURI); 

				try
				{                    
					// SelectSingleNode returns null for a missing element, so InnerText throws and
					// the catch turns any missing one of the four into a false return.
					Control = root.SelectSingleNode("evnt:control", xmlnsManager).InnerText;
					Action = root.SelectSingleNode("evnt:action", xmlnsManager).InnerText;
					this.Node = root.SelectSingleNode("evnt:node", xmlnsManager).InnerText;
					EventInfo = root.SelectSingleNode("evnt:eventInfo", xmlnsManager).InnerText;                        
				}
				catch
				{
					isy_logger.WriteEntry(ERROR,"ISY Message: XML missing a required element.");
					isy_logger.WriteEntry(DUMP,"  xml= " + xml_str);
					return false;
				}
				
				XmlNode				eventInfo	= root.SelectSingleNode("evnt:eventInfo", xmlnsManager);
                
				isy_logger.WriteEntry(DUMP,"Entering parse event with " + xml_str);
				isy_logger.WriteEntry(DEBUG2, "   control = [" + Control + "] action = [" + Action 
					+ "] node = [" + Node + "] eventinfo = [" + EventInfo + "]");

				if (Control == "_11")
				{
					try
					{
						Value = eventInfo.SelectSingleNode("evnt:value", xmlnsManager).InnerText;
						Unit = eventInfo.SelectSingleNode("evnt:unit", xmlnsManager).InnerText;
					}
					catch
					{
						isy_logger.WriteEntry(ERROR,"ISY climate message: XML missing a required element.");
						isy_logger.WriteEntry(DEBUG2,"event info = " + EventInfo);
						return false;
					}
				}
				else if (Control == "_1")
				{
					if (Action == "0")
					{
						// Setup Event
						// Program status events 
						try
						{
							int			temp_id;

							// Program ids arrive as hex and are stored in decimal, so "1A" becomes
							// "26"; GetAllD2DStatus converts ids the same way.
							temp_id				= int.Parse(eventInfo.SelectSingleNode("evnt:id", xmlnsManager).InnerText, 
								System.Globalization.NumberStyles.AllowHexSpecifier); 

							this.Node			= temp_id.ToString();
						}
						catch
						{
							isy_logger.WriteEntry(ERROR,"ISY program message: XML missing program ID.");
							isy_logger.WriteEntry(DEBUG2,"eventinfo = " + EventInfo);
							return false;
						}

						try
						{
							this.Status					= eventInfo.SelectSingleNode("evnt:s", xmlnsManager).InnerText;
						}
						catch
						{
							this.Status					= "";
						}

						this.PrgState					= "";
						
						try
						{
							// Only the element name is kept; when both are present the later
							// lookup, off, wins.
							this.PrgState					= eventInfo.SelectSingleNode("evnt:on", xmlnsManager).Name;
						}
						catch {}

						try
						{
							this.PrgState					= eventInfo.SelectSingleNode("evnt:off", xmlnsManager).Name;
						}
						catch {}

						isy_logger.WriteEntry(DEBUG2,"Program Trigger: " + Node + " = " + this.Status);
					
					}
					else if (Action == "3")
					{
						// parse the eventinfo text
						// it should contain something similar to:
						// "[11 22 33] TurnedOn 2" or "[11 22 33] DON 2"
						// here we need to look for the node address as well
						// as the trigger, and the type text
						char[]		split_params		= {' '};
						string[]	parse_opts;
						int			device_pos;

						isy_logger.WriteEntry(DEBUG2,"Trigger: " + EventInfo);

						// device_pos must be past index 2, so the bracketed part holds at least
						// two characters. For "[AA BB CC 1] DON 2" it is 11 and Node becomes "AA
						// BB CC 1".
						device_pos						= EventInfo.IndexOf("]");

						if (device_pos > 2)
						{
							try
							{
								this.Node					= EventInfo.Substring(1, device_pos-1).Trim();
								isy_logger.WriteEntry(DEBUG2,"Trigger: Node = " + this.Node);
							}
							catch
							{
								isy_logger.WriteEntry(ERROR,"ISY information message: XML has unparsable EventInfo data: " + EventInfo);
								return false;
							}

							try
							{
								// The text after ']' splits on spaces with empty entries dropped,
								// so " DON 2" gives "DON" and "2".
								parse_opts					= EventInfo.Substring(device_pos+1).Split(split_params, StringSplitOptions.RemoveEmptyEntries);
									if (this.Node == "X10")
									{
										if (parse_opts.Length > 1)
										{
											// The first token splits at '/', the left part
											// becoming DeviceTrigger and the right Status; at
											// least two tokens are required, or the event is
											// rejected.
											string[]	x10_params = parse_opts[0].Split(new char[] {'/'});
											this.DeviceTrigger = x10_params[0];
											this.Status		   = x10_params[1];
										}
										else
										{
											return false;
										}
									}
									else if (this.Node == "IR")
									{
										if (parse_opts.Length > 1)
										{
											int device_id;
											try
											{
												// IR codes are hex, so "1F" becomes "31"; a bad code
												// leaves DeviceTrigger "", and Status takes the
												// second token.
												device_id = Int32.Parse(parse_opts[0],System.Globalization.NumberStyles.HexNumber);
												this.DeviceTrigger = device_id.ToString();
											}
											catch
											{
												this.DeviceTrigger = "";
											}
											this.Status		   = parse_opts[1];
										}
									}
									else
									{
										this.DeviceTrigger			= parse_opts[0];
										if (parse_opts.Length > 1)
										{
											this.Status					= parse_opts[1];
										}
										else
										{
											this.Status					= "";
										}
									}
							}
							catch
							{
								isy_logger.WriteEntry(ERROR,"ISY information message: XML has unparsable EventInfo data: " + EventInfo);
								return false;
							}
						
							if (this.Node == "Time")
							{
								// this is an NTP Time event - and EventInfo has the 
								// time in it.
								return false;
							}
						}
						else
						{
							// this is a device update
							isy_logger.WriteEntry(DEBUG2,"parse_events: Unknown eventInfo string.");	
						}
					}
					else if (Action == "4")
					{
						// IR events
						isy_logger.WriteEntry(DEBUG2, "RAW IR event info = " + eventInfo.InnerXml);
					}
				}
				else if (Control == "_3")
				{
					// parse System Config Updates events] - insteon_device node events          
					try
					{
						// Only NN, GN, ND and GD read extra fields; the other codes are logged or
						// ignored. A missing field throws inside this try and rejects the event.
						switch(Action)
						{
							case "NN":
								this.NName			= eventInfo.SelectSingleNode("evnt:newName", xmlnsManager).InnerText;
								break;
							case "ND":
								XmlNode node_info			= eventInfo.SelectSingleNode("evnt:node", xmlnsManager);

								this.NAddress				= node_info.SelectSingleNode("evnt:address", xmlnsManager).InnerText;
								this.NName					= node_info.SelectSingleNode("evnt:name", xmlnsManager).InnerText;
								this.NType					= node_info.SelectSingleNode("evnt:type", xmlnsManager).InnerText;
								this.NElk					= node_info.SelectSingleNode("evnt:ELK_ID", xmlnsManager).InnerText;
								try
								{
									// The flag attribute is optional; without it NFlag is "0".
									this.NFlag					= node_info.Attributes.GetNamedItem("flag").Value;
								}
								catch
								{
									this.NFlag					= "0";
								}
									break;
							case "NE":
								isy_logger.WriteEntry(DEBUG2, "NE event info = " + eventInfo.InnerXml);
								break;
							case "EN":
								// Node enabled - no action required
								isy_logger.WriteEntry(DEBUG2, "EN event info = " + eventInfo.InnerXml);
								break;
							case "PC":
								// Node parent change - currently not needed 
								isy_logger.WriteEntry(DEBUG2, "PC event info = " + eventInfo.InnerXml);
								break;



							case "GN":
								this.NName			= eventInfo.SelectSingleNode("evnt:newName", xmlnsManager).InnerText;
								break;
							case "GD":
								// GD events carry groupName and groupType rather than a node
								// element; NAddress holds the group type for the constructor.
								this.NName				= eventInfo.SelectSingleNode("evnt:groupName", xmlnsManager).InnerText;
								this.NAddress			= eventInfo.SelectSingleNode("evnt:groupType",xmlnsManager).InnerText;
								this.NType				= "";
								this.NElk				= "";
								this.NFlag				= "0";
								break;
							case "FD":
								isy_logger.WriteEntry(DEBUG2, "FD event info = " + eventInfo.InnerXml);
								break;
							case "FN":
								// Folder name change - no action required
								isy_logger.WriteEntry(DEBUG2, "FN event info = " + eventInfo.InnerXml);
								break;
							case "FR":
								// Removed folder - no action required
								isy_logger.WriteEntry(DEBUG2, "FR event info = " + eventInfo.InnerXml);
								break;



							case "WH":
								// device writes are pending - no action needed
								isy_logger.WriteEntry(DEBUG1, "WH (pending writes) event info = " + eventInfo.InnerXml);
								break;
							case "WD":
								// device writing - no action needed
								isy_logger.WriteEntry(DEBUG1, "WD (writing to device) event info = " + eventInfo.InnerXml);
								break;
							case "NR":
								// remove node and parse node remove data information		
								break;
							case "GR":
								// remove group and parse group removed data information 
								break;
							case "MV":
								// node/group moved to new location in folder hierarchial tree
								break;
							case "RG":
								// compact registry / group ID maps - node and group addresses unchanged
								break;
							case "CL":
								// dump internal tables - no action required
								break;
							case "SN":
								// notification of scene names - no action required
								break;
							case "SC":
								// notification of scene controller updates - reload groups
								break;
							case "WR":
								// network resource write - no action needed
								break;
							default:
								// unknown configuration event
								isy_logger.WriteEntry(WARNING,"ISY Message: XML update event with unknown action: " + Action);
								break;
						}
					}
					catch
					{
						isy_logger.WriteEntry(ERROR,"ISY update message: XML for " + Action + ", missing a required element.");
						isy_logger.WriteEntry(NOTICE,"event info = " + eventInfo.InnerXml);
						isy_logger.WriteEntry(DEBUG1,"Full XML = " + xml_str);
						return false;
					}
				}
				else if (Control == "_10")
				{
					// energy
					if (Action == "6")
					{
						// The Flex alert value is the whole eventInfo text.
						Flex = EventInfo;
					}
					else if (Action == "1")
					{
						// Demand Response Events
						return false;
					}
					else if (Action == "2")
					{
						try
						{
							BasePrice		= eventInfo.SelectSingleNode("evnt:bPrice", xmlnsManager).InnerText;
							CurrentPrice	= eventInfo.SelectSingleNode("evnt:cPrice", xmlnsManager).InnerText;
						}
						catch
						{
							isy_logger.WriteEntry(ERROR,"ISY energy message: XML missing a required element.");
							isy_logger.WriteEntry(DEBUG2,"event info = " + EventInfo);
							return false;
						}
					}
					else if (Action == "3")
					{
						return false;
					}
					else if (Action == "4")
					{
						try
						{
							Total		= eventInfo.SelectSingleNode("evnt:total", xmlnsManager).InnerText;
							Watts		= eventInfo.SelectSingleNode("evnt:watts", xmlnsManager).InnerText;
							Voltage		= eventInfo.SelectSingleNode("evnt:voltage", xmlnsManager).InnerText;
							Current		= eventInfo.SelectSingleNode("evnt:current", xmlnsManager).InnerText;
						}
						catch
						{
							isy_logger.WriteEntry(ERROR,"ISY energy message: XML missing a required element.");
							isy_logger.WriteEntry(DEBUG2,"event info = " + EventInfo);
							return false;
						}
					}
					else if (Action == "5")
					{
						return false;
					}
					else
					{
						// Actions 1, 3, 5 and any others return false, so the constructor skips
						// them.
						return false;
					}
				}
				else if (Control == "_4")
				{
					if (Action == "0")
					{
						try
						{
							// An ntp value that does not parse as a whole number still gives a
							// valid event, with t_ntp 0.
							NTPTime		= eventInfo.SelectSingleNode("evnt:ntp", xmlnsManager).InnerText;
							try
							{
								t_ntp		= Int64.Parse(NTPTime);
							}
							catch
							{
								t_ntp		= 0;
								isy_logger.WriteEntry(NOTICE,"ISY NTP message: parse error: " + NTPTime);
							}
						}
						catch
						{
							isy_logger.WriteEntry(ERROR,"ISY NTP message: XML missing a required element.");
							isy_logger.WriteEntry(DEBUG2,"event info = " + EventInfo);
							return false;
						}
					}
				}
				else if (Control == "_13")
				{
					// Action 1, the channel count, has no channel element. The value element's
					// unit and value attributes are read for every action, and a missing element
					// or attribute here throws out of parse_event instead of returning false.
					if (Action != "1")
					{
						this.Channel	= eventInfo.SelectSingleNode("evnt:channel", xmlnsManager).InnerText;
					}
					XmlNode valueNode = eventInfo.SelectSingleNode("evnt:value", xmlnsManager);
					this.Unit = valueNode.Attributes["unit"].Value;
					this.Value = valueNode.Attributes["value"].Value;
				}

				return true;
			}
		} // class isyEvent

		//----------------------------------------------------------
		private CYROTIXServices.configuration                           m_configuration;
		/// <summary>
		/// SOAP client built by InitializeWS and rebuilt by FindISY; every SOAP call except the
		/// hand-built ones in SOAPRequest goes through it.
		/// </summary>
		private CYROTIXServices.UDIServices_PortTypeClient              m_client;
		/// <summary>
		/// Source of event notices; replaced by Restart and PauseResume and repointed by Initialize
		/// and FindISY.
		/// </summary>
		private isy_subscription                                    m_subscription;
		/// <summary>
		/// Receives the subscription's notices when the subscription was created by the constructor
		/// or PauseResume.
		/// </summary>
		private EventQueue                                          m_queue;
		//----------------------------------------------------------
		
		private void	SetISYLogLevel()
		{
			// Raises the controller's debug level from "0" to "1", with up to 10 attempts 200 ms
			// apart; any other current level is left alone, and nothing happens while BusyFlag is
			// set.
			CYROTIXServices.SetDebugLevelParam		level_info;
			CYROTIXServices.DBG						customDebug		= new CYROTIXServices.DBG();
			bool									loop			= true;
			int										retries			= 0;

			level_info							= new CYROTIXServices.SetDebugLevelParam();

			if (! this.BusyFlag)
			{
				// retries++ < 10 counts attempts, so the body runs at most 10 times; loop is set
				// true again only by a failed call.
				while (loop && retries++ < 10)
				{
					try
					{
						customDebug						= m_client.GetDebugLevel("");
						loop							= false;
						if (customDebug.current == "0")
						{
							level_info.option			= "1";
							try
							{
								m_client.SetDebugLevel(level_info);
								loop					= false;
							}
							catch (Exception e)
							{
								isy_logger.WriteEntry(ERROR,"ISY configuration failed to set log level to 1.");
								isy_logger.WriteEntry(DEBUG2,"  --> " + e.Message);
								loop					= true;
								Thread.Sleep(200);
							}
						}
					}
					catch (Exception e)
					{
						isy_logger.WriteEntry(ERROR,"ISY configuration failed to get current log level.");
						isy_logger.WriteEntry(DEBUG2,"  --> " + e.Message);
						loop					= true;
						Thread.Sleep(200);
					}
				}
			}
		}
		//----------------------------------------------------------
		internal bool		Initialize()
		{
			// Runs the connection sequence in order: locate the controller, check credentials,
			// authenticate, build the SOAP client, read configuration, adjust the log level, then
			// load all node data. Each failure logs and returns false, leaving m_connection at the
			// stage reached; true means stage 4 and that subscribing can start. Username and
			// Password must be set before calling.
			if (m_description_url == "")
			{
				isy_logger.WriteEntry(DEBUG1,"Calling GetDescURL(" + m_ip_address + ")");

				this.m_ip_address			= GetDescURL(m_ip_address);
				m_subscription.IPAddress	 = m_ip_address;
			}

			// IsConfigured needs username, password and description URL all non-empty; the checks
			// below only choose the message.
			if (!IsConfigured())
			{
				// configuration is incomplete

				if (m_description_url == "")
				{
					isy_logger.WriteEntry(ERROR,"ISY initialization failed to locate an ISY on the network.");
					return false;
				}

				if (m_username == "")
				{
					isy_logger.WriteEntry(ERROR,"ISY initialization Username is missing.");
					return false;
				}

				if (m_password == "")
				{
					isy_logger.WriteEntry(ERROR,"ISY initialization failed Password is missing.");
					return false;
				}
				isy_logger.WriteEntry(ERROR,"ISY initialization failed, Unknown reason.");
				return false;
			}

			isy_logger.WriteEntry(NOTICE,"Attempt to authenticate ISY access.");

			if (!Authenticate())
			{
				isy_logger.WriteEntry(ERROR,"ISY initialization Username / Password authentication failed.");
				return false;
			}			
		
			// Setup WS client parameters
			if (!InitializeWS(m_ip_address))
			{
				return false;
			}

			// time to chat with the ISY
			this.m_connection				= 2;

			// Get ISY Configuration
			IsBusy();
			int				retries = 0; 
			bool			config_failed = true;

			// InitializeConfig returns true on failure, so the loop stops at the first success or
			// after 10 attempts about 200 ms apart.
			while (retries++ < 10 && config_failed)
			{
				config_failed = InitializeConfig(retries);
			}

			if (config_failed)
			{
				isy_logger.WriteEntry(ERROR,"ISY configuration query failed.");
				return false;
			}

			try
			{
				isy_logger.WriteEntry(NOTICE,"ISY " + m_configuration.app + " " + m_configuration.app_version + " " 
					+ m_configuration.build_timestamp);
			}
			catch (System.Exception e)
			{
				isy_logger.WriteEntry("GetISYConfig: " + e.Message);
			}

			// Runs after the client and configuration exist, since it calls the controller through
			// m_client.
			this.SetISYLogLevel();

			m_connection					= 3;

			// Loads node data; stage 4 is set only after it returns, whatever each loader managed
			// to read.
			InitializeQuery();

			m_connection					= 4;

			isy_logger.WriteEntry(DEBUG1,"Initialization finished, ok to subscribe!");
			return true;
		}

		//-----
		private void InitializeQuery()
		{
			// Loads the list in dependency order: nodes and scenes first, then thermostat links
			// that read the climate nodes, then modules that event parsing finds by feature id,
			// then programs followed by their status, and network resources last. PauseResume runs
			// it again after clearing the list.
			isy_logger.WriteEntry(DEBUG1,"Calling GetNodesConfig ...");

			// Load Nodes and Scene Group Information
			this.GetNodesConfig();

			// set the primary insteon thermostat url members
			this.ThermostatLinks();

			// Get Modules and Install
			isy_logger.WriteEntry(DEBUG1,"Calling GetModulesConfig ...");

			GetModulesConfig();

			this.CreateDummyNodes();

			// get all D2D programs
			isy_logger.WriteEntry(DEBUG1,"Calling GetD2D ...");
			
			this.GetAllD2D(); 

			isy_logger.WriteEntry(DEBUG1,"Calling GetD2DStatus ...");

			// get all program states
			this.GetAllD2DStatus();

			// get network resources - there may not be any
			isy_logger.WriteEntry(DEBUG1,"Calling QueryNetworkResources ...");

			this.RESTQueryNetworkResources();
		}

		//-----
		
		internal bool InitializeConfig(int retries)
		{
			// Get ISY Configuration
			try
			{
				// Returns false on success and true when the call failed and should be retried,
				// after a 200 ms pause; the attempt number is only used in the log.
				m_configuration           = m_client.GetISYConfig("");
				return false;
			}
			catch (System.Exception e)
			{
				isy_logger.WriteEntry(WARNING,"ISY configuration query attemp " + retries.ToString() + " failed.");
				isy_logger.WriteEntry(DEBUG2," --> " + e.Message);
				Thread.Sleep(200);
				return true;
			}
		}

		internal bool ConnectionStatus()
		{
			// Connected means stage 4 or later, which Initialize sets at its end.
			if (this.m_connection < 4)
			{
				return false;
			}

			return true;
		}

		internal int CurrentConnectionStatus
		{
			get { return this.m_connection; }
		}

		internal bool ConnectionStatus(int value)
		{
			// Stores a new stage and tells status subscribers whether it counts as connected: 3
			// sends false and 4 sends true. The return value matches what was sent.
			this.m_connection			= value;
			if (m_connection < 4)
			{
				if (status_subscribers != null)
					status_subscribers(this, new statusEventArgs(false));
				return false;
			}
			else
			{
				if (status_subscribers != null)
					status_subscribers(this, new statusEventArgs(true));
				
				return true;
			}
		}
		//----------------------------------------------------------
		internal static string IsyAutoDetect()
		{
			UdpClient							client;
			IPAddress							adr_send;
			IPEndPoint							adr_receive;
			string								discovery		= "";
			byte[]								received_bytes;
			int									location;
			string								str				= "";
			int									packet_limit	= 100;

			isy_logger.WriteEntry(NOTICE,"Starting auto-discovery");

			client								= new UdpClient();
			// Address reuse lets the socket bind port 1900 while other processes on the machine
			// listen there too.
			client.ExclusiveAddressUse			= false;
			client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			
			adr_send							= IPAddress.Parse("239.255.255.250");
			adr_receive							= new IPEndPoint(IPAddress.Any, 1900);

			try
			{
				client.Client.Bind(adr_receive);
			}
			catch (System.Exception e)
			{
				isy_logger.WriteEntry(ERROR,"ISY initialization failed to locate an ISY on the network.");
				isy_logger.WriteEntry(DEBUG1,"   (" + e.Message + ")");
				client.Close();
				return "";
			}

			client.EnableBroadcast				= true;

			try
			{
				client.JoinMulticastGroup(adr_send);
			}
			catch (System.Exception e)
			{
				isy_logger.WriteEntry(ERROR,"ISY initialization failed to locate an ISY on the network.");
				isy_logger.WriteEntry(DEBUG1,"   (" + e.Message + ")");

				client.Close();

				return "";
			}

			// Each Receive waits up to 90 s. The first timeout ends discovery, closes the client
			// and returns "".
			client.Client.ReceiveTimeout		= 90*1000;		// one minute and a half

			while (discovery == "")
			{
				try
				{
					received_bytes					= client.Receive(ref adr_receive);
				}
				catch
				{
					isy_logger.WriteEntry(WARNING,"ISY initialization broadcast timeout.");
					client.Close();
					return "";
				}

				// Empty datagrams are logged and the loop keeps listening without counting them
				// toward the 100 limit.
				if (received_bytes.Length > 0)
				{
					str								= Encoding.ASCII.GetString(received_bytes);

					if (!str.Contains("X_Insteon"))
					{
						isy_logger.WriteEntry(NOTICE,"Found a NON-ISY UPNP device.");
						if (--packet_limit == 0)
						{
							isy_logger.WriteEntry(ERROR,"ISY initialization failed to locate an ISY on the network.");
							isy_logger.WriteEntry(DEBUG1,"   After 100 attempts.");
							client.Close();
							return "";
						}
					}
					else
					{

						location						= str.IndexOf("LOCATION:");
						if (location > 0)
						{
							discovery						= str.Substring(location+9).Split('\r')[0];
						}	
					}
				}
				else
				{
					isy_logger.WriteEntry(ERROR,"ISY initialization UPNP Broadcast return no data.");
				}
			}

			// Leaving the group and closing happen only on success; every failure path above
			// closes the client itself.
			client.DropMulticastGroup(adr_send); 
			client.Close();

			isy_logger.WriteEntry(NOTICE,"Found an ISY: " + discovery);

			return discovery;
		}

		internal void FindISY(object sender)
		{
			// Handler for the subscription's communication error notice. It rediscovers the
			// controller, points the subscription at the new host and rebuilds the SOAP client
			// with the stored credentials, but does not authenticate again or reload nodes.
			isy_logger.WriteEntry(NOTICE, "Communication Failure, Attempting to locate ISY.");
			m_description_url = IsyAutoDetect();

			if (m_description_url != "")
			{
				isy_logger.WriteEntry(DEBUG1,"Parse description URL");
				this.parse_desc(m_description_url);

				string		the_url = m_description_url.Substring(7);				
				int			index	= the_url.IndexOf('/');
				this.m_ip_address			= the_url.Substring(0, index);

				m_subscription.IPAddress	 = m_ip_address;

				this.InitializeWS(this.m_ip_address);

			}
			else
			{
				isy_logger.WriteEntry(ERROR,"ISY initialization failed to locate an ISY on the network.");
			}
		}
		//----------------------------------------------------------
		private bool		Authenticate()
		{
			// UNKNOWN means no description document was read, so there is no controller to ask.
			if (m_connection == app_connection_status.UNKNOWN)
			{
				// not connected
				return false;
			}
			// The SOAP Authenticate round trip only happens while m_authorization is still empty.
			// Authorize() fills it on every REST or SOAP call, so later calls skip straight to
			// success. A failed round trip empties it again, so the next call checks again.
			if (m_authorization == "" && m_username != "")
			{
				isy_logger.WriteEntry(NOTICE,"Authenticating with ISY");

				string				response, soap_args;
				int					index;
				int					status_code;		

				// SecurityElement.Escape turns <, >, &, ' and " into entities, so credentials
				// containing them stay valid XML text in the body.
				soap_args = "<name>" + System.Security.SecurityElement.Escape(m_username) + "</name><id>"
					+ System.Security.SecurityElement.Escape(m_password) + "</id>";

				response = SOAPRequest("Authenticate", soap_args);

				if (response != "")
				{
					index = response.IndexOf("<status>",0);
					if (index != -1)
					{
						// The three characters after "<status>", which is 8 characters long, are
						// read as the code: "<status>200</status>" gives 200. A reply without that
						// tag, or an empty reply, counts as 0.
						status_code = int.Parse(response.Substring(index+8, 3));
					}
					else
					{
						status_code = 0;
					}
				}
				else
				{
					status_code						= 0;
				}

				isy_logger.WriteEntry(DEBUG1,"Authenticate returned " + status_code.ToString());

				if (status_code != 200)
				{
					m_authorization = "";
					return false;
				}
			}
			else if (m_authorization == "")
			{
				// no login details or valid authentication
				return false;
			}
			return true;
		}

		/// <returns>string - Base64 encoded username and password</returns>
		internal string		Authorize()
		{
			// Builds the HTTP Basic header value from the stored credentials: user "a" and
			// password "b" give "Basic YTpi".
			ASCIIEncoding			encoding = new ASCIIEncoding();

			m_authorization							= Convert.ToBase64String(encoding.GetBytes(m_username + ":" + m_password));

			isy_logger.WriteEntry(DUMP,"Authorize: credentials encoded");

			return "Basic " + m_authorization;
		}
		//----------------------------------------------------------
		internal node FindNode(string id)
		{
			// Looks up a node by address under the list lock and returns the listed object. When
			// nothing matches or no list exists it returns a new blank node, so callers test Name
			// against "" rather than null. An id of the form "address::n" matches on the address
			// part and stores n in Capability, e.g. "AA BB CC 1::3" sets Capability 3.
			string			n_address;
			int				n_flag				= 0;
			string[]		breaker				= { "::" };

			if (isy_node == null)
			{
				isy_logger.WriteEntry(ERROR,"ISY device list is empty.");
				return new node();
			}

			if (id.Contains("::"))
			{
				n_address						= id.Split(breaker, StringSplitOptions.None)[0];
				// A flag that does not parse leaves n_flag at 0.
				int.TryParse(id.Split(breaker, StringSplitOptions.None)[1], out n_flag);
			}
			else
			{
				n_address						= id;
				n_flag							= 0;
			}

			nodelist_in_use.WaitOne();

			if (isy_node.Count > 0)
			{
				foreach (node a_node in isy_node)
				{
					if (a_node.match(n_address))
					{
						// Every successful lookup overwrites Capability, so a plain id resets it
						// to 0.
						a_node.Capability = n_flag;		// used for climate data

						nodelist_in_use.ReleaseMutex();

						return a_node;
					}
				}
			}

			nodelist_in_use.ReleaseMutex();

			return new node();
		}

		internal void SetNodeStatus(node the_node)
		{
			// Copies the_node's Status onto the listed node with the same address when that is a
			// different object; when it is the listed object nothing needs copying. Unknown
			// addresses and a missing list are ignored.
			if (isy_node == null)
			{
				return;
			}

			nodelist_in_use.WaitOne();

			for (int i = 0; i < isy_node.Count; i++)
			{
				if (((node)isy_node[i]).Address == the_node.Address)
				{
					if ((node)isy_node[i] != the_node)
					{
						((node)isy_node[i]).Status = the_node.Status;
					}
					nodelist_in_use.ReleaseMutex();
					return;
				}
			}

			nodelist_in_use.ReleaseMutex();
		}
		//----------------------------------------------------------
		internal int Capability(node.insteon_type_t type, string control)
		{
			// Maps a control code to the thermostat capability it reports; non-thermostat codes,
			// and ST on anything but a climate node, give 0.
			switch (control)
			{
				case "ST":
					if (type == node.insteon_type_t.TYPE_CLIMATE)
					{
						return (int)node.isy_thermostat_cap_t.ISY_TH_TEMPERATURE;
					}
					return 0;
				case "RR":
					return 0;
				case "OL":
					return 0;
				case "CLIMD":
					return (int)node.isy_thermostat_cap_t.ISY_TH_MODE;
				case "CLIFS":
					return 0;
				case "CLISP":
					return (int)node.isy_thermostat_cap_t.ISY_TH_SETPOINT;
				case "CLISPH":
					return (int)node.isy_thermostat_cap_t.ISY_TH_HEATSETPOINT;
				case "CLISPC":
					return (int)node.isy_thermostat_cap_t.ISY_TH_COOLSETPOINT;
				case "CLIHUM":
					return (int)node.isy_thermostat_cap_t.ISY_TH_HUMIDITY;
				default:
					return 0;
			}
		}
		//----------------------------------------------------------
		internal bool NodesConfigured()
		{
			// True when every relay, keypad relay, keypad or dimmer node reports Configured,
			// including when there are none; false while no list exists. Other categories are not
			// checked.
			bool result = true;

			if (isy_node == null)
			{
				return false;
			}

			nodelist_in_use.WaitOne();
			{
				node i;

				for (int x = 0; x < isy_node.Count; x++)
				{
					i = (node)isy_node[x];

					if (i.Category == node.insteon_type_t.TYPE_RELAY 
						|| i.Category == node.insteon_type_t.TYPE_KEYPAD_RELAY
						|| i.Category == node.insteon_type_t.TYPE_KEYPAD
						|| i.Category == node.insteon_type_t.TYPE_DIMMER)
					{
						if (!i.Configured)
						{
							result = false;
						}
					}
				}
			}
			nodelist_in_use.ReleaseMutex();
			
			return result;
		}

		internal void EnableNode(string id, string flag)
		{
			// Sets Enabled on every node whose address matches id: "true" or "yes" in any case
			// enables, any other text disables.
			if (isy_node == null)
			{
				return;
			}

			nodelist_in_use.WaitOne();
			{
			node		i;

			for (int x = 0; x < isy_node.Count; x++)
				{
					i = (node)isy_node[x];

					if (i.match(id))
					{
						if (flag.Equals("true",StringComparison.CurrentCultureIgnoreCase)
							|| flag.Equals("yes", StringComparison.CurrentCultureIgnoreCase))
						{
							i.Enabled = true;
							isy_logger.WriteEntry(DEBUG2,"Setting device " + i.Name + " Enabled");
						}
						else
						{
							i.Enabled = false;
						}

						// node is a reference type, so writing the same reference back leaves the
						// list unchanged.
						isy_node[x] = i;
					}
				}
			}			
			nodelist_in_use.ReleaseMutex();
		}

		internal void DisableAllNodes()
		{
			// Disables every listed node; a missing list is ignored.
			if (isy_node == null)
			{
				return;
			}

			nodelist_in_use.WaitOne();
			{
			node		i;

			for (int x = 0; x < isy_node.Count; x++)
				{
					i = (node)isy_node[x];

					i.Enabled = false;
						
					isy_node[x] = i;
				}
			}			
			nodelist_in_use.ReleaseMutex();
		}
		//----------------------------------------------------------
		internal node FindNodeByID(int id)
		{
			// Returns the first node whose MatchID accepts id, or a new blank node. Unlike
			// FindNode it does not check for a missing list and leaves Capability alone.
			nodelist_in_use.WaitOne();
			foreach (node a_node in isy_node)
			{
				if (a_node.MatchID(id))
				{
					nodelist_in_use.ReleaseMutex();
					return a_node;
				}
			}
			nodelist_in_use.ReleaseMutex();
			
			return new node();
		}

		//----------------------------------------------------------
		internal void UpdateNode(node new_node)
		{

			// Replaces the first listed node with the same address by new_node; when none matches,
			// new_node is not added.
			nodelist_in_use.WaitOne();
			{

				node i;

				for (int x = 0; x < isy_node.Count; x++)
				{
					i = (node)isy_node[x];
          
					if (i.Address == new_node.Address)
					{				
						isy_node[x] = new_node;
						nodelist_in_use.ReleaseMutex();
						return;
					}									
				}

			}
			nodelist_in_use.ReleaseMutex();
		}

		//----------------------------------------------------------
		internal void DoNameParsing(string delim)
		{
			// Only the first character of delim is used, and an empty delim throws before the lock
			// is taken. Each listed node re-parses its own name with that character.
			char			delimiter			= delim.ToCharArray(0, 1)[0];

			nodelist_in_use.WaitOne();

			for (int i = 0; i < isy_node.Count; i++)
			{
				((node)isy_node[i]).ParseName(delimiter);
			}

			nodelist_in_use.ReleaseMutex();
		}
		//----------------------------------------------------------
		//		Microsoft WS SOAP Proxy Client for ISY 2.7.12
		//----------------------------------------------------------
		private bool InitializeWS(string ip_address)
		{
			try
			{
				HttpTransportBindingElement			binding			= new HttpTransportBindingElement();

				binding.AuthenticationScheme			= System.Net.AuthenticationSchemes.Basic;
				binding.Realm							= "/";
				// 131072 bytes is 128 KiB; a larger reply, such as a big node configuration, makes
				// the client call throw.
				binding.MaxReceivedMessageSize			= 131072;
				binding.MaxBufferSize					= 131072;
				binding.KeepAliveEnabled 				= false;						// don't think ISY uses Keep-Alives.

				TextMessageEncodingBindingElement		textBindingEncoding	= new TextMessageEncodingBindingElement();
				// Reply strings longer than 16384 characters are rejected by the reader quota.
				textBindingEncoding.ReaderQuotas.MaxStringContentLength  = 16384;
				
				BindingElement[]					bindingElements		= new BindingElement[] { textBindingEncoding, binding };
				
				CustomBinding						customBinding		= new CustomBinding(bindingElements);
				
				customBinding.Namespace					= "xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"";

				// The endpoint follows the host that GetDescURL or FindISY stored.
				EndpointAddress						endpoint	= new EndpointAddress("http://" + ip_address + "/services");
		
				m_client								= new CYROTIXServices.UDIServices_PortTypeClient(customBinding, endpoint);

				isy_logger.WriteEntry(DEBUG1,"service client created");
				
				m_client.ClientCredentials.UserName.UserName	= m_username;
				m_client.ClientCredentials.UserName.Password	= m_password;

				isy_logger.WriteEntry(DEBUG1,"Set ClientCredentials.");
					
			} 
			catch
			{
                isy_logger.WriteEntry(ERROR,"ISY initialization failed to connect to the ISY web services interface.");
				isy_logger.WriteEntry(ERROR,"Is the ISY's firmware version 2.6.6 or later?");
				return false;
			}

			return true;           						
		}

		private void GetNodesConfig()
		{
			// Rebuilds the device and scene part of the list from the controller's node
			// configuration. It retries the query until it succeeds, clears the list only once the
			// reply holds at least one node or group, then maps folders, adds devices and finally
			// adds scenes with their member levels, raising node_subscribers for each one added.
			CYROTIXServices.nodes				nodes           = null;
			CYROTIXServices.node				a_node;
			CYROTIXServices.group				a_group;
			CYROTIXServices.folder			m_folder;
			node							new_node;
			int								x;
			int								l_counter       = 0;

			string							s_folder;
			
			Hashtable						m_folder_lookup	= new Hashtable();
			Hashtable						m_folder_parent	= new Hashtable();

			bool							loop			= true;
			int								retries			= 0;

			IsBusy();

			do
			{
				try
				{
					nodes						= m_client.GetNodesConfig("");
					loop						= false;
				}
				catch	(System.Exception e)
				{
					// Retries every m_delay ms; only every 200th failure is logged, and the
					// 10000th gives up with the list untouched.
					if (++retries % 200 == 0)
					{
						isy_logger.WriteEntry(WARNING,"ISY node configuration query failed: " + e.Message);
						if (retries == 10000)
						{
							isy_logger.WriteEntry(ERROR,"ISY node configuration query failed.");
							return;
						}
					}
					loop						= true;
					Thread.Sleep(m_delay);
				}
			}
			while (loop);

			
			try
			{
				// A missing node or group array throws here and counts as none; zero of both
				// leaves the existing list in place.
				l_counter += nodes.node.Length;
			}
			catch
			{
				isy_logger.WriteEntry(WARNING,"ISY node configuration query returned an empty device list.");
			}

			try
			{
				l_counter += nodes.group.Length;
			}
			catch
			{
				isy_logger.WriteEntry(WARNING,"ISY node configuration query returned an empty scene list.");
			}

			if (l_counter == 0)
			{
				isy_logger.WriteEntry(ERROR,"ISY node configuration query returned no devices or scenes.");
				return;
			}

			nodelist_in_use.WaitOne();
			isy_node.Clear();
			nodelist_in_use.ReleaseMutex();

			// ISY folder support is only available on V2.7.6 or later
			if (this.FirmwareVersion(m_configuration.app_version) > this.FirmwareVersion("2.7.5"))
			{
				try
				{
					// FirmwareVersion packs versions so "2.7.5" is 132869 and "2.7.6" 132870;
					// folders are read only for versions above 2.7.5. A reply without folders
					// throws here and is logged as having none.
					l_counter						= nodes.folder.Length;

					for (x = 0; x < nodes.folder.Length; x++)
					{
						try
						{
							m_folder					= nodes.folder[x];

							// Hashtable.Add throws on a repeated folder address, which the catch
							// logs before going on.
							m_folder_lookup.Add(m_folder.address, m_folder.name);

							isy_logger.WriteEntry(DEBUG2,"Found " + m_folder.name + "(" + m_folder.address + ")");
						}
						catch
						{
							isy_logger.WriteEntry(ERROR,"ISY node configuration folder enumeration failed at " + x.ToString());
						}
					}

					for (x = 0; x < nodes.folder.Length; x++)
					{
						try
						{
							m_folder					= nodes.folder[x];

							try
							{
								if (m_folder.parent.Value != "")
								{
									// Maps a folder's address to its parent folder's name. A
									// parent missing from the lookup stores null, which the checks
									// below treat as no parent folder.
									m_folder_parent.Add(m_folder.address, m_folder_lookup[m_folder.parent.Value]);
								}
							}
							catch {}
						}
						catch	{}
					}
				}
				catch
				{
					isy_logger.WriteEntry(NOTICE,"ISY sent no user defined device/scene folders.");
				}
			}


			try
			{
				l_counter                   = nodes.node.Length;
			
				isy_logger.WriteEntry(DEBUG2,"Found " + l_counter.ToString() + " Nodes in array.");

				for (x = 0; x < nodes.node.Length; x++)
				{
					try
					{
						a_node              = nodes.node[x];

						new_node            = new node(this.m_name_parse_delim);

						new_node.Address    = a_node.address;
						new_node.Flag       = a_node.flag;
						new_node.Name		= a_node.name;
						new_node.ElkID		= a_node.ELK_ID;
						new_node.Type		= a_node.type;
						new_node.ID			= -1;
						new_node.Enabled	= EnableDefault;

						if (new_node.Category == node.insteon_type_t.TYPE_CLIMATE)
						{
							// Is this the primary node?
							// This is a Semi-HACK since the ISY configuration doesn't specify which is the prime
							// climate device.
							// implement simple logic to identify the primary insteon thermostat.
							if (new_node.Address.EndsWith("1"))
							{
								new_node.Thermostat.Primary = true;
							}
						}

						try
						{
							if (a_node.parent.Value != "")
							{
								// Parent type 3 is a folder. For parent type 1 the folder is
								// copied from the parent node found by FindNode, which finds it
								// only if that node was added earlier in this loop, since the list
								// was just cleared.
								if (a_node.parent.type == 3)
								{
									s_folder				= (string)m_folder_lookup[a_node.parent.Value];

									if (s_folder != null)
									{
										new_node.Folder		= s_folder;

										isy_logger.WriteEntry(DEBUG2,"NODE " + new_node.Name + " is in " + new_node.Folder);

										if (m_folder_parent[a_node.parent.Value] != null)
										{
											new_node.ParentFolder	= (string)m_folder_parent[a_node.parent.Value];
										}
									}
								}
								else if (a_node.parent.type == 1)
								{
									// network resource
									node		parent_node		= this.FindNode(a_node.parent.Value);
									if (parent_node.Name != "")
									{
										new_node.Folder		= parent_node.Folder;
										new_node.ParentFolder
													= parent_node.ParentFolder;
										isy_logger.WriteEntry(DEBUG2,"NODE " + new_node.Name + " is in " + new_node.Folder);
									}
								}
							}
						}
						catch
						{
							isy_logger.WriteEntry(DUMP,"Node " + a_node.name+ " has no parent.");
						}
						
						nodelist_in_use.WaitOne();

						isy_node.Add(new_node);

						nodelist_in_use.ReleaseMutex();

						isy_logger.WriteEntry(DEBUG1,"Added Node " + new_node.Name + " [" + new_node.Address + "]");

						if (node_subscribers != null)
						{
							node_subscribers(this, new updateEventArgs(new_node));
						}

					}
					catch (System.Exception e)
					{
						isy_logger.WriteEntry(DEBUG1,"Something wrong with node " + x.ToString() + " - " + e.Message);
					}
				}
			}
			catch
			{
				isy_logger.WriteEntry(WARNING,"ISY node configuration query internal error.");
			}

			try
			{
				l_counter                   = nodes.group.Length;
            
				isy_logger.WriteEntry(DEBUG2,"Found " + l_counter.ToString() + " groups in array.");

				for (x = 0; x < nodes.group.Length; x++)
				{

					a_group             = nodes.group[x];

					// Only groups with flag 4 become scene nodes; other groups are skipped.
					if (a_group.flag == 4)
					{
						new_node		= new node(this.m_name_parse_delim);
						new_node.Address    = a_group.address;
						new_node.Flag       = a_group.flag;
						new_node.Name		= a_group.name;
						new_node.Group		= a_group.deviceGroup;
						new_node.ElkID		= a_group.ELK_ID;
						new_node.Type		= "";
						new_node.ID			= -1;
						new_node.Enabled	= EnableDefault;


						try
						{
							if (a_group.parent.Value != "")
							{
								new_node.Folder    = (string)m_folder_lookup[a_group.parent.Value];

								isy_logger.WriteEntry(DEBUG2,"GROUP " + new_node.Name + " is in " + new_node.Folder);

								if (m_folder_parent[a_group.parent.Value] != null)
								{
									new_node.ParentFolder	= (string)m_folder_parent[a_group.parent.Value];
								}
							}
						}
						catch
						{
							isy_logger.WriteEntry(DUMP,"Group " + a_group.name+ " has no parent.");
						}

						CYROTIXServices.NodeControllerParam	param = new CYROTIXServices.NodeControllerParam();

						CYROTIXServices.SceneProfile[]		scene_members = null;
					
						param.controller = a_group.address;

						param.node = "none";

						loop = true;
						int scene_tries = 10;
						// Scene member profiles are tried up to 10 times, m_delay apart. A scene
						// whose profiles never come is added with no members.
						do
						{
							try
							{
								scene_members = m_client.GetSceneProfiles(param);
								loop = false;
							}
							catch
							{
								loop = true;
								Thread.Sleep(m_delay);
							}	
						}
						while (loop && --scene_tries > 0);

						if (scene_members != null && scene_members.Length > 0)
						{
							foreach (CYROTIXServices.SceneProfile member in scene_members)
							{
								// Each member keeps its on level and ramp rate;
								// CheckForSceneActivated and UpdateAllScenes compare members'
								// Status with the stored level.
								new_node.Add(member.node, member.OL, member.RR);
							}
						}
						else
						{
							isy_logger.WriteEntry(DEBUG1,"Group " + a_group.name + " has no members.");
						}

						nodelist_in_use.WaitOne();

						isy_node.Add(new_node);

						nodelist_in_use.ReleaseMutex();

						isy_logger.WriteEntry(DEBUG1,"Added Group " + new_node.Name + " [" + new_node.Address 
							+ "] " + new_node.Flag);

						if (node_subscribers != null)
						{
							node_subscribers(this, new updateEventArgs(new_node));
						}
					}
				}
			}
			catch
			{
				isy_logger.WriteEntry(WARNING,"ISY group configuration query internal error.");
			}
		}

		/// <summary>
		/// Blocks while BusyFlag is set, polling every m_delay for at most 5000 polls, then clears
		/// BusyFlag either way, so the next call does not wait on the same busy report. Without a
		/// running subscription there are no busy events to wait for, so it only pauses 200 ms. It
		/// returns false in every case.
		/// </summary>
		private bool IsBusy()
		{
			// wait no more than 5000 delay periods
			int						loops		= 5*1000;
						
			if (!m_subscription.Running)
			{
				isy_logger.WriteEntry(DEBUG1,"Busy Check - delay only.");
				Thread.Sleep(m_delay*2);
				return false;				// only a short delay if not subscribed
			}

			// loops-- > 0 leaves loops at -1 only when all 5000 polls ran, which the timeout check
			// below relies on.
			while (BusyFlag && loops-- > 0)
			{
				Thread.Sleep(m_delay);
			}

			if (loops < 0)
			{			
				isy_logger.WriteEntry(WARNING,"ISY busy timeout waiting for ISY to be idle.");
			}

			BusyFlag = false;

			return false;
		}

		/// <summary>
		/// Written by isyEvent from busy and idle events and by IsBusy; writes are serialised
		/// through busy_lock.
		/// </summary>
		internal bool BusyFlag
		{
			set 
			{ 
				isy.busy_lock.WaitOne(); 
				m_busy = value; 
				isy.busy_lock.ReleaseMutex(); 
			}
			get { return m_busy; }
		}


		/// <summary>
		/// Removes the first node whose address equals id exactly; no match, or no list, leaves
		/// things as they are.
		/// </summary>
		private void delete_node(string id)
		{
			if (isy_node == null)
			{
				return;
			}

			nodelist_in_use.WaitOne();

			for (int i = 0; i < isy_node.Count; i++)
			{
				node a_node = (node)isy_node[i];

				if (a_node.Address == id)
				{
					isy_logger.WriteEntry(NOTICE,"NOTICE: removing device " + id);
					isy_node.RemoveAt(i);
					nodelist_in_use.ReleaseMutex();
					return;
				}
			}

			nodelist_in_use.ReleaseMutex();
		}

		//----------------------------------------------------------
		private bool parse_desc(string desc_xml)
		{
			// Loads the device description from the URL and reads the spec version, URLBase and
			// the device's config, node, model, UDN and service URLs. Returns false when the
			// document cannot be loaded or has no text; true does not mean any field was found.
			// Every URL except URLBase is stored as URLBase plus its relative path, so URLBase
			// must come before device in the document.
			XmlDocument			desc_doc			= new XmlDocument();
			XmlNodeList			children;
			string				spec_version;
			char[]				split_chars			= {'.'};

			desc_doc.XmlResolver					= null;

			try
			{
				desc_doc.Load(desc_xml);
			}
			catch
			{
				return false;
			}

			if (desc_doc.InnerText == "")
			{
				isy_logger.WriteEntry(ERROR,"ISY initialization bad description document - " + desc_xml);
				return false;
			}

			children								= desc_doc.ChildNodes;

			// Item(1) is the root element only when the document starts with an XML declaration; a
			// document with a single child yields no fields but still returns true.
			if (children.Count > 1)
			{
				foreach (XmlNode element in children.Item(1).ChildNodes)
				{
					if (element.Name == "specVersion")
					{
						// specVersion's first two children are major and minor, so
						// <major>1</major><minor>0</minor> gives 1 and 0.
						spec_version				= element.ChildNodes[0].InnerText + "." + element.ChildNodes[1].InnerText;
						m_major						= int.Parse(spec_version.Split(split_chars)[0]);
						m_minor						= int.Parse(spec_version.Split(split_chars)[1]);
					}
					else if (element.Name == "URLBase")
					{
						// Later URLs are joined to this value as read, without adding or removing
						// a '/'.
						m_base_url					= element.InnerText;
					}
					else if (element.Name == "device")
					{
						foreach (XmlNode device_info in element.ChildNodes)
						{
							if (device_info.Name == "__CU")
							{
								m_config_url		= m_base_url + device_info.InnerText;
							}
							else if (device_info.Name == "__NU")
							{
								m_node_cfg_url		= m_base_url + device_info.InnerText;
							}
							else if (device_info.Name == "modelDescription")
							{
								m_model_description	= device_info.InnerText;
							}
							else if (device_info.Name == "modelName")
							{
								m_model_name		= device_info.InnerText;
							}
							else if (device_info.Name == "modelNumber")
							{
								m_model_number		= device_info.InnerText;
							}
							else if (device_info.Name == "UDN")
							{
								m_udn				= device_info.InnerText;
							}
							else if (device_info.Name == "serviceList")
							{
								foreach (XmlNode service in device_info.ChildNodes)
								{
									if (service.Name == "service")
									{
										foreach (XmlNode service_info in service.ChildNodes)
										{
											if (service_info.Name == "SCPDURL")
											{
												m_scpd_url		= m_base_url + service_info.InnerText;
											}
											else if (service_info.Name == "controlURL")
											{
												m_control_url	= m_base_url + service_info.InnerText;
											}
											else if (service_info.Name == "eventSubURL")
											{
												m_event_url		= m_base_url + service_info.InnerText;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			return true;
		}
		//*****************************************************************
		internal string Username
		{
			get { return m_username; }
			set { m_username = value; }
		}

		//-------
		internal string DescriptionURL
		{
			get { return m_description_url; }
			set { m_description_url = value; }
		}
		//-------
		internal string IPAddr
		{
			get { return m_ip_address; }
			set 
			{ 
				m_ip_address = value; 
				m_description_url = "http://" + value + "/desc"; 
			}
		}
		//-------
		internal string Password
		{
			get { return m_password; }
			set { m_password = value; }
		}

		//-------
		internal string Version
		{
			// Setting "2.7" gives major 2 and minor 7; text without a '.' throws.
			get
			{
				return m_major + "." + m_minor;
			}
			set
			{
				char[] split_chars = {'.'};
				m_major = int.Parse(value.Split(split_chars)[0]);
				m_minor = int.Parse(value.Split(split_chars)[1]);
			}
		}
		//-------
		internal string DeviceType(node n)
		{
			string[] 			parse_opts = new string[4];

			// if empty - this is a scene;
			if (n.Type == "")
			{
				return "Scene";
			}

			parse_opts = n.Type.Split(new char[] {'.'});
			
			switch (parse_opts[0])
			{
				case "0":
					return "Controller";
				case "1":
					return "Dimmer";
				case "2":
					return "Relay";
				case "3":
					return "Bridge";
				case "4":
					return "Irrigation";
				case "5":
					return "Climate";
				case "6":
					return "Pool & Spa";
				case "7":
					return "Sensor";
				case "8":
					return "A/V";
				case "9":
					return "Energy Management";
				case "14":
					return "Window Coverings";
				case "15":
					return "Access Control";
				case "16":
					return "Security";
				case "100":
					return "ISY Program";
				case "113":
					return "X10/A10 Device";
				case "500":
					return "ISY Module";
				case "600":
					return "ISY Network Resource";
				default:
					return "Unknown";
			}
		}
		//-------
		internal string FriendlyName
		{
			get { return m_friendly_name; }
			set { m_friendly_name = value; }
		}
		//-------
		internal string Manufacturer
		{
			get 
			{ 
				// These getters read the configuration that Initialize stores from GetISYConfig,
				// and report "Unknown" until then.
				if (m_configuration == null)
				{
					return "Unknown";
				}    
				return m_configuration.deviceSpecs.make; 
			}
		}
		//-------
		internal string ManufacturerUrl
		{
			get 
			{ 
				if (m_configuration == null)
				{
					return "Unknown";
				}    
				return m_configuration.deviceSpecs.manufacturerURL; 
			}
		}
		//-------
		internal string ModelDescription
		{
			get 
			{ 
				if (m_configuration == null)
				{
					return "Unknown";
				}    
				return m_configuration.app; 
			}
			set { m_model_description = value; }
		}
		//-------
		internal string ModelName
		{
			get 
			{ 
				if (m_configuration == null)
				{
					return "Unknown";
				}    
				return m_configuration.deviceSpecs.model; 
			}
			set { m_model_name = value; }
		}
		//-------
		internal string ModelNumber
		{
			get 
			{ 
				if (m_configuration == null)
				{
					return "Unknown";
				}    
				return m_configuration.app_version; 
			}
			set { m_model_number = value; }
		}

		//-------
		internal string Platform
		{
			get 
			{
				if (m_configuration == null)
				{
					return "Unknown";
				}    

				return m_configuration.platform; 
			}
		}
		//-------
		internal string Description
		{
			get 
			{ 
				if (m_configuration == null)
				{
					return "Unknown";
				}    
				return m_configuration.product.desc; 
			}
		}

		//-------
		internal string UDN
		{
			get { return m_udn; }
			set { m_udn = value; }
		}
		//-------
		internal string UPC
		{
			get { return m_upc; }
			set { m_upc = value; }
		}
		//-------
		internal string ServiceType
		{
			get { return m_service_type; }
			set { m_service_type = value; }
		}
		//-------
		internal string ServiceId
		{
			get { return m_service_id; }
			set { m_service_id = value; }
		}
		//-------
		internal string SCPDURL
		{
			get { return m_scpd_url; }
			set { m_scpd_url = value; }
		}
		//-------
		internal string ControlURL
		{
			get { return m_control_url; }
			set { m_control_url = value; }
		}
		//-------
		internal string EventURL
		{
			get { return m_event_url; }
			set { m_event_url = value; }
		}
		//-------
		internal string ConfigURL
		{
			get { return m_config_url; }
			set { m_config_url = value; }
		}
		//-------
		internal string NodeCfgURL
		{
			get { return m_node_cfg_url; }
			set { m_node_cfg_url = value; }
		}
		//-------
		internal string PresentationURL
		{
			get { return m_presentation_url; }
			set { m_presentation_url = value; }
		}

		//-------
		internal int SubscriptionReadTimeout
		{ 
			// Passed straight to the current subscription, so a value set before Restart or
			// PauseResume replaces it does not carry over.
			get { return m_subscription.TimeOut; }
			set { m_subscription.TimeOut = value; }
		}

		internal bool IsConfigured()
		{
			// Initialize requires all three before it tries to authenticate.
			if (m_username != "" && m_password != "" && m_description_url != "")
			{
				return true;
			}
			return false;
		}

		internal char NameParseDelimiter
		{
			get { return m_name_parse_delim; }
			set { m_name_parse_delim = value; }
		}


		internal bool EnableDefault
		{
			set { m_enabled_default = value; }
			get { return m_enabled_default; }
		}

		/// <summary>
		/// Pausing stops the subscription. Resuming builds a new subscription with the same
		/// handlers as the constructor, clears the list and reloads it with InitializeQuery.
		/// Setting the value it already has only stores it again.
		/// </summary>
		internal bool PauseResume
		{
			set
			{
				if (value == true && m_paused == false)
				{
					try
					{
						m_subscription.Shutdown();
					}
					catch
					{
						isy_logger.WriteEntry(DEBUG2, "Failed to abort subscription thread.");
					}
				}
				else if (value == false && m_paused == true)
				{
					m_subscription				= new isy_subscription(this, m_ip_address);
					m_subscription.notice_subscribers	+= m_queue.Add;
					m_subscription.scene_subscribers	+= this.SceneInit;
					m_subscription.comm_err_subscribers	+= this.FindISY;

					nodelist_in_use.WaitOne();
			
					isy_node.Clear();

					nodelist_in_use.ReleaseMutex();

					this.InitializeQuery();
				}
				m_paused						=  value;
			}
			get { return m_paused; }
		}
		internal int Level2Percent(int level)
		{
			// 0.39215686 is 100/255, so level 255 gives 100 and 128 gives 50.
			return (int)Math.Round(level * .39215686);
		}
		internal int Percent2Level(int percent)
		{
			// 50% gives 127.5, which Math.Round takes to the even 128; 100% gives 255.
			return (int)Math.Round(percent/100.0*255.0);
		}
		internal string Level2Percent(string level)
		{
			// Level text "128" gives "50%"; non-numeric text throws.
			int percent						= int.Parse(level);
			percent						= (int)Math.Round(percent * .39215686);

			return percent.ToString() + "%";
		}

		internal DateTime LastISYTime
		{
			get { return this.m_isy_time; }
		}

		internal DateTime				ISYTime
		{
			get
			{
				try
				{
					// Asks the controller for its clock and converts the NTP seconds counted from
					// 1900-01-01. A failed call returns 1900-01-01 itself.
					CYROTIXServices.DateTime		time		= m_client.GetSystemDateTime("");

					TimeSpan					ts			= TimeSpan.FromSeconds(time.NTP);
					DateTime					isy_date	= new DateTime(1900,1,1);
					isy_date						+= ts;

					return isy_date;
				}
				catch
				{
					isy_logger.WriteEntry(ERROR,"ISY configuration failed to get current date & time.");
					return new DateTime(1900,1,1);					
				}
			}
		}

		//-------
		internal node[] GetNodes(node.insteon_type_t type, bool loc)
		{
			// Returns a sorted array of listed nodes with this category, or an empty array.
			// Matches are counted, then the array is sized and filled in a second pass under the
			// same lock, with LocationCompare set to loc on each node before Array.Sort orders
			// them by the node's own comparison. The array holds the listed objects, so
			// LocationCompare stays changed on them afterwards.
			int									i;
			node[]								rtrn			= new node[0];
			node								this_node;
			int									j				= 0;

			nodelist_in_use.WaitOne();

			for (i = 0; i < isy_node.Count; i++)
			{
				this_node					= (node)isy_node[i];

				if (this_node.Category == type)
				{
					j++;
				}
			}

			if (j > 0)
			{
				rtrn							= new node[j];
				j							= 0;
				for (i=0; i < isy_node.Count; i++)
				{
					this_node					= (node)isy_node[i];

					if (this_node.Category == type)
					{
						this_node.LocationCompare	= loc;
						rtrn[j++]					= this_node;
					}
				}
			}
			else
			{
				isy_logger.WriteEntry(DEBUG1,"GetNodes: No matching nodes of type " + type.ToString() + " found.");
			}

			nodelist_in_use.ReleaseMutex();

			System.Array.Sort(rtrn);

			return rtrn;
		}

		/// <summary>
		/// Like the single-type form, but nodes are collected type by type in the order of types
		/// before sorting; a type listed twice puts its nodes in twice.
		/// </summary>
		internal node[] GetNodes(node.insteon_type_t[] types, bool loc)
		{
			int									i;
			int									k;
			node[]								rtrn			= new node[0];
			node								this_node;
			int									j				= 0;

			nodelist_in_use.WaitOne();

			for (k = 0; k < types.Length; k++)
			{
				for (i = 0; i < isy_node.Count; i++)
				{
					this_node					= (node)isy_node[i];

					if (this_node.Category == types[k])
					{
						j++;
					}
				}
			}

			if (j > 0)
			{
				rtrn							= new node[j];
				j							= 0;
				for (k = 0; k < types.Length; k++)
				{
					for (i = 0; i < isy_node.Count; i++)
					{
						this_node			= (node)isy_node[i];

						if (this_node.Category == types[k])
						{
							this_node.LocationCompare	= loc;
							
							rtrn[j++]					= this_node;
						}
					}
				}
			}
			else
			{
				isy_logger.WriteEntry(DEBUG1,"GetNodes: No matching nodes of type found.");
			}

			nodelist_in_use.ReleaseMutex();
            
			System.Array.Sort(rtrn);

			return rtrn;
		}

		/// <summary>
		/// Returns every listed node, sorted with LocationCompare left as it is.
		/// </summary>
		internal node[] GetNodes()
		{
			int									i;
			node[]								rtrn			= new node[0];
			node								this_node;

			nodelist_in_use.WaitOne();

			rtrn								= new node[isy_node.Count];

			for (i = 0; i < isy_node.Count; i++)
			{
				this_node					= (node)isy_node[i];
				rtrn[i]						= this_node;
			}

			nodelist_in_use.ReleaseMutex();

			System.Array.Sort(rtrn);

			return rtrn;
		}

		//----------------------------------------------------------
		internal int Count()
		{
			// Read without the lock, as is GetNodeByIndex.
			return isy_node.Count;
		}

		internal node GetNodeByIndex(int index)
		{
			// An index past the end gives null after a warning; a negative index throws from
			// ArrayList.
			if (index < isy_node.Count)
			{
				return (node)isy_node[index];
			}
			isy_logger.WriteEntry(WARNING,"ISY internal device lookup with invalid index, " + index.ToString() + ".");
			return null;
		}

		//----------------------------------------------------------
		internal void SetID(node the_node, int id)
		{
			// Stores id on the first listed node with the same address; unknown addresses are
			// ignored.
			nodelist_in_use.WaitOne();

			for (int i = 0; i < isy_node.Count; i++)
			{
				node a_node = (node)isy_node[i];

				if (a_node.Address == the_node.Address)
				{
					a_node.ID = id;
					isy_node[i] = a_node;
					nodelist_in_use.ReleaseMutex();
					return;
				}
			}

			nodelist_in_use.ReleaseMutex();
		}

		internal void SetCapability(node the_node, int cap)
		{
			// Stores cap on the first listed node with the same address; unknown addresses are
			// ignored.
			nodelist_in_use.WaitOne();

			for (int i = 0; i < isy_node.Count; i++)
			{
				node a_node = (node)isy_node[i];

				if (a_node.Address == the_node.Address)
				{
					a_node.Capability = cap;
					isy_node[i] = a_node;
					nodelist_in_use.ReleaseMutex();
					return;
				}
			}

			nodelist_in_use.ReleaseMutex();
		}
		//=====================================================================
		//=====================================================================
		internal bool Query(ref node the_node)
		{
			// Asks the controller to refresh one device and waits up to 500 ms for its status
			// event. Categories that cannot be queried return false at once; any other node
			// returns true, whether the call succeeded or the status arrived.
			CYROTIXServices.QueryParam			param				= new CYROTIXServices.QueryParam();

			switch (the_node.Category)
			{
				case node.insteon_type_t.TYPE_UNKNOWN:
				case node.insteon_type_t.TYPE_ENERGY_MGMT:
				case node.insteon_type_t.TYPE_SCENE:
				case node.insteon_type_t.TYPE_PROGRAM:
				case node.insteon_type_t.TYPE_WEATHER_MOD:
				case node.insteon_type_t.TYPE_ENERGY_MOD:
				case node.insteon_type_t.TYPE_WEB_MOD:
				case node.insteon_type_t.TYPE_NETWORK:
				case node.insteon_type_t.TYPE_FLEX_MOD:
					isy_logger.WriteEntry(DEBUG1,"Skipping " + the_node.Name + " - not queryable.");
					return false;
			}

			param.node						= the_node.Address;
			param.flag						= (sbyte)the_node.Flag;

			IsBusy();

			// ProcessEvent compares this address with each event's node and sets wait_on_status on
			// a match.
			m_current_address				= the_node.Address;

			try
			{
				m_client.Query(param); 
			
				wait_on_status.WaitOne(500, false);
			}
			catch (Exception e)
			{
				isy_logger.WriteEntry(DEBUG1,"Query failed: " + e.Message);
			}
				
			return true;
		}
		//=====================================================================
		//=====================================================================
		internal bool Control(ref node the_node, ref string command, ref string action)
		{
			// Translates a command name, in any case, into a control request and sends it, making
			// up to five attempts until the device's status event confirms it. RUNIF, RUNELSE and
			// RUNTHEN go to the program through D2DCommand instead, and TOGGLE becomes DOF or DON
			// from the current value, rewriting command and action for the caller. Returns false
			// for an empty or unknown command and when every attempt failed.
			int									retries			= 0;
			bool								is_send_ok		= false;
			bool								query_after		= false;
			CYROTIXServices.UDIServiceParam		param			= new CYROTIXServices.UDIServiceParam();

			try
			{
				if (command == "")
				{
					isy_logger.WriteEntry(ERROR,"ISY control command is NULL.");
					return false;
				}
			}
			catch
			{
				isy_logger.WriteEntry(ERROR,"ISY control command is NULL.");
			}

			if (command.ToUpper() == "DON")
			{
				param.control                   = CYROTIXServices.ControlTypes.DON;
			}
			else if (command.ToUpper() == "DOF")
			{
				param.control = CYROTIXServices.ControlTypes.DOF;
			}
			else if (command.ToUpper() == "DFON")
			{
				param.control = CYROTIXServices.ControlTypes.DFON;
			}
			else if (command.ToUpper() == "DFOF")
			{
				param.control = CYROTIXServices.ControlTypes.DFOF;
			}
			else if (command.ToUpper() == "DIM")
			{
				param.control = CYROTIXServices.ControlTypes.DIM;
			}
			else if (command.ToUpper() == "BRT")
			{
				param.control = CYROTIXServices.ControlTypes.BRT;
			}
			else if (command.ToUpper() == "SMAN")
			{
				param.control = CYROTIXServices.ControlTypes.SMAN;
			}
			else if (command.ToUpper() == "BMAN")
			{
				param.control = CYROTIXServices.ControlTypes.BMAN;
			}
			else if (command.ToUpper() == "CLIFS")
			{
				param.control = CYROTIXServices.ControlTypes.CLIFS;
				query_after = true;
			}
			else if (command.ToUpper() == "CLIHUM")
			{
				param.control = CYROTIXServices.ControlTypes.CLIHUM;
				query_after = true;
			}
			else if (command.ToUpper() == "CLIMD")
			{
				param.control = CYROTIXServices.ControlTypes.CLIMD;
				query_after = true;
			}
			else if (command.ToUpper() == "CLISP")
			{
				param.control = CYROTIXServices.ControlTypes.CLISP;

				// BUG Fix: whole degrees only for CLISP value
				try
				{
					// Setpoints are sent doubled, so action "72" becomes "144" and "72.5" becomes
					// "145"; text that does not parse is sent unchanged.
					action = (double.Parse(action) * 2).ToString();
				}
				catch
				{}
				query_after = true;
			}
			else if (command.ToUpper() == "CLISPC")
			{
				param.control = CYROTIXServices.ControlTypes.CLISPC;

				// BUG Fix: whole degrees only for CLISP value
				try
				{
					action = (double.Parse(action) * 2).ToString();
				}
				catch
				{}
				query_after = true;
			}
			else if (command.ToUpper() == "CLISPH")
			{
				param.control = CYROTIXServices.ControlTypes.CLISPH;

				// BUG Fix: whole degrees only for CLISP value
				try
				{
					action = (double.Parse(action) * 2).ToString();
				}
				catch
				{}
				query_after = true;
			}
			else if (command.ToUpper() == "CLIHCS")
			{
				param.control = CYROTIXServices.ControlTypes.CLIHCS;
				query_after = true;
			}
			else if (command.ToUpper() == "X10")
			{
				param.control = CYROTIXServices.ControlTypes.X10;
			}
			else if (command.ToUpper() == "RUNIF")
			{
				this.D2DCommand(the_node,"runif");
				return true;
			}
			else if (command.ToUpper() == "RUNELSE")
			{
				this.D2DCommand(the_node,"runelse");
				return true;
			}
			else if (command.ToUpper() == "RUNTHEN")
			{
				this.D2DCommand(the_node,"runthen");
				return true;
			}
			else if (command.ToUpper() == "TOGGLE")
			{
				// A device above 0 is turned off with level "0"; otherwise it is turned on at its
				// OnLevel.
				if (the_node.CurrentValue > 0)
				{
					param.control = CYROTIXServices.ControlTypes.DOF;
					action = "0";
					command = "DOF";
				}
				else
				{
					param.control = CYROTIXServices.ControlTypes.DON;
					action = the_node.OnLevel.ToString();
					command = "DON";
				}
			}
			else if (command.ToUpper() == "BEEP")
			{
				param.control	= CYROTIXServices.ControlTypes.BEEP;
				query_after		= true;
			}
			else
			{
				// Unknown commands are logged and not sent.
				isy_logger.WriteEntry(WARNING,"ISY internal unknown command: " + command);
				return false;
			}

			param.action					= action;
			param.node						= the_node.Address;
			param.flag						= (sbyte)the_node.Flag;

			// query_after marks commands that produce no status event, either because the device
			// type sends none or because the device is already in the target state; the loop then
			// pauses m_delay instead of waiting for confirmation.
			int test_val;
			if (command.ToUpper() == "DON")
			{
				try
				{
					test_val = Int32.Parse(action);
				}
				catch
				{
					test_val				= 0;
				}

				// DON with action "0" or unparsable text counts as going to OnLevel, so a device
				// already at OnLevel gives no change; DON "128" to a device at 128 likewise.
				if (test_val == 0)
				{
					if (the_node.CurrentValue == the_node.OnLevel)
					{
						query_after			= true;
					}
				}
				else if (test_val == the_node.CurrentValue)
				{
					query_after = true;
				}
			}
			else if (command.ToUpper() == "DFON" && the_node.CurrentValue == 255)
			{
				query_after = true;
			}
			else if (command.ToUpper() == "DOF" && the_node.CurrentValue == 0)
			{
				query_after = true;
			}
			else if (command.ToUpper() == "DFOF" && the_node.CurrentValue == 0)
			{
				query_after = true;
			}


			// Scene commands are never confirmed by a status event here.
			if (the_node.Category == node.insteon_type_t.TYPE_SCENE)
			{
				query_after = true;
			}

			// In this loop is_send_ok true means the command still has to be sent or sent again.
			is_send_ok						= true;

			isy_send_lock.WaitOne();
			m_current_address				= the_node.Address;
			// Each attempt waits for idle, sends, then either waits 500 ms for the matching status
			// event or, when none is expected, pauses m_delay. A failed send and a missed status
			// each count one retry, and five end the loop.
			do 
			{
				IsBusy();
				isy_logger.WriteEntry(DEBUG1, "ISY Control (" + the_node.Address + ", " + command.ToUpper() + ", " + action + ")");
				try
				{
					this.m_client.UDIService(param);
					is_send_ok				= false;
				}
				catch (Exception e)
				{
					isy_logger.WriteEntry(WARNING,"ISY network communication failure: " + e.Message);
					retries++;
					is_send_ok				= true;
				}

				if (!is_send_ok && !query_after)
				{
					// A missed status sends the whole command again, so the device may receive it
					// more than once.
					if (!wait_on_status.WaitOne(500, false))
					{
						is_send_ok			= true;
						retries++;
						isy_logger.WriteEntry(WARNING,"ISY network communication missed status report for device " + 
							the_node.FullName + ".");
					}
					else
					{
						is_send_ok		= false;
					}
				}
				else
				{
					Thread.Sleep(m_delay);
				}
			}
			while (retries < 5 && is_send_ok != false);
			isy_send_lock.ReleaseMutex();
			
            isy_logger.WriteEntry(DEBUG2,"Exit control function");

			// A confirmed send returns true and exhausted retries return false, as for programs.
			return !is_send_ok;
		}
		//===============================================================
		//===============================================================
		internal void RenameNode(node the_node, string name)
		{
			// Renames a scene or device on the controller and then in the list; programs and
			// unknown addresses are left alone. A failing SOAP call throws before the local name
			// changes.
			CYROTIXServices.IDNameParam			param				= new CYROTIXServices.IDNameParam();
			int									index				= -1;

			param.id = the_node.Address;
			param.name = name;

			nodelist_in_use.WaitOne();

			for (int i = 0; i < isy_node.Count; i++)
			{
				if (((node)isy_node[i]).Address == the_node.Address)
				{
					index							= i;
					break;
				}
			}

			nodelist_in_use.ReleaseMutex();
			
			if (index == -1)
			{
				isy_logger.WriteEntry(ERROR,"ISY tried to rename an unknown device " + the_node.Address + ".");
				return;
			}

			if (the_node.Category == node.insteon_type_t.TYPE_SCENE)
			{
				m_client.RenameGroup(param);
				((node)isy_node[index]).Name	= name;
			}
			else if (the_node.Category == node.insteon_type_t.TYPE_PROGRAM)
			{
				// do nothing
			}
			else
			{
				m_client.RenameNode(param);
				((node)isy_node[index]).Name	= name;
			}
		}
		//======================================================================
		//======================================================================
		//======================================================================
		
		private string SOAPRequest(string service, string args)
		{
			// Posts a hand-built SOAP envelope for the named action to the control URL with Basic
			// authorization and returns the body. Up to five attempts are made, m_delay apart,
			// when connecting, sending or reading throws; any response that arrives ends the loop,
			// and a non-200 status or empty body returns "". Authenticate and the program calls
			// use it instead of m_client.
			string									xml_str;
			System.Net.HttpWebRequest				req;
			System.IO.StreamWriter					writer;
			System.IO.StreamReader					resp_reader;
			System.Net.HttpWebResponse				resp;
			int										status;
			string									response		= "";
			int										retries			= 5;

			// CONSTRUCT xml STR FOR THE REQUEST
			// FIRST PART OF REQUEST
			xml_str					= "<?xml version='1.0' encoding='utf-8'?>"
                + "<s:Envelope><s:Body>"
					+ "<u:" + service
					+ " xmlns:u='urn:udi-com:service:X_Insteon_Lighting_Service:1'>"
					+ args
					+ "</u:" + service + ">"
				+ "</s:Body></s:Envelope>\r\n";

			if (m_control_url == "")
			{
				isy_logger.WriteEntry(ERROR,"ISY network communications control URL is NULL.");
				return "";
			}

			while (retries-- > 0)
			{
				req							= (System.Net.HttpWebRequest)
					System.Net.WebRequest.Create(m_control_url);
						
				req.KeepAlive				= true;
				req.Method					= "POST";
				req.ContentType				= "text/xml; charset=utf-8";

				req.Headers.Add("Authorization", Authorize());

				// SOAPAction names the service action after '#', matching the element name in the
				// body.
				req.Headers.Add("SOAPAction", "urn:udi-com:device:X_Insteon_Lighting_Service:1#" + service);

				try
				{
					// Opening the request stream connects, so a refused connection is retried too.
					writer						= new System.IO.StreamWriter(req.GetRequestStream());

					writer.Write(xml_str);

					writer.Flush();

					writer.Close();

					resp						= (System.Net.HttpWebResponse)req.GetResponse();

					// As in REST, an empty or undeclared length returns "" without reading.
					if (resp.ContentLength > 0)
					{
						status						= (int)resp.StatusCode;
						if (200 != status)
						{
							isy_logger.WriteEntry(ERROR,"ISY network communication " + service 
								+ " failed with " + resp.StatusDescription);
						}
						else
						{
							resp_reader					= new System.IO.StreamReader(resp.GetResponseStream());
							response					= resp_reader.ReadToEnd();

							resp_reader.Close();	
						}

					}

					resp.Close();

					return response;
				}
				catch (System.Exception e)
				{
					isy_logger.WriteEntry(DEBUG1,"ISY Busy Timeout (" + service + ")");
					isy_logger.WriteEntry(DEBUG2,"   - " + e.Message);
					isy_logger.WriteEntry(DUMP,"   - ISY URL = " + m_control_url);

					Thread.Sleep(m_delay);
				}
			}

			return "";
		}

		//=====================================================
		//=====================================================

		private void GetModulesConfig()
		{
			// Turns each installed feature in the stored configuration into a module node whose
			// address is the feature id as text, so isyEvent finds the Flex, meter and weather
			// nodes with FindNode(id.ToString()). Platforms whose name contains the text checked
			// here are skipped entirely, and installed features of other ids are logged as
			// unsupported.
			if (m_configuration.platform.Contains("ISY-C-2"))
			{
				return;
			}
		
			CYROTIXServices.Feature[]					modules;

			try
			{
				modules							= m_configuration.features;
			}
			catch
			{
				// there are no installed modules
				return;
			}

			node									new_node;

			try
			{
				// A null feature list throws on Length and ends the method here.
				isy_logger.WriteEntry(NOTICE,"Found " + modules.Length.ToString() + " features.");
			}
			catch (System.Exception e)
			{
				isy_logger.WriteEntry(ERROR,"ISY module configuration query failed.");
				isy_logger.WriteEntry(DEBUG1,"     " + e.Message);
				return;
			}

			
			if (modules.Length > 0)
			{
				foreach (CYROTIXServices.Feature module in modules)
				{
					// Installed modules become nodes with their feature id as address. isyEvent
					// looks them up by those ids.
					if (module.isInstalled)
					{
						new_node					= new node();
						new_node.Name				= module.desc;
						new_node.Address			= module.id.ToString();

						new_node.Enabled			= EnableDefault;

						switch (module.id)
						{
							case (int)node.isy_module_type_t.FID_ISY_AUTO_DR:				// Flex Your Power
								// Each module type is "500.N.0.0", which DeviceType reports as a
								// module.
								new_node.Type		= "500.6.0.0";
								isy_logger.WriteEntry(NOTICE,"Adding FLEX Your Power Module");
								nodelist_in_use.WaitOne();
								isy_node.Add(new_node);
								nodelist_in_use.ReleaseMutex();
								break;
							case (int)node.isy_module_type_t.FID_ISY_ELECTRICITY_METER:				// Electricity Monitor
								new_node.Type		= "500.10.0.0";
								isy_logger.WriteEntry(NOTICE,"Adding Electricity Meter Module");
								nodelist_in_use.WaitOne();
								isy_node.Add(new_node);
								nodelist_in_use.ReleaseMutex();
								break;
							case (int)node.isy_module_type_t.FID_ISY_WEATHER:				// Weather Bug
								new_node.Type		= "500.11.0.0";
								isy_logger.WriteEntry(NOTICE,"Adding WeatherBug Module");
								nodelist_in_use.WaitOne();
								isy_node.Add(new_node);
								nodelist_in_use.ReleaseMutex();
								break;
							case (int)node.isy_module_type_t.FID_ISY_WEB_MODULE:				// Networking
								new_node.Type		= "500.40.0.0";
								isy_logger.WriteEntry(NOTICE,"Enabling support for Network Resources.");
								nodelist_in_use.WaitOne();
								isy_node.Add(new_node);
								nodelist_in_use.ReleaseMutex();
								break;
							case (int)node.isy_module_type_t.FID_ISY_INSTEON_A10:				// A10/X10 Devices
								new_node.Type		= "500.60.0.0";
								isy_logger.WriteEntry(NOTICE,"Enabling support for A10/X10 Devices.");
								nodelist_in_use.WaitOne();
								isy_node.Add(new_node);
								nodelist_in_use.ReleaseMutex();
								break;
							default:
								isy_logger.WriteEntry(WARNING,"ISY module configuration " + module.desc + " ( " 
									+ module.id + ") is not currently supported.");
								break;
						}
					}

					isy_logger.WriteEntry(DEBUG2,"Module " + module.desc + " (" + module.id + ")");
					isy_logger.WriteEntry(DEBUG2,"   IsAvailable = " + module.isAvailable);
					isy_logger.WriteEntry(DEBUG2,"   IsAvailableSpecified = " + module.isAvailableSpecified);
					isy_logger.WriteEntry(DEBUG2,"   IsInstalled = " + module.isInstalled);
					isy_logger.WriteEntry(DEBUG2,"   IsInstalledSpecified = " + module.isInstalledSpecified);
				}
			}
		}

		//----------------------------------------------------------------
		private int FirmwareVersion(string ver_str)
		{
			// Packs "a.b.c" into one comparable int with a shifted 16 bits, b 8 bits and c in the
			// low byte: "2.7.5" is 0x020705, or 132869. Text without exactly three parts gives
			// 0x010101, and parts must stay within 0 to 255 to keep the fields apart.
			string[]			values;
			int					value;
			int					m1;
			int					m2;
			int					m3;

			values			= ver_str.Split(new char[] {'.'});
			if (values.Length == 3)
			{
				m1				= int.Parse(values[0]);
				m2				= int.Parse(values[1]);
				m3				= int.Parse(values[2]);
				value			= (m1 << 16) | (m2 << 8) | m3;
			}
			else
			{
				value			= 0x010101;
			}

			return value;
		}
		//-------

		//-------
		//=====================================================
		//=====================================================
		//	Thermostat Methods
		//=====================================================
		//=====================================================
		private void ThermostatLinks()
		{
			// this routine sets the secondary and tertiary 
			// ID references for the primary node address if 
			// that node is an insteon thermostat

			string				address;
			// For each primary climate node the companion addresses come from the first three
			// space-separated parts of its address: "AA BB CC 1" gives cool "AA BB CC 2", heat "AA
			// BB CC 3" and off "AA BB CC 4". An address with fewer than three parts throws.
			string[]			parser;

			foreach (node the_node in this.GetNodes(node.insteon_type_t.TYPE_CLIMATE, false))
			{
				if (the_node.Thermostat.Primary)
				{
					// this is an insteon thermostat primary node
					address				= the_node.Address;
					parser				= address.Split(new char[] {' '});
					address				= parser[0] + " " + parser[1] + " " + parser[2];

					the_node.Thermostat.CoolAddress	= address + " 2";
					the_node.Thermostat.HeatAddress	= address + " 3";
					the_node.Thermostat.OffAddress	= address + " 4";
				}
			}
		}

		//-------
		//=====================================================
		//=====================================================
		//	Virtual Node Methods
		//=====================================================
		//=====================================================
		private void CreateDummyNodes()
		{
		}

		/// <summary>
		/// Loads programs and program folders from the GetAllD2D SOAP reply into the list as
		/// program nodes. It expects a key element followed by a parent element holding one entry
		/// per program or folder. Three passes over the entries build folder names, then folder
		/// parents, then one node per entry, folders included, each carrying the shared key that
		/// D2DCommand sends back.
		/// </summary>
		internal void					GetAllD2D()
		{
			string				response		= "";
			string				xml				= "";
			XmlDocument			device_doc;
			XmlNode				xml_node;

			IsBusy();

			isy_logger.WriteEntry(NOTICE,"Starting query for Programs.");

			response				= this.SOAPRequest("GetAllD2D", "");
			
			isy_logger.WriteEntry(DUMP, response);
			
			if (response.StartsWith("<?xml"))
			{
				XmlNode				key;
				XmlNode				parent;
				XmlNodeList			nodes;
				Hashtable			folder_lookup		= new Hashtable();
				Hashtable			folder_parent		= new Hashtable();

				node				a_program;

				// Drops the first 21 characters, the length of a declaration such as <?xml
				// version="1.0"?>, so the rest can be wrapped in a single <root> element.
				response			= response.Substring(21);

				xml							= "<root>" + response + "</root>";

				device_doc					= new XmlDocument(); 
				device_doc.XmlResolver		= null;

				device_doc.LoadXml(xml);

				xml_node					= device_doc.FirstChild;

				// The first child of the reply is the key and the second the container of entries;
				// each entry's first child holds its id, name, folder and parent elements.
				key							= xml_node.ChildNodes[0];
				parent						= xml_node.ChildNodes[1];

				nodes						= parent.ChildNodes;

				isy_logger.WriteEntry(DEBUG2, "Key = " + key.InnerText);

				foreach (XmlNode a_node in nodes)
				{
					string				addr		= "";
					string				name		= "";
					bool				has_folder	= false;
					XmlNode				status;

					status							= a_node.ChildNodes[0];

					foreach (XmlNode innerdata in status.ChildNodes)
					{
						if (innerdata.Name == "id")
						{
							addr						= innerdata.InnerText;
						}
						else if (innerdata.Name == "name")
						{
							name						= innerdata.InnerText;
						}
						else if (innerdata.Name == "folder")
						{
							has_folder					= true;
						}
					}

					if (has_folder)
					{
						folder_lookup.Add(addr, name);
					}
				}


				nodes							= parent.ChildNodes;
				foreach (XmlNode a_node in nodes)
				{
					string				addr		= "";
					string				name		= "";
					bool				has_folder	= false;
					string				has_parent	= "";
					XmlNode				program_info;

					program_info					= a_node.ChildNodes[0];

					foreach (XmlNode innerdata in program_info.ChildNodes)
					{
						if (innerdata.Name == "id")
						{
							addr						= innerdata.InnerText;
						}
						else if (innerdata.Name == "name")
						{
							name						= innerdata.InnerText;
						}
						else if (innerdata.Name == "folder")
						{
							has_folder					= true;
						}
						else if (innerdata.Name == "parent")
						{
							has_parent					= innerdata.InnerText;
						}
					}

					if (has_folder && has_parent != "" && has_parent != "0")
					{
						// Maps a folder id to its parent folder's name; parent "0" or none means
						// top level and is not stored.
						folder_parent.Add(addr, folder_lookup[has_parent]);
					}
				}

				nodes							= parent.ChildNodes;
				foreach (XmlNode a_node in nodes)
				{
					XmlNode				program_info	= a_node.ChildNodes[0];

					a_program						= new node(this.m_name_parse_delim);

					foreach (XmlNode info in program_info.ChildNodes)
					{
						if (info.Name == "id")
						{
							a_program.Address			= info.InnerText;
						}
						else if (info.Name == "name")
						{
							a_program.Name				= info.InnerText;
						}
						else if (info.Name == "folder")
						{
							// ignore this one
						}
						else if (info.Name == "parent")
						{
							if (folder_lookup[info.InnerText] != null)
							{
								a_program.Folder			= (string)folder_lookup[info.InnerText];
								if (folder_parent[info.InnerText] != null)
								{
									a_program.ParentFolder		= (string)folder_parent[info.InnerText];
								}
							}
						}
						else
						{
							isy_logger.WriteEntry(DEBUG2,"Program element (" + info.Name + ") skipped.");
						}
					}

					// Every program gets the same key from the reply, which program commands must
					// send.
					a_program.Key					= key.InnerText;

					a_program.Type					= "100.0.0.0";

					// Programs start with status "31"; GetAllD2DStatus then overwrites it for the
					// programs whose status it reports.
					a_program.Status				= "31";

					a_program.ID					= -1;

                    isy_logger.WriteEntry(NOTICE,"Adding " + a_program.Name + " / " + a_program.Address);

					nodelist_in_use.WaitOne();

					isy_node.Add(a_program);

					nodelist_in_use.ReleaseMutex();
				}
			}
			else
			{
				isy_logger.WriteEntry(ERROR,"ISY program configuration query failed.");
			}
		}

		/// <summary>
		/// Sends a program command such as "runif" as an empty element inside &lt;cmd&gt;, with the
		/// program id and the key stored by GetAllD2D. The reply is only logged.
		/// </summary>
		internal void D2DCommand(node prgm, string command)
		{
			string				params_str;
			string				response		= "";

			params_str					= "<id>" + prgm.Address + "</id><key>" + prgm.Key + "</key>"
				+ "<CDATA><cmd><" + command + " /></cmd></CDATA>";

			isy_logger.WriteEntry(NOTICE,"Sending " + command + " to " + prgm.Address);

			response					= this.SOAPRequest("D2DCommand", params_str);

			isy_logger.WriteEntry(DUMP, response);
		}

		/// <summary>
		/// Reads all program states and writes each reported status to the matching program node.
		/// Entries whose children include r, f or a non-empty nsr are applied; others are logged as
		/// filtered. Ids are hex and looked up as decimal text, so "1A" is looked up as "26".
		/// </summary>
		internal void		GetAllD2DStatus()
		{
			string				response;

			response							= this.SOAPRequest("GetAllD2DStatus","");

			isy_logger.WriteEntry(DUMP, response);

			if (response.StartsWith("<?xml"))
			{
				XmlDocument												device_doc;
				string													xml;
				XmlNode													root;
				XmlNodeList												nodes;
				string													arg;
				string													status;
				node													a_program;
				bool													has_id;
				int														temp_addr;
					
				// Drops the 21-character declaration as GetAllD2D does; the first node of what
				// remains is taken as the root.
				xml															= response.Substring(21);
					
				device_doc													= new XmlDocument(); 
				device_doc.XmlResolver										= null;

				device_doc.LoadXml(xml);

				root														= device_doc.FirstChild;

				nodes														= root.ChildNodes;

				foreach (XmlNode a_node in nodes)
				{
					if (a_node.Name == "status")
					{
						arg														= "";
						status													= "";
						has_id													= false;

						// Reassigning nodes does not disturb the outer foreach, which took its
						// enumerator from the original list.
						nodes												= a_node.ChildNodes;

						foreach (XmlNode x_node in nodes)
						{
							if (x_node.Name == "id")
							{
								// A non-hex id throws here, and nothing in this method catches it.
								temp_addr													= int.Parse(x_node.InnerText,System.Globalization.NumberStyles.AllowHexSpecifier);
										
								arg															= temp_addr.ToString();
							}
							else if (x_node.Name == "s")
							{
								status													= x_node.InnerText;
							}
							else if (x_node.Name == "r")
							{
								has_id													= true;
							}
							else if (x_node.Name == "f")
							{
								has_id													= true;
							}
							else if (x_node.Name == "nsr" && x_node.InnerXml != "")
							{
								has_id													= true;
							}
						}

						if (has_id)
						{
							a_program											= this.FindNode(arg);
	
							if (a_program.Name != "")
							{
								isy_logger.WriteEntry(NOTICE,"  Setting " + a_program.Name + " to " + status);
								a_program.Status						= status;
							}
						}
						else
						{
							isy_logger.WriteEntry(DEBUG2,"Program " + arg + " should be filtered.");
						}
					}
				}
			}
		}

		/// <summary>
		/// Drops every program node and reloads programs and their status from the controller.
		/// </summary>
		private void D2DKeyUpdate(string new_key)
		{
			nodelist_in_use.WaitOne();
			// Walking backwards lets RemoveAt run without skipping the entry that slides into the
			// removed slot.
			for (int i = isy_node.Count -1 ; i >= 0  ; i--)
			{
				node a_node = (node)isy_node[i];
				if (a_node.Category == node.insteon_type_t.TYPE_PROGRAM)
				{
					// remove the program from the list
					isy_node.RemoveAt(i);
				}
			}
			nodelist_in_use.ReleaseMutex();

			this.GetAllD2D();

			this.GetAllD2DStatus();
		}

		/// <summary>
		/// Raises node_subscribers for each program, sorted with LocationCompare set to true.
		/// </summary>
		private void D2DNotify()
		{
			foreach (node a_program in GetNodes(node.insteon_type_t.TYPE_PROGRAM, true))
			{
				isy_logger.WriteEntry(NOTICE,"Updating " + a_program.Name + "(" + a_program.Status + ")");

				if (node_subscribers != null)
				{
                    node_subscribers(this, new updateEventArgs(a_program));
				}
			}
		}
		//=====================================================
		//=====================================================
		//	EVENT PROCESSOR
		//=====================================================
		//=====================================================
		internal void ProcessEvent(object sender, isyEventArgs evnt)
		{
			// Applies one parsed event. It first wakes a pending Query or Control when the event
			// is for the address they wait on, then by Type updates the list and raises node,
			// change, trigger or update events. Handlers run on the calling thread before the next
			// event is handled.
			uint									Q					= 513;
			uint									WEBSERV				= 514;
			uint									TRIGGERS			= 515;
			uint									SCRIPTING			= 516;

			isy.isyEvent							isy_event			= evnt.Notice;

			try
			{

				// Events without a node throw here on the null getNode, and the catch skips the
				// wake-up.
				if (m_current_address == isy_event.getNode.Address)
				{
					m_current_address				= "";
					wait_on_status.Set();
				}
			}
			catch
			{}

			node									event_node;

			//=============================================
			//=============================================
			switch (isy_event.Type)
			{
				case isy.EventTypes.UPDATE:
					// A device update also re-evaluates the scenes that device belongs to.
					this.CheckForSceneActivated(isy_event.getNode.Address);
					m_devices_updated++;
					isy_logger.WriteEntry(WEBSERV, isy_event.getNode.FullName + " now at " + isy_event.Action);
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(isy_event.getNode));
					}
					break;
				case isy.EventTypes.UPDATE_TEMP:
					event_node					= isy_event.getNode;
					event_node.Capability		= (int)node.isy_thermostat_cap_t.ISY_TH_TEMPERATURE;
					isy_logger.WriteEntry(WEBSERV, event_node.FullName + " now at " + isy_event.Action);
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of temperature trigger event.");
					if (trigger_subscribers != null)
					{
						// Thermostat changes raise a trigger with the new value and then a generic
						// "CLICHANGE" trigger for the same address.
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "temp",
							isy_event.getNode.Thermostat.Temperature.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, 
							"CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_SETPOINT:
					event_node					= isy_event.getNode;
					event_node.Capability		= (int)node.isy_thermostat_cap_t.ISY_TH_SETPOINT;
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of setpoint trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address,
							"setpoint", isy_event.getNode.Thermostat.SetPoint.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_HEAT_SETPOINT:
					event_node					= isy_event.getNode;
					event_node.Capability		= (int)node.isy_thermostat_cap_t.ISY_TH_HEATSETPOINT;
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of setpoint trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address,
							"setpoint", isy_event.getNode.Thermostat.HeatSetPoint.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_COOL_SETPOINT:
					event_node					= isy_event.getNode;
					event_node.Capability		= (int)node.isy_thermostat_cap_t.ISY_TH_COOLSETPOINT;
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of setpoint trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address,
							"setpoint", isy_event.getNode.Thermostat.CoolSetPoint.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_CLIMD:
					event_node					= isy_event.getNode;
					event_node.Capability		= (int)node.isy_thermostat_cap_t.ISY_TH_MODE;
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of thermostat mode trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLIMD", 
							isy_event.getNode.Thermostat.Mode.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Mode Trigger", isy_event.getNode.Address, "CLIMD", 
							isy_event.getNode.Thermostat.Mode.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_HUMIDITY:
					event_node					= isy_event.getNode;
					event_node.Capability		= (int)node.isy_thermostat_cap_t.ISY_TH_HUMIDITY;
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of humidity trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, 
							"CLIHUM", isy_event.getNode.Thermostat.Humidity.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_FAN:
					// there's no notification for fan mode change
					event_node					= isy_event.getNode;
					event_node.Capability		= 0;
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(event_node));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of fan mode trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLIFAN", 
							isy_event.getNode.Thermostat.Fan.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.UPDATE_HEAT_COOL_CALL:
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(isy_event.getNode));
					}
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of fan mode trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLIHCS", 
							isy_event.getNode.Thermostat.HeatCoolState.ToString(), ""));
						trigger_subscribers(this, new triggerEventArgs("ISY Thermostat Triggers", isy_event.getNode.Address, "CLICHANGE", "", ""));
					}
					break;
				case isy.EventTypes.PGM_STATUS:
					// When FindNode found the program, the event's node is the listed one, so
					// SetNodeStatus has nothing to copy.
					this.SetNodeStatus(isy_event.getNode);
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of program trigger events.");
					if (trigger_subscribers != null)
					{
						// Two program triggers are raised, one with the status text and one with
						// "on" or "off".
						trigger_subscribers(this, new triggerEventArgs("ISY Program Triggers", isy_event.getNode.Address, 
							isy_event.getNode.Status, "", ""));
															
						trigger_subscribers(this, new triggerEventArgs("ISY Program Triggers", isy_event.getNode.Address, 
							isy_event.getNode.ProgramState, "", ""));
					}
					isy_logger.WriteEntry(WEBSERV, isy_event.getNode.FullName + " now at " + isy_event.getNode.ToString());
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(isy_event.getNode));
					}
					break;
				case isy.EventTypes.RENAME:
					isy_logger.WriteEntry(TRIGGERS,"Device node " + isy_event.Address + " renamed to " + isy_event.newName);
					if (change_subscribers != null)
					{
						change_subscribers(this, new updateEventArgs(isy_event.getNode, "rename"));
					}
					break;
				case isy.EventTypes.ADD:
					event_node					= isy_event.getNode;
					nodelist_in_use.WaitOne();
					// The node isyEvent built is appended here; subscribers are told after the
					// lock is released.
					isy_node.Add(event_node);
					nodelist_in_use.ReleaseMutex();
					if (change_subscribers != null)
					{
						change_subscribers(this, new updateEventArgs(event_node, "add"));
					}
					isy_logger.WriteEntry(SCRIPTING,"New device node added - " + isy_event.Address);
					break;
				case isy.EventTypes.DELETE:
					// Subscribers hear of the delete before the node leaves the list, so they can
					// still find it by address.
					if (change_subscribers != null)
					{
						change_subscribers(this, new updateEventArgs(isy_event.getNode, "delete"));
					}
					delete_node(isy_event.Address);
					isy_logger.WriteEntry(SCRIPTING,"Device node " + isy_event.Address + " deleted.");
					break;
				case isy.EventTypes.PGM_KEY:
					isy_logger.WriteEntry(TRIGGERS, "Key Update Trigger");
					// Programs are reloaded before update subscribers hear of the new key, and
					// every program is then announced again.
					this.D2DKeyUpdate(isy_event.Key);
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of update events - Key change.");
					if (update_subscribers != null)
					{
						update_subscribers(this, new updateEventArgs(isy_event.getNode, isy_event.Trigger));
					}
					this.D2DNotify();
					break;
				case isy.EventTypes.TRIGGER:
					SetNodeStatus(isy_event.getNode);
					isy_logger.WriteEntry(TRIGGERS,"Notify subscribers of device trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Device Trigger", isy_event.getNode.Address, 
							isy_event.Trigger, "", ""));
					}
					break;
				case isy.EventTypes.SYSTEM_BUSY:
					// System is Busy - No Further Action Required
					isy_logger.WriteEntry(SCRIPTING,"ISY is BUSY.");
					// Reset to 0 by the next idle event.
					m_busy_cnt++;
					break;
				case isy.EventTypes.SYSTEM_IDLE:
					// System is IDLE - No Further Action Required
					isy_logger.WriteEntry(SCRIPTING,"ISY is IDLE.");
					m_busy_cnt					= 0;
					break;
				case isy.EventTypes.CLIMATE:
					isy_logger.WriteEntry(WEBSERV,isy_event.Message);
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(isy_event.getNode));
					}
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of weatherbug trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Weather Triggers", isy_event.getNode.Address, 
							isy_event.Trigger, "*", isy_event.Level));
					}
					break;
				case isy.EventTypes.ENERGY:
					isy_logger.WriteEntry(WEBSERV,isy_event.Message);
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(isy_event.getNode));
					}
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of energy trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Energy Monitor Triggers", isy_event.getNode.Address, 
							isy_event.Channel, isy_event.Trigger, "*", isy_event.Level));
					}
					break;
				case isy.EventTypes.NODE_ERROR:
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of device error trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY Device Trigger", isy_event.getNode.Address, 
							isy_event.Trigger, "", ""));
					}
					break;
				case isy.EventTypes.X10_MESSAGE:
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of X10 trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY X10 Trigger", isy_event.Trigger, 
							isy_event.Level, "", ""));
					}
					break;
				case isy.EventTypes.IR_EVENT:
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of IR trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY IR Trigger", isy_event.Trigger, 
							isy_event.Level, "", ""));
					}
					break;
				case isy.EventTypes.SECURITY:
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of ELK security trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY ELK Trigger", "Security", 
							isy_event.Trigger, "", ""));
					}
					break;
				case isy.EventTypes.FLEX_ALERT:
					if (node_subscribers != null)
					{
						node_subscribers(this, new updateEventArgs(isy_event.getNode));
					}
					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of Flex Alert trigger event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY FLEX Trigger", isy_event.Trigger,
							"", "", ""));
					}
					break;
				case isy.EventTypes.NTP_TIME:
					long								ticks;

					// NTP seconds count from 1900-01-01. The difference to local time is in 100 ns
					// ticks, so 50000000 ticks is 5 s: a controller more than 5 s ahead raises
					// "ahead", and more than 5 s behind raises "behind".
					TimeSpan ts                         = TimeSpan.FromSeconds(isy_event.NTP);
					DateTime isy_date                   = new DateTime(1900,1,1);
					isy_date                            = isy_date + ts;

					isy_logger.WriteEntry(SCRIPTING,"Notify subscribers of NTP Time event.");
					if (trigger_subscribers != null)
					{
						trigger_subscribers(this, new triggerEventArgs("ISY NTP Trigger", "sent", "", "", ""));

						// Storing the time and the drift check happen only inside the subscriber
						// test, so without trigger subscribers LastISYTime is not updated.
						m_isy_time							= isy_date;
						ticks								= isy_date.Ticks - DateTime.Now.Ticks;
						isy_logger.WriteEntry(WEBSERV,"Time difference between ISY and computer is " + (ticks/TimeSpan.TicksPerSecond).ToString() + "seconds.");
						if (ticks > 50000000)
						{
							trigger_subscribers(this, new triggerEventArgs("ISY NTP Trigger", "ahead", "", "", ""));
						}
						else if (ticks < -50000000)
						{
							trigger_subscribers(this, new triggerEventArgs("ISY NTP Trigger", "behind", "", "", ""));
						}
					}
					break;
				case isy.EventTypes.NONE:
				case isy.EventTypes.PROGRESS:
				case isy.EventTypes.UPDATE_RR:
				case isy.EventTypes.UPDATE_OL:
					break;
				default:
					isy_logger.WriteEntry(Q,"ISY Message: type " + isy_event.Type + " is not supported.");
					break;
			}
		}
	} // class isy
} // namespace FENVEZA
