using System;

namespace FENVEZA
{
	//=========================================================================
	// Delegates and event arguments raised by the isy class
	//=========================================================================
	internal delegate void StatusUpdate(object sender, statusEventArgs e);
	internal delegate void NodeUpdate(object sender, updateEventArgs e);
	internal delegate void NodeChange(object sender, updateEventArgs e);
	internal delegate void UpdateEvent(object sender, updateEventArgs e);
	internal delegate void TriggerEvent(object sender, triggerEventArgs e);

	/// <summary>
	/// Values of isy.CurrentConnectionStatus; 0 means no controller has been found yet.
	/// </summary>
	internal sealed class app_connection_status
	{
		internal const int UNKNOWN = 0;
	}

	internal class statusEventArgs : EventArgs
	{
		internal readonly bool Connected;

		internal statusEventArgs(bool connected)
		{
			Connected = connected;
		}
	}

	internal class updateEventArgs : EventArgs
	{
		private node m_node;
		private string m_reason;

		internal updateEventArgs(node n) : this(n, "")
		{
		}

		internal updateEventArgs(node n, string reason)
		{
			m_node = n;
			m_reason = reason;
		}

		internal node Node
		{
			get { return m_node; }
		}

		internal string NodeName
		{
			get { return m_node.Name; }
		}

		internal string NodeAddress
		{
			get { return m_node.Address; }
		}

		internal string NodeStatus
		{
			get { return m_node.Status; }
		}

		internal string Reason
		{
			get { return m_reason; }
		}
	}

	/// <summary>
	/// A trigger: its name, the address it is for, the reason and further values. TriggerString
	/// holds them all, each behind an STX (char 2), so the name is field 1 after a split.
	/// </summary>
	internal class triggerEventArgs : EventArgs
	{
		private string[] m_fields;

		internal triggerEventArgs(string name, string address, string reason, string value1, string value2)
		{
			m_fields = new string[] { name, address, reason, value1, value2 };
		}

		internal triggerEventArgs(string name, string address, string reason, string value1, string value2, string value3)
		{
			m_fields = new string[] { name, address, reason, value1, value2, value3 };
		}

		internal string Address
		{
			get { return m_fields[1]; }
		}

		internal string Reason
		{
			get { return m_fields[2]; }
		}

		internal string TriggerString
		{
			get
			{
				string stx = Convert.ToChar(2).ToString();
				return stx + String.Join(stx, m_fields);
			}
		}
	}

	internal class isyEventArgs : EventArgs
	{
		internal readonly isy.isyEvent Notice;

		internal isyEventArgs(isy.isyEvent notice)
		{
			Notice = notice;
		}
	}
}
