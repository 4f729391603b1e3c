/*
 * Shows one node's name and status with On and Off buttons. Each button sends DON or DOF for that
 * node through the isy object kept since construction. The label is then rebuilt from the node's
 * FullName and ToString, so the status after the command shows.
 */
using System;
using System.Windows.Forms;

namespace FENVEZA
{
	/// <summary>
	/// The "Device Control..." dialog of the settings window: shows a device or scene and its
	/// status, and switches it on or off through the controller.
	/// </summary>
	internal class control_dialog : Form
	{
		private isy				m_isy_info;
		private node			m_node;
		private Label			NodeLabel;
		private Button			SendOn;
		private Button			SendOff;

		internal control_dialog(ref isy isy_info, node the_node)
		{
			m_isy_info				= isy_info;
			m_node					= the_node;

			NodeLabel				= new Label();
			NodeLabel.AutoSize		= true;
			NodeLabel.Location		= new System.Drawing.Point(12, 12);
			NodeLabel.Text			= the_node.FullName + ": " + the_node.ToString();

			SendOn					= new Button();
			SendOn.Location			= new System.Drawing.Point(12, 40);
			SendOn.Text				= "On";
			SendOn.Click			+= new EventHandler(this.SendOn_Click);

			SendOff					= new Button();
			SendOff.Location		= new System.Drawing.Point(100, 40);
			SendOff.Text			= "Off";
			SendOff.Click			+= new EventHandler(this.SendOff_Click);

			this.ClientSize			= new System.Drawing.Size(240, 76);
			this.Controls.Add(NodeLabel);
			this.Controls.Add(SendOn);
			this.Controls.Add(SendOff);
			this.Text				= "Device Control";
		}

		private void SendOn_Click(object sender, EventArgs e)
		{
			Send("DON");
		}

		private void SendOff_Click(object sender, EventArgs e)
		{
			Send("DOF");
		}

		private void Send(string command)
		{
			string action			= "0";

			// m_node, command and action all go by reference, so the label below is rebuilt from
			// whatever node Control leaves in m_node, not from the_node given at construction.
			m_isy_info.Control(ref m_node, ref command, ref action);
			NodeLabel.Text			= m_node.FullName + ": " + m_node.ToString();
		}
	}
}
