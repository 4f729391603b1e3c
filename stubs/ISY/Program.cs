// Stand-in for the ISY Insteon controller, a device that can't be had here. It plays the
// controller's side of the wire contract in shared DESIGN.md on 127.0.0.1: the UPnP
// description, raw SOAP and WCF calls, network resources, the event stream and SSDP
// announcements. Its state comes from a home file and the commands it receives.
//   mono ISY.exe [port] [home file]
// Each line typed on standard input is sent to every subscriber as one event:
//   control|action|node|eventInfo
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace ISYStandIn
{
	class Device
	{
		public string Address, Name, Type, Parent;
		public int Flag, Level, OnLevel;
		public bool Relay { get { return Type.StartsWith("2."); } }
	}

	class Program
	{
		static int port;
		static XmlDocument home = new XmlDocument();
		static string user, password;
		static Dictionary<string, Device> devices = new Dictionary<string, Device>();
		static Dictionary<string, string> programStatus = new Dictionary<string, string>();
		static List<Stream> subscribers = new List<Stream>();
		static string debugLevel = "0";
		static int seqnum = 0;
		static object state = new object();

		static void Main(string[] args)
		{
			port = args.Length > 0 ? int.Parse(args[0]) : 18080;
			home.Load(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "home.xml"));
			user = home.DocumentElement.GetAttribute("user");
			password = home.DocumentElement.GetAttribute("password");
			foreach (XmlElement n in home.SelectNodes("/home/node"))
			{
				Device d = new Device { Address = n.GetAttribute("address"), Name = n.GetAttribute("name"),
					Type = n.GetAttribute("type"), Parent = n.GetAttribute("parent"),
					Flag = Int(n.GetAttribute("flag"), 0), Level = Int(n.GetAttribute("level"), 0),
					OnLevel = Int(n.GetAttribute("onlevel"), 255) };
				devices[d.Address] = d;
			}
			foreach (XmlElement p in home.SelectNodes("/home/program"))
				programStatus[p.GetAttribute("id")] = "31";

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(() => { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
			new Thread(Announce) { IsBackground = true }.Start();
			Console.WriteLine("ISY stand-in listening on 127.0.0.1:" + port);

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] f = line.Split(new char[] { '|' }, 4);
				if (f.Length == 4)
					SendEvent(f[0], f[1], f[2], f[3]);
				else if (line.Trim() != "")
					Console.WriteLine("usage: control|action|node|eventInfo");
			}
			Thread.Sleep(Timeout.Infinite);
		}

		static int Int(string s, int def)
		{
			int v;
			return int.TryParse(s, out v) ? v : def;
		}

		// SSDP NOTIFY to 127.0.0.1:1900 every few seconds, so the plug-in can discover it.
		static void Announce()
		{
			UdpClient udp = new UdpClient();
			byte[] msg = Encoding.ASCII.GetBytes("NOTIFY * HTTP/1.1\r\nHOST:239.255.255.250:1900\r\n"
				+ "CACHE-CONTROL:max-age=1800\r\nLOCATION:http://127.0.0.1:" + port + "/desc\r\n"
				+ "NT:urn:udi-com:device:X_Insteon_Lighting_Device:1\r\nNTS:ssdp:alive\r\n"
				+ "USN:uuid:00:21:b9:00:00:01::urn:udi-com:device:X_Insteon_Lighting_Device:1\r\n\r\n");
			while (true)
			{
				try { udp.Send(msg, msg.Length, new IPEndPoint(IPAddress.Loopback, 1900)); }
				catch (Exception) { }
				Thread.Sleep(3000);
			}
		}

		//---------------------------------------------------------------------
		// HTTP: one request a connection (the connection is closed after the reply), except a
		// subscription, which keeps its socket for the events.
		static void Serve(TcpClient client)
		{
			NetworkStream s = client.GetStream();
			try
			{
				string head = "";
				int c;
				while (!head.EndsWith("\r\n\r\n") && (c = s.ReadByte()) != -1)
					head += (char)c;
				string[] lines = head.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				if (lines.Length == 0) { client.Close(); return; }
				Dictionary<string, string> h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (string l in lines)
				{
					int i = l.IndexOf(':');
					if (i > 0) h[l.Substring(0, i).Trim()] = l.Substring(i + 1).Trim();
				}
				if (h.ContainsKey("Expect"))
				{
					byte[] go = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
					s.Write(go, 0, go.Length);
				}
				byte[] body = new byte[h.ContainsKey("Content-Length") ? int.Parse(h["Content-Length"]) : 0];
				for (int read = 0, n; read < body.Length; read += n)
					if ((n = s.Read(body, read, body.Length - read)) <= 0) throw new IOException("closed");
				string[] request = lines[0].Split(' ');
				string path = request[1], text = Encoding.UTF8.GetString(body).TrimStart('\uFEFF');
				Console.WriteLine(request[0] + " " + path + (h.ContainsKey("SOAPAction") ? " " + h["SOAPAction"] : ""));

				if (path == "/desc")
				{
					Reply(s, "200 OK", "text/xml", Desc());
				}
				else if (!h.ContainsKey("Authorization") || h["Authorization"] != "Basic "
					+ Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password)))
				{
					Reply(s, "401 Unauthorized", "text/html", "<html>Unauthorized</html>", "WWW-Authenticate: Basic realm=\"/\"\r\n");
				}
				else if (path == "/rest/networking/resources")
				{
					StringBuilder r = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><NetConfig>");
					foreach (XmlElement e in home.SelectNodes("/home/resource"))
						r.Append("<NetRule><name>" + e.GetAttribute("name") + "</name><id>" + e.GetAttribute("id") + "</id></NetRule>");
					Reply(s, "200 OK", "text/xml", r.Append("</NetConfig>").ToString());
				}
				else if (path == "/services" && h.ContainsKey("SOAPAction") && h["SOAPAction"].Contains("#"))
				{
					string name = h["SOAPAction"].Trim('"');
					name = name.Substring(name.IndexOf('#') + 1);
					if (name == "Subscribe")
					{
						Reply(s, "200 OK", "text/xml", "<s:Envelope><s:Body><SubscriptionResponse><SID>uuid:1</SID>"
							+ "<duration>0</duration></SubscriptionResponse></s:Body></s:Envelope>", "", false);
						Subscribe(s);
						return;
					}
					Reply(s, "200 OK", "text/xml", RawSoap(name, text));
				}
				else if (path == "/services")
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(text);
					XmlElement call = null;
					foreach (XmlNode n in doc.DocumentElement.ChildNodes)
						if (n.LocalName == "Body")
							foreach (XmlNode m in n.ChildNodes)
								if (m is XmlElement && call == null) call = (XmlElement)m;
					Reply(s, "200 OK", "application/soap+xml; charset=utf-8",
						"<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"><s:Body>"
						+ Wcf(call) + "</s:Body></s:Envelope>");
				}
				else
				{
					Reply(s, "404 Not Found", "text/html", "<html>Not found</html>");
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("request failed: " + e.Message);
			}
			client.Close();
		}

		static void Reply(Stream s, string status, string type, string body, string extra = "", bool close = true)
		{
			byte[] b = Encoding.UTF8.GetBytes(body);
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\n"
				+ extra + "Content-Length: " + b.Length + "\r\n" + (close ? "Connection: close\r\n" : "") + "\r\n");
			s.Write(head, 0, head.Length);
			s.Write(b, 0, b.Length);
			s.Flush();
		}

		static string Desc()
		{
			return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><root xmlns=\"urn:schemas-upnp-org:device-1-0\">"
				+ "<specVersion><major>1</major><minor>0</minor></specVersion>"
				+ "<URLBase>http://127.0.0.1:" + port + "</URLBase><device>"
				+ "<deviceType>urn:udi-com:device:X_Insteon_Lighting_Device:1</deviceType>"
				+ "<friendlyName>ISY stand-in</friendlyName><manufacturer>Stand-in</manufacturer>"
				+ "<modelDescription>Insteon controller stand-in</modelDescription><modelName>ISY stand-in</modelName>"
				+ "<modelNumber>" + home.DocumentElement.GetAttribute("app_version") + "</modelNumber>"
				+ "<UDN>uuid:00:21:b9:00:00:01</UDN><serviceList><service>"
				+ "<serviceType>urn:udi-com:service:X_Insteon_Lighting_Service:1</serviceType>"
				+ "<SCPDURL>/desc/scpd</SCPDURL><controlURL>/services</controlURL><eventSubURL>/eventing</eventSubURL>"
				+ "</service></serviceList></device></root>";
		}

		static string Arg(string text, string name)
		{
			Match m = Regex.Match(text, "<" + name + ">(.*?)</" + name + ">", RegexOptions.Singleline);
			return m.Success ? m.Groups[1].Value : "";
		}

		//---------------------------------------------------------------------
		// Raw SOAP calls (isy.SOAPRequest). Program replies are an XML declaration followed by
		// the data, as the plug-in reads them.
		static string RawSoap(string name, string text)
		{
			XmlElement root = home.DocumentElement;
			StringBuilder r = new StringBuilder("<?xml version=\"1.0\"?>");
			switch (name)
			{
				case "Authenticate":
					// The call's element is read as XML (it declares its own prefix), so its text is unescaped.
					bool ok;
					try
					{
						XmlDocument call = new XmlDocument();
						call.LoadXml(Regex.Match(text, "<u:Authenticate.*</u:Authenticate>", RegexOptions.Singleline).Value);
						ok = call.DocumentElement["name"].InnerText == user && call.DocumentElement["id"].InnerText == password;
					}
					catch (Exception)
					{
						ok = false;
					}
					return "<s:Envelope><s:Body><UDIDefaultResponse><status>" + (ok ? "200" : "401")
						+ "</status></UDIDefaultResponse></s:Body></s:Envelope>";
				case "GetAllD2D":
					r.Append("<key>" + root.GetAttribute("key") + "</key><programs>");
					foreach (XmlElement p in home.SelectNodes("/home/program"))
						r.Append("<program><info><id>" + p.GetAttribute("id") + "</id><name>" + p.GetAttribute("name")
							+ "</name><parent>" + p.GetAttribute("parent") + "</parent>"
							+ (p.GetAttribute("folder") == "true" ? "<folder />" : "") + "</info></program>");
					return r.Append("</programs>").ToString();
				case "GetAllD2DStatus":
					r.Append("<d2d>");
					lock (state)
						foreach (KeyValuePair<string, string> p in programStatus)
							r.Append("<status><id>" + int.Parse(p.Key).ToString("X4") + "</id><s>" + p.Value + "</s><r /></status>");
					return r.Append("</d2d>").ToString();
				case "D2DCommand":
					string id = Arg(text, "id");
					string cmd = Regex.Match(text, "<cmd><(\\w+)").Groups[1].Value;
					XmlElement prg = (XmlElement)home.SelectSingleNode("/home/program[@id='" + id + "']");
					if (prg == null)
						return "<status>404</status>";
					string st = cmd == "runthen" || (cmd == "runif" && prg.GetAttribute("condition") == "true") ? "21" : "31";
					lock (state)
						programStatus[id] = st;
					SendEvent("_1", "0", "", "<id>" + int.Parse(id).ToString("X4") + "</id><s>" + st + "</s><on />");
					return "<status>200</status>";
				default:
					return "<status>404</status>";
			}
		}

		//---------------------------------------------------------------------
		// WCF calls: the body holds one element named after the operation.
		static string Wcf(XmlElement call)
		{
			string name = call == null ? "" : call.LocalName;
			StringBuilder r = new StringBuilder();
			XmlElement root = home.DocumentElement;
			switch (name)
			{
				case "GetISYConfig":
					r.Append("<configuration><app>Insteon stand-in</app><app_version>" + root.GetAttribute("app_version")
						+ "</app_version><build_timestamp>2026-12-01-00:00:00</build_timestamp><platform>ISY stand-in</platform>"
						+ "<deviceSpecs><make>Stand-in</make><manufacturerURL>http://127.0.0.1:" + port
						+ "/</manufacturerURL><model>ISY stand-in</model></deviceSpecs><product><desc>Insteon controller stand-in</desc></product><features>");
					foreach (XmlElement f in home.SelectNodes("/home/feature"))
						r.Append("<feature><id>" + f.GetAttribute("id") + "</id><desc>" + f.GetAttribute("desc") + "</desc><isInstalled>"
							+ f.GetAttribute("installed") + "</isInstalled><isAvailable>true</isAvailable></feature>");
					return r.Append("</features></configuration>").ToString();
				case "GetNodesConfig":
					r.Append("<nodes>");
					foreach (Device d in devices.Values)
						r.Append("<node flag=\"" + d.Flag + "\"><address>" + d.Address + "</address><name>" + d.Name + "</name><type>"
							+ d.Type + "</type><ELK_ID>A01</ELK_ID>" + (d.Parent != "" ? "<parent type=\"3\">" + d.Parent + "</parent>" : "") + "</node>");
					foreach (XmlElement g in home.SelectNodes("/home/group"))
						r.Append("<group flag=\"" + g.GetAttribute("flag") + "\"><address>" + g.GetAttribute("address") + "</address><name>"
							+ g.GetAttribute("name") + "</name><deviceGroup>" + g.GetAttribute("deviceGroup") + "</deviceGroup></group>");
					foreach (XmlElement f in home.SelectNodes("/home/folder"))
						r.Append("<folder><address>" + f.GetAttribute("address") + "</address><name>" + f.GetAttribute("name") + "</name></folder>");
					return r.Append("</nodes>").ToString();
				case "GetSceneProfiles":
					// A scene with no members gets no profile list at all.
					XmlNodeList members = home.SelectNodes("/home/group[@address='" + Arg(call.OuterXml, "controller") + "']/member");
					if (members.Count == 0)
						return "";
					r.Append("<SceneProfiles>");
					foreach (XmlElement m in members)
						r.Append("<SP><node>" + m.GetAttribute("address") + "</node><OL>" + m.GetAttribute("ol") + "</OL><RR>"
							+ m.GetAttribute("rr") + "</RR></SP>");
					return r.Append("</SceneProfiles>").ToString();
				case "GetDebugLevel":
					return "<DBG><current>" + debugLevel + "</current></DBG>";
				case "SetDebugLevel":
					debugLevel = Arg(call.OuterXml, "option");
					return "";
				case "UDIService":
					Command(Arg(call.OuterXml, "control"), Arg(call.OuterXml, "action"), Arg(call.OuterXml, "node"));
					return "";
				case "Query":
					Device q;
					if (devices.TryGetValue(Arg(call.OuterXml, "node"), out q))
						SendEvent("ST", q.Level.ToString(), q.Address, "");
					return "";
				default:
					return "";
			}
		}

		// A device or scene command; every device whose level changes sends its status event.
		static void Command(string control, string action, string address)
		{
			Dictionary<string, int> target = new Dictionary<string, int>();
			XmlElement scene = (XmlElement)home.SelectSingleNode("/home/group[@address='" + address + "']");
			int level = Int(action, 0);
			lock (state)
			{
				if (scene != null)
				{
					foreach (XmlElement m in scene.SelectNodes("member"))
						target[m.GetAttribute("address")] = control == "DON" ? Int(m.GetAttribute("ol"), 255)
							: control == "DFON" ? 255 : 0;
					if (control != "DON" && control != "DFON" && control != "DOF" && control != "DFOF")
						target.Clear();
				}
				else if (devices.ContainsKey(address))
				{
					Device d = devices[address];
					switch (control)
					{
						case "DON": target[address] = level == 0 ? d.OnLevel : level; break;
						case "DFON": target[address] = 255; break;
						case "DOF": case "DFOF": target[address] = 0; break;
						case "BRT": target[address] = Math.Min(255, d.Level + 8); break;
						case "DIM": target[address] = Math.Max(0, d.Level - 8); break;
					}
				}
				foreach (KeyValuePair<string, int> t in target)
				{
					Device d = devices[t.Key];
					int v = d.Relay && t.Value > 0 ? 255 : t.Value;
					if (d.Level != v)
					{
						d.Level = v;
						SendEvent("ST", v.ToString(), d.Address, "");
					}
				}
			}
			Console.WriteLine(control + " " + action + " -> " + address);
		}

		//---------------------------------------------------------------------
		// Events go out on every subscriber's socket as POST reuse_socket messages.
		static void Subscribe(Stream s)
		{
			lock (state)
			{
				subscribers.Add(s);
				Write(s, Event("_0", "120", "", ""));
				foreach (Device d in devices.Values)
					Write(s, Event("ST", d.Level.ToString(), d.Address, ""));
			}
		}

		static void SendEvent(string control, string action, string node, string eventInfo)
		{
			lock (state)
			{
				byte[] e = Event(control, action, node, eventInfo);
				foreach (Stream s in subscribers.ToArray())
					Write(s, e);
			}
		}

		static byte[] Event(string control, string action, string node, string eventInfo)
		{
			byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><Event seqnum=\"" + (++seqnum) + "\" sid=\"uuid:1\"><control>"
				+ control + "</control><action>" + action + "</action><node>" + node + "</node><eventInfo>" + eventInfo + "</eventInfo></Event>");
			byte[] head = Encoding.ASCII.GetBytes("POST reuse_socket HTTP/1.1\r\nHOST:127.0.0.1:" + port
				+ "\r\nCONTENT-TYPE:text/xml\r\nCONTENT-LENGTH:" + body.Length + "\r\nConnection: Keep-Alive\r\n\r\n");
			byte[] all = new byte[head.Length + body.Length];
			head.CopyTo(all, 0);
			body.CopyTo(all, head.Length);
			return all;
		}

		static void Write(Stream s, byte[] e)
		{
			try
			{
				s.Write(e, 0, e.Length);
				s.Flush();
			}
			catch (Exception)
			{
				subscribers.Remove(s);
			}
		}
	}
}
