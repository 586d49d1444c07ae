using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace Axgarlezo
{
	/// <summary>
	///Wrapper for the SPKQJ2 bus reader control, hosted like AxKQJControl; only the members the program uses.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{7c28aa26-6f74-42e5-a11c-7909d48e8dd5}")]
	[System.ComponentModel.DefaultEvent("InputEvent"), System.ComponentModel.DesignTimeVisible(true)]
	public class AxSPKQJ2 : System.Windows.Forms.AxHost 
	{

		private garlezo._SPKQJ2 ocx = null;
		private AxSPKQJ2EventMulticaster eventMulticaster = null;
		private AxHost.ConnectionPointCookie cookie = null;

		public AxSPKQJ2():base("7c28aa26-6f74-42e5-a11c-7909d48e8dd5")
		{
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027074)]
		public virtual short CommPort {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CommPort;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CommPort = value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027072)]
		public virtual bool OnlineKQ {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("OnlineKQ", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.OnlineKQ;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("OnlineKQ", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.OnlineKQ = value;
			}
		}

		private __SPKQJ2_InputEventEventHandler __SPKQJ2_InputEventEvent;

		public event __SPKQJ2_InputEventEventHandler InputEvent {
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add {
				this.__SPKQJ2_InputEventEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove {
				this.__SPKQJ2_InputEventEvent -= value;
			}
		}

		private __SPKQJ2_InputEventReEventHandler __SPKQJ2_InputEventReEvent;

		public event __SPKQJ2_InputEventReEventHandler InputEventRe {
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add {
				this.__SPKQJ2_InputEventReEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove {
				this.__SPKQJ2_InputEventReEvent -= value;
			}
		}

		private __SPKQJ2_ProgressEventEventHandler __SPKQJ2_ProgressEventEvent;

		public event __SPKQJ2_ProgressEventEventHandler ProgressEvent {
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add {
				this.__SPKQJ2_ProgressEventEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove {
				this.__SPKQJ2_ProgressEventEvent -= value;
			}
		}

		public virtual string MCU_SN(short mCID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("MCU_SN", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.MCU_SN(mCID, "");
		}

		public virtual bool EnrolCard(short mCID, string cardID, string tName, short doorGroupA, short doorGroupB, short infoGroup) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EnrolCard(mCID, cardID, tName, doorGroupA, doorGroupB, infoGroup);
		}

		public virtual bool InLineKQ(short mCID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InLineKQ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InLineKQ(mCID);
		}

		public virtual string InceptData(short mCID, int iCount, ref string lastNote) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InceptData(mCID, iCount, ref lastNote);
		}

		public virtual bool ClearData(short mCID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("ClearData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.ClearData(mCID);
		}

		public virtual bool IDUp(short mCID, object newID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("IDUp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.IDUp(mCID, newID);
		}

		public virtual bool S_RESET(short mCID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("S_RESET", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.S_RESET(mCID);
		}

		public virtual bool InitMachine(short mCID, garlezo.InitializeSort initSort, short eMode) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InitMachine", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InitMachine(mCID, initSort, eMode);
		}

		public virtual bool BackLight(short mCID, ref bool newVal, bool bRead) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("BackLight", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.BackLight(mCID, ref newVal, bRead);
		}

		public virtual bool TimeUp(short mCID, System.DateTime kQJTime) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("TimeUp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.TimeUp(mCID, kQJTime);
		}

		public virtual bool VolumeAdjust(short mCID, ref short newVal, bool bRead) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("VolumeAdjust", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VolumeAdjust(mCID, ref newVal, bRead);
		}

		public virtual string DoorGGroup(short mCID, string userData, bool bRead) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("DoorGGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DoorGGroup(mCID, userData, bRead);
		}

		public virtual string DoorZoneGroup(short mCID, string userData, bool bRead) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("DoorZoneGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DoorZoneGroup(mCID, userData, bRead);
		}

		public virtual string DoorTimeGroup(short mCID, string userData, bool bRead) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("DoorTimeGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DoorTimeGroup(mCID, userData, bRead);
		}

		public virtual bool EnrolModeSel(short mCID, ref short newVal, bool bRead) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolModeSel", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EnrolModeSel(mCID, ref newVal, bRead);
		}

		public virtual bool WriteOpenDoor(short mCID, short openTime) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("WriteOpenDoor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.WriteOpenDoor(mCID, openTime);
		}

		public virtual bool IoSet(short mCID, short iOType, short parameter) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("IoSet", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.IoSet(mCID, iOType, parameter);
		}

		public virtual bool IOReSet(short mCID, short iOType, ref short parameter) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("IOReSet", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.IOReSet(mCID, iOType, ref parameter);
		}

		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxSPKQJ2EventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(garlezo.__SPKQJ2));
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
				ocx = (garlezo._SPKQJ2) GetOcx();
			}
			catch(Exception) 
			{
			}
		}

		internal void RaiseOnInputEvent (object sender, __SPKQJ2_InputEventEvent e) {
			if (this.__SPKQJ2_InputEventEvent!= null)
				this.__SPKQJ2_InputEventEvent (sender, e);
		}

		internal void RaiseOnInputEventRe (object sender, __SPKQJ2_InputEventReEvent e) {
			if (this.__SPKQJ2_InputEventReEvent!= null)
				this.__SPKQJ2_InputEventReEvent (sender, e);
		}

		internal void RaiseOnProgressEvent (object sender, __SPKQJ2_ProgressEventEvent e) {
			if (this.__SPKQJ2_ProgressEventEvent!= null)
				this.__SPKQJ2_ProgressEventEvent (sender, e);
		}
	}
}
