using System;

namespace FENVEZA
{
	/// <summary>
	/// The interface MLServer calls a plug-in through. plugin implements it explicitly.
	/// </summary>
	public interface iPlugin
	{
		string doAbout();
		int doReference(ref object serverRef);
		void doCommand(string strCmd, string strClient);
		void doSettings();
		void doStartup(string strServer);
		void doShutdown(string strServer);
	}
}
