using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

namespace FENVEZA
{
	//=========================================================================
	// isy_logger: the plug-in's log. Entries are kept in memory for the
	// settings window's Log tab, handed to its clients and written to Trace.
	//=========================================================================
	internal class isy_logger
	{
		internal delegate void EventClient(string msg);

		// 0 Error, 1 Warning, 2 Notice, 3 Debug (the settings combo's order)
		internal static int Level = 3;
		internal static bool Enabled = true;

		private const uint NOTICE = 2;

		private static ArrayList m_entries = new ArrayList();
		private static ArrayList m_clients = new ArrayList();
		private static object m_lock = new object();

		/// <summary>
		/// Writes an entry at notice level.
		/// </summary>
		internal static void WriteEntry(string msg)
		{
			WriteEntry(NOTICE, msg);
		}

		/// <summary>
		/// The low four bits of level are the severity (0 error .. 3 debug and beyond); the
		/// upper bits tell the caller's group apart (isy 16.., isyEvent 512..). An entry is kept
		/// while logging is enabled and its severity is not above Level.
		/// </summary>
		internal static void WriteEntry(uint level, string msg)
		{
			EventClient[] clients;
			string entry;

			if (!Enabled || (level & 0xF) > Level)
			{
				return;
			}

			entry = DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg;

			lock (m_lock)
			{
				m_entries.Add(entry);
				clients = (EventClient[])m_clients.ToArray(typeof(EventClient));
			}

			Trace.WriteLine(entry, "FENVEZA");

			foreach (EventClient client in clients)
			{
				client(entry);
			}
		}

		internal static void AddClient(EventClient client)
		{
			lock (m_lock)
			{
				m_clients.Add(client);
			}
		}

		internal static void Clear()
		{
			lock (m_lock)
			{
				m_entries.Clear();
			}
		}

		internal static void Save(string filename)
		{
			lock (m_lock)
			{
				File.WriteAllLines(filename, (string[])m_entries.ToArray(typeof(string)));
			}
		}

		internal static new string ToString()
		{
			lock (m_lock)
			{
				return String.Join("\r", (string[])m_entries.ToArray(typeof(string)));
			}
		}
	}
}
