using System;
using System.Windows.Forms;

namespace AxWEDS4_zux
{
	/// <summary>
	///Wrapper for the W4zux control, hosted like AxKQJControl; the program calls none of its members.
	///The control's class id is not in the tree: the one below is a placeholder for that of the installed W4zux.ocx.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{6ab3c452-e48c-4cb4-bb0e-d3cfae24f307}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxW4zux : System.Windows.Forms.AxHost 
	{

		private AxW4zuxEventMulticaster eventMulticaster = null;
		private AxHost.ConnectionPointCookie cookie = null;

		public AxW4zux():base("6ab3c452-e48c-4cb4-bb0e-d3cfae24f307")
		{
		}

		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxW4zuxEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(GetOcx(), eventMulticaster, typeof(WEDS4_zux.__W4zux));
			}
			catch(Exception) 
			{
			}
		}

		protected override void DetachSink() 
		{
			try 
			{
				cookie.Disconnect();
			}
			catch(Exception) 
			{
			}
		}
	}
}
