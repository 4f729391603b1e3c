/*
 * Keeps an event subscription to the controller open on a background thread that the constructor
 * starts. The thread checks the parent's ConnectionStatus every half second. Once connected, it
 * posts a SOAP Subscribe on one TCP socket and reads HTTP messages from that same socket, turning
 * each body into an isy.isyEvent for notice_subscribers. When the socket fails, closes or stays
 * silent past TimeOut, comm_err_subscribers is raised and the thread subscribes again after
 * m_pause. Shutdown sets a flag and closes the socket to end the loop.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FENVEZA
{
	internal delegate void NoticeEvent(object sender, isyEventArgs e);
	internal delegate void CommError(object sender);

	//=========================================================================
	// isy_subscription: the controller's event stream. Its thread waits for a
	// connected controller, subscribes on a plain socket (REUSE_SOCKET) and
	// reads the events the controller keeps writing on that socket.
	//=========================================================================
	internal class isy_subscription
	{
		internal event NoticeEvent			notice_subscribers;
		internal event EventHandler			scene_subscribers;
		internal event CommError			comm_err_subscribers;

		private isy							m_parent;
		private string						m_ip_address;
		/// <summary>
		/// Becomes the stream's ReadTimeout in Subscribe, so a new TimeOut takes effect only at the
		/// next subscription; 10*60*1000 is 600000 ms, ten minutes.
		/// </summary>
		private int							m_timeout		= 10*60*1000;	// ms without any event
		private int							m_pause			= 10*1000;		// ms before subscribing again
		private bool						m_running		= false;
		private bool						m_shutdown		= false;
		private bool						m_scenes_started = false;
		private TcpClient					m_client;
		private Thread						m_thread;

		/// <summary>
		/// The low four bits are the logger severity and 16 marks this group. NOTICE is 18
		/// (severity 2); DEBUG2 is 20 (20 &amp; 0xF = 4), so it is kept only when isy_logger.Level
		/// is 4 or more.
		/// </summary>
		private const uint					ERROR			= 16;
		private const uint					NOTICE			= 18;
		private const uint					DEBUG2			= 20;

		internal isy_subscription(isy parent, string ip)
		{
			m_parent						= parent;
			m_ip_address					= ip;

			m_thread						= new Thread(new ThreadStart(this.Run));
			m_thread.IsBackground			= true;
			m_thread.Name					= "ISY subscription";
			m_thread.Start();
		}

		internal string IPAddress
		{
			set { m_ip_address = value; }
		}

		internal bool Running
		{
			get { return m_running; }
		}

		internal int TimeOut
		{
			get { return m_timeout; }
			set { m_timeout = value; }
		}

		internal void Shutdown()
		{
			m_shutdown						= true;
			m_running						= false;
			// Closing the socket lets a read blocked in Subscribe fail at once, so Run reaches its
			// m_shutdown check without waiting out the read timeout.
			if (m_client != null)
			{
				m_client.Close();
			}
		}

		//---------------------------------------------------------------------
		private void Run()
		{
			while (!m_shutdown)
			{
				if (!m_parent.ConnectionStatus())
				{
					Thread.Sleep(500);
					continue;
				}

				try
				{
					Subscribe();
				}
				catch (Exception e)
				{
					// A failure caused by Shutdown closing the socket is not logged.
					if (!m_shutdown)
					{
						isy_logger.WriteEntry(ERROR, "ISY subscription failed: " + e.Message);
					}
				}

				m_running					= false;
				if (m_client != null)
				{
					m_client.Close();
				}

				if (m_shutdown)
				{
					break;
				}

				// Raised for every lost or refused subscription, but not for one ended by
				// Shutdown, which breaks out above.
				if (comm_err_subscribers != null)
				{
					comm_err_subscribers(this);
				}

				Thread.Sleep(m_pause);
			}
		}

		// Subscribes, then reads events until the socket fails or stays silent for TimeOut.
		private void Subscribe()
		{
			string				host			= m_ip_address;
			int					port			= 80;
			int					colon			= m_ip_address.IndexOf(':');
			NetworkStream		stream;
			string				headers;
			string				body;
			byte[]				request;

			// "host:8080" splits into host "host" and port 8080; without a colon port 80 is used,
			// while the Host header still carries the whole m_ip_address.
			if (colon != -1)
			{
				host						= m_ip_address.Substring(0, colon);
				port						= int.Parse(m_ip_address.Substring(colon + 1));
			}

			isy_logger.WriteEntry(NOTICE, "Subscribing to ISY events at " + m_ip_address);

			m_client						= new TcpClient(host, port);
			stream							= m_client.GetStream();
			stream.ReadTimeout				= m_timeout;

			body							= "<?xml version='1.0' encoding='utf-8'?>"
				+ "<s:Envelope><s:Body>"
				+ "<u:Subscribe xmlns:u='urn:udi-com:service:X_Insteon_Lighting_Service:1'>"
				+ "<reportURL>REUSE_SOCKET</reportURL><duration>infinite</duration>"
				+ "</u:Subscribe></s:Body></s:Envelope>\r\n";

			request							= Encoding.UTF8.GetBytes("POST /services HTTP/1.1\r\n"
				+ "Host: " + m_ip_address + "\r\n"
				+ "Content-Type: text/xml; charset=\"utf-8\"\r\n"
				+ "Authorization: " + m_parent.Authorize() + "\r\n"
				+ "SOAPAction: \"urn:udi-com:device:X_Insteon_Lighting_Service:1#Subscribe\"\r\n"
				+ "Content-Length: " + Encoding.UTF8.GetByteCount(body) + "\r\n"
				+ "\r\n" + body);

			stream.Write(request, 0, request.Length);

			body							= ReadMessage(stream, out headers);

			// Any status line other than HTTP/1.1 200 throws to Run, which logs it and tries again
			// after m_pause.
			if (!headers.StartsWith("HTTP/1.1 200"))
			{
				throw new IOException("subscription refused: " + headers.Split('\r')[0]);
			}

			m_running						= true;
			isy_logger.WriteEntry(NOTICE, "ISY subscription started.");

			// Scene states are worked out once, after the first subscription, on a thread of
			// their own so that this one goes on reading the status events they wait for.
			if (!m_scenes_started && scene_subscribers != null)
			{
				m_scenes_started			= true;
				Thread scenes				= new Thread(delegate() { scene_subscribers(this, EventArgs.Empty); });
				scenes.IsBackground			= true;
				scenes.Start();
			}

			// A body that isyEvent cannot parse is logged and skipped without ending the
			// subscription; a read failure or timeout throws and ends it.
			while (!m_shutdown)
			{
				body						= ReadMessage(stream, out headers);

				isy_logger.WriteEntry(DEBUG2, "ISY event: " + body);

				isy.isyEvent		notice;
				try
				{
					notice					= new isy.isyEvent(m_parent, body);
				}
				catch (Exception e)
				{
					isy_logger.WriteEntry(ERROR, "ISY event could not be read: " + e.Message);
					continue;
				}

				if (notice_subscribers != null)
				{
					notice_subscribers(this, new isyEventArgs(notice));
				}
			}
		}

		// Reads one HTTP message: its header block (returned in headers) and its body, whose
		// length the Content-Length header gives.
		private static string ReadMessage(NetworkStream stream, out string headers)
		{
			StringBuilder		head			= new StringBuilder();
			int					length			= 0;
			int					c;
			byte[]				body;
			int					read			= 0;
			int					n;

			// Bytes are read one at a time, each taken as one char, up to the blank line, so
			// nothing of the body or of the next event is consumed.
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				c							= stream.ReadByte();
				if (c == -1)
				{
					throw new IOException("connection closed by the ISY");
				}
				head.Append((char)c);
			}

			headers							= head.ToString();

			foreach (string line in headers.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (line.ToUpper().StartsWith("CONTENT-LENGTH:"))
				{
					// Substring(15) skips "CONTENT-LENGTH:", which is 15 characters; a message
					// without that header leaves length 0 and gives an empty body.
					length					= int.Parse(line.Substring(15).Trim());
				}
			}

			body							= new byte[length];
			while (read < length)
			{
				// Read may return fewer bytes than asked, so this loops until exactly length bytes
				// are in; 300 bytes might come as 200, then 100.
				n							= stream.Read(body, read, length - read);
				if (n <= 0)
				{
					throw new IOException("connection closed by the ISY");
				}
				read						+= n;
			}

			return Encoding.UTF8.GetString(body);
		}
	}
}
