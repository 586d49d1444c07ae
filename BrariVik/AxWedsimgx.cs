using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWedsimgxProj1
{
	/// <summary>
	///Wrapper for the JPEG viewer control (WedsimgxClass), hosted like AxKQJControl; only the members and events the program uses.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{ed5ff078-564f-4445-b524-4b7d2c1428d2}")]
	[System.ComponentModel.DefaultEvent("OnLoad"), System.ComponentModel.DesignTimeVisible(true)]
	public class AxWedsimgx : System.Windows.Forms.AxHost 
	{

		private BrariVik.IWedsimgx ocx = null;
		private AxWedsimgxEventMulticaster eventMulticaster = null;
		private AxHost.ConnectionPointCookie cookie = null;

		public AxWedsimgx():base("ed5ff078-564f-4445-b524-4b7d2c1428d2")
		{
		}

		public event IWedsimgxEvents_OnLoadEventHandler OnLoad;
		public event EventHandler OnPaint;

		public virtual void Loadjpg(ref int point) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("Loadjpg", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Loadjpg(ref point);
		}

		public virtual void Loadjpg_set(int set, string path) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("Loadjpg_set", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Loadjpg_set(set, path);
		}

		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxWedsimgxEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(BrariVik.IWedsimgxEvents));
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
				ocx = (BrariVik.IWedsimgx) GetOcx();
			}
			catch(Exception) 
			{
			}
		}

		internal void RaiseOnOnLoad (object sender, IWedsimgxEvents_OnLoadEvent e) {
			if (this.OnLoad!= null)
				this.OnLoad (sender, e);
		}

		internal void RaiseOnOnPaint (object sender, EventArgs e) {
			if (this.OnPaint!= null)
				this.OnPaint (sender, e);
		}
	}

	public delegate void IWedsimgxEvents_OnLoadEventHandler(object sender, IWedsimgxEvents_OnLoadEvent e);

	/// <summary>
	///Event data passed with the OnLoad event.
	/// </summary>
	public class IWedsimgxEvents_OnLoadEvent {

		public string filename;

		public IWedsimgxEvents_OnLoadEvent(string filename) {
			this.filename = filename;
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	public class AxWedsimgxEventMulticaster : BrariVik.IWedsimgxEvents {

		private AxWedsimgx parent;

		public AxWedsimgxEventMulticaster(AxWedsimgx parent) {
			this.parent = parent;
		}

		public virtual void OnLoad(string filename) {
			parent.RaiseOnOnLoad(parent, new IWedsimgxEvents_OnLoadEvent(filename));
		}

		public virtual void OnPaint() {
			parent.RaiseOnOnPaint(parent, new EventArgs());
		}

		// The wrapper exposes only the events the program handles; the control's others are not passed on.
		public virtual void OnActivate() { }
		public virtual void OnClick() { }
		public virtual void OnCreate() { }
		public virtual void OnDblClick() { }
		public virtual void OnDestroy() { }
		public virtual void OnDeactivate() { }
		public virtual void OnKeyPress(ref short key) { }
	}
}
