using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace Axgarlezo
{
	/// <summary>
	///Wrapper for the SPKQJ control, hosted like AxKQJControl; it carries the InputEvent its multicaster raises.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{59bbff26-f430-4b67-9754-a3e765463345}")]
	[System.ComponentModel.DefaultEvent("InputEvent"), System.ComponentModel.DesignTimeVisible(true)]
	public class AxSPKQJ : System.Windows.Forms.AxHost 
	{

		private garlezo._SPKQJ ocx = null;
		private AxSPKQJEventMulticaster eventMulticaster = null;
		private AxHost.ConnectionPointCookie cookie = null;

		public AxSPKQJ():base("59bbff26-f430-4b67-9754-a3e765463345")
		{
		}

		private __SPKQJ_InputEventEventHandler __SPKQJ_InputEventEvent;

		public event __SPKQJ_InputEventEventHandler InputEvent {
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add {
				this.__SPKQJ_InputEventEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove {
				this.__SPKQJ_InputEventEvent -= value;
			}
		}

		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxSPKQJEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(garlezo.__SPKQJ));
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

		protected override void AttachInterfaces() 
		{
			try 
			{
				ocx = (garlezo._SPKQJ) GetOcx();
			}
			catch(Exception) 
			{
			}
		}

		internal void RaiseOnInputEvent (object sender, __SPKQJ_InputEventEvent e) {
			if (this.__SPKQJ_InputEventEvent!= null)
				this.__SPKQJ_InputEventEvent (sender, e);
		}
	}
}
