using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace Axgarlezo
{
	/// <summary>
	///This class contains the ActiveX control and provides the event-bridging mechanisms.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{5b932152-acc8-4a96-b3bd-728cdcca1497}")]
	[System.ComponentModel.DefaultEvent("InputEvent"), System.ComponentModel.DesignTimeVisible(true)]
	public class AxKQJControl : System.Windows.Forms.AxHost 
	{

		private garlezo._KQJControl ocx = null;
		private AxKQJControlEventMulticaster eventMulticaster = null;
		private AxHost.ConnectionPointCookie cookie = null;
    
		/// <summary>
		///Constructor for the ActiveX control container class
		/// </summary>
		public AxKQJControl():base("5b932152-acc8-4a96-b3bd-728cdcca1497")
		{
		}

		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), Browsable(false), DispId(1073938540)]
		public virtual bool CancelWork {
			get {
				// Every wrapper member starts with this guard, because ocx is only set once
				// AttachInterfaces has run, after the control has been created.
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CancelWork", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CancelWork;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CancelWork", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CancelWork = value;
			}
		}


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027180)]
		public virtual short CardLength {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CardLength", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CardLength;
			}
		}


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027179)]
		public virtual bool PassOK {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("PassOK", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.PassOK;
			}
		}


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027178)]
		public virtual garlezo.LanguageType Language {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("Language", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Language;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("Language", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Language = value;
			}
		}


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), Browsable(false), DispId(1745027177)]
		public virtual bool PortOpen {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("PortOpen", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.PortOpen;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("PortOpen", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.PortOpen = value;
			}
		}


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027176)]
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


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(1745027175)]
		public virtual string CommSettings {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CommSettings", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CommSettings;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("CommSettings", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CommSettings = value;
			}
		}


		/// <summary>
		///Type library property exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), Browsable(false), DispId(1745027174)]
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

		private __KQJControl_InputEventEventHandler __KQJControl_InputEventEvent;

		/// <summary>
		///Type library event exposed by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public event __KQJControl_InputEventEventHandler InputEvent {
			// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a handler while the delegate is being combined.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add {
				this.__KQJControl_InputEventEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove {
				this.__KQJControl_InputEventEvent -= value;
			}
		}
		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>

		public virtual string InceptData(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// Builds the three-slot argument list for the full InceptData signature: the station
			// ID, 0 for the count and an empty note. The interface method is found by name and
			// called through reflection, so the ref slot in args[2] receives whatever the control
			// writes back, and the caller never sees it.
			object[]  args = new object[3];
			args[0] = kQJID;
			args[1] = 0;
			args[2] = "";
			// Reflection uses the interface type rather than the runtime type of ocx, so GetMethod
			// resolves against the type library signature. If the interface ever gains a second
			// overload with the same name, GetMethod throws an AmbiguousMatchException.
			// Any exception thrown inside the control reaches the caller wrapped in a
			// TargetInvocationException, not as the raw COM error that the typed overload below
			// would surface.
			return (string) typeof(garlezo._KQJControl).GetMethod("InceptData").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string InceptData(short kQJID, int iCount, ref string lastNote) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InceptData(kQJID, iCount, ref lastNote);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InceptCmd(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptCmd", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// Mirrors the full InceptCmd overload with defaults of count 0, an empty note and
			// bSynchro true. The order of the four slots must match the interface signature
			// exactly, because reflection binds arguments by position.
			object[]  args = new object[4];
			args[0] = kQJID;
			args[1] = 0;
			args[2] = "";
			args[3] = true;
			return (bool) typeof(garlezo._KQJControl).GetMethod("InceptCmd").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InceptCmd(short kQJID, int iCount, ref string lastNote, bool bSynchro) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptCmd", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InceptCmd(kQJID, iCount, ref lastNote, bSynchro);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual object InceptAnnal() {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptAnnal", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InceptAnnal(garlezo.InceptType.Inc_Note, 1);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual object InceptAnnal(garlezo.InceptType incMode, int amount) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InceptAnnal", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InceptAnnal(incMode, amount);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InLineKQ(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InLineKQ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InLineKQ(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool QuLineKQ(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("QuLineKQ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.QuLineKQ(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool ClearData(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("ClearData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.ClearData(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EraseAllData(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EraseAllData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			 // The short form always starts at block 0. Use the two-argument overload to start
			 // elsewhere.
			return ocx.EraseAllData(kQJID, 0);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EraseAllData(short kQJID, short startBlock) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EraseAllData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EraseAllData(kQJID, startBlock);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InfoWrite(short kQJID, short dNumber, float startHour, float endHour, short state, string dWeek, string strInfo) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InfoWrite", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InfoWrite(kQJID, dNumber, startHour, endHour, state, dWeek, strInfo);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string InfoRead(short kQJID, short dNumber, ref string strInfo) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InfoRead", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InfoRead(kQJID, dNumber, ref strInfo);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InitCard(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InitCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InitCard(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InitializeKQJ(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InitializeKQJ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The defaults are boxed as short, not int. MethodInfo.Invoke does not widen or narrow
			// boxed values, so passing plain 0 here would fail with an ArgumentException against
			// the short parameters.
			object[]  args = new object[3];
			args[0] = kQJID;
			// Unlike InceptData and InceptCmd above, these slots need the explicit short cast
			// because the matching parameters are declared short.
			args[1] = (short)0;
			args[2] = (short)0;
			return (bool) typeof(garlezo._KQJControl).GetMethod("InitializeKQJ").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InitializeKQJ(short kQJID, short iStart, short iCount) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InitializeKQJ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.InitializeKQJ(kQJID, iStart, iCount);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool S_RESET(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("S_RESET", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.S_RESET(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual void SCK_OK() {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("SCK_OK", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The parameterless form sends byte 0 and ReturnByte 1 through the typed interface, so
			// no reflection is needed here.
			ocx.SCK_OK((byte)0, garlezo.ReturnByte.OneByte);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual void SCK_OK(byte sendID, garlezo.ReturnByte sendCount) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("SCK_OK", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SCK_OK(sendID, sendCount);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool InputByte(ref System.Array bytes, ref short count) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("InputByte", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			 // Both arguments go by reference. The control may replace the array and change the
			 // count, so callers must read both back after the call returns.
			return ocx.InputByte(ref bytes, ref count);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool SendUserCode(string codeStr) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("SendUserCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SendUserCode(codeStr);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string GetEEPROM(short kQJID, int nAddr, short nCount) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("GetEEPROM", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The short form passes bvAddr as false. The remaining slots forward the caller's
			// address and count unchanged, and the int/short types match the full overload's
			// parameters.
			object[]  args = new object[4];
			args[0] = kQJID;
			args[1] = nAddr;
			args[2] = nCount;
			args[3] = false;
			return (string) typeof(garlezo._KQJControl).GetMethod("GetEEPROM").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string GetEEPROM(short kQJID, int nAddr, short nCount, bool bvAddr) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("GetEEPROM", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetEEPROM(kQJID, nAddr, nCount, bvAddr);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool MockKQ(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("MockKQ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.MockKQ(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string TestKQJ(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("TestKQJ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.TestKQJ(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string MCU_SN(short mCID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("MCU_SN", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The short form passes an empty admin code. Because it is sent through reflection,
			// any value the control writes to that slot is discarded.
			object[]  args = new object[2];
			args[0] = mCID;
			args[1] = "";
			return (string) typeof(garlezo._KQJControl).GetMethod("MCU_SN").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string MCU_SN(short mCID, string adminCode) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("MCU_SN", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.MCU_SN(mCID, adminCode);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool IOReSet(short kQJID, short iOType, ref short parameter) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("IOReSet", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			 // The parameter is passed by reference, so the control can write a value back into
			 // the caller's variable as well as return success.
			return ocx.IOReSet(kQJID, iOType, ref parameter);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool IoSet(short kQJID, short iOType, short parameter) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("IoSet", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.IoSet(kQJID, iOType, parameter);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool OpenDoor(short kQJID, short openTime) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("OpenDoor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.OpenDoor(kQJID, openTime);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool WriteOpenDoor(short kQJID, short openTime) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("WriteOpenDoor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.WriteOpenDoor(kQJID, openTime);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual short ReadOpenDoor(short kQJID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("ReadOpenDoor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.ReadOpenDoor(kQJID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool WriteDoor(short kQJID, short dNumber, float startHour, float endHour, short state, string dWeek) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("WriteDoor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.WriteDoor(kQJID, dNumber, startHour, endHour, state, dWeek);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string ReadDoor(short kQJID, short dNumber) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("ReadDoor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.ReadDoor(kQJID, dNumber);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool WriteDiabolo(short kQJID, short dNumber, short dHour, short dMinute, short lTime, string dWeek) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("WriteDiabolo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.WriteDiabolo(kQJID, dNumber, dHour, dMinute, lTime, dWeek);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual string ReadDiabolo(short kQJID, short dNumber) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("ReadDiabolo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.ReadDiabolo(kQJID, dNumber);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool TimeUp(short kQJID, System.DateTime kQJTime) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("TimeUp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.TimeUp(kQJID, kQJTime);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool IDUp(short kQJID, short newID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("IDUp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.IDUp(kQJID, newID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool BaudUp(short kQJID, short kQJBaud) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("BaudUp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.BaudUp(kQJID, kQJBaud);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EnrolCard(short kQJID, string cardID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The short form enrols the card with an empty name. The cardID is passed through
			// exactly as the caller supplied it.
			object[]  args = new object[3];
			args[0] = kQJID;
			args[1] = cardID;
			args[2] = "";
			return (bool) typeof(garlezo._KQJControl).GetMethod("EnrolCard").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EnrolCard(short kQJID, string cardID, string tName) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EnrolCard(kQJID, cardID, tName);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EnrolCardDel(short kQJID, string cardID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolCardDel", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EnrolCardDel(kQJID, cardID);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EnrolCardRead(short kQJID, string cardID) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolCardRead", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The short form calls the full read through reflection and discards the name the
			// control returns in args[2]. Only the found/not-found result reaches the caller.
			object[]  args = new object[3];
			args[0] = kQJID;
			args[1] = cardID;
			args[2] = "";
			return (bool) typeof(garlezo._KQJControl).GetMethod("EnrolCardRead").Invoke(ocx, args);
		}


		/// <summary>
		///Hard link to method exported by the ActiveX control...please refer to control documentation for more details
		/// </summary>
		public virtual bool EnrolCardRead(short kQJID, string cardID, ref string tName) {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("EnrolCardRead", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			 // On return, tName holds whatever name the control wrote back for the card.
			return ocx.EnrolCardRead(kQJID, cardID, ref tName);
		}
		/// <summary>
		/// Create a connection point for client event notifications.
		/// The ActiveX control implements a coclass that allows the user to specify 
		/// who the event recipient is.  The native coclass allows multiple event recipients 
		/// - AxHost has been specifically simplified to allow only one event recipient.
		/// This is a known limitation.
		/// </summary>
		protected override void CreateSink() 
		{
			try 
			{
				// The multicaster holds a reference back to this host so that COM callbacks can be
				// routed to RaiseOnInputEvent.
				eventMulticaster = new AxKQJControlEventMulticaster(this);
				// Subscribes the multicaster to the control's __KQJControl event interface. The
				// cookie is kept so DetachSink can unsubscribe later. If this throws, the
				// exception is swallowed, cookie stays null and InputEvent never fires, with no
				// error reported.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(garlezo.__KQJControl));
			}
			catch(Exception) 
			{
			}
		}
		/// <summary>
		/// Detaches from connection point established during CreateSink.
		/// Useful for cleanup.
		/// </summary>
		protected override void DetachSink() 
		{
			try 
			{
				// If CreateSink failed, cookie is null and the resulting exception is swallowed
				// here, so detaching is harmless even when the sink was never set up.
				cookie.Disconnect();
			}
			catch(Exception) 
			{
			}
		}
		/// <summary>
		/// Called when the underlying ActiveX control is created.  Allows user code to 
		/// access the native control implementation.
		/// The ocx is type cast to the corresponding type in the type library.  This 
		/// enables you to make native calls to the ActiveX control through the ocx object, 
		/// inside this "wrapper" class.
		/// </summary>
		protected override void AttachInterfaces() 
		{
			try 
			{
				// If the cast fails, ocx stays null. Every member of this class then throws
				// InvalidActiveXStateException instead of calling into the control.
				ocx = (garlezo._KQJControl) GetOcx();
			}
			catch(Exception) 
			{
			}
		}
		/// <summary>
		///Helper method that makes it easier to raise events
		/// </summary>
		internal void RaiseOnInputEvent (object sender, __KQJControl_InputEventEvent e) {
			// The delegate is read twice without being copied to a local. A handler removed on
			// another thread between the null check and the call could cause a
			// NullReferenceException.
			if (this.__KQJControl_InputEventEvent!= null)
				this.__KQJControl_InputEventEvent (sender, e);
			}

	}
}


namespace Axgarlezo {
	/// <summary>
	///Event data passed with the InputEvent event.  
	/// </summary>

	public class __KQJControl_InputEventEvent	 {
		
		public string strNote;
		public short respond;

		/// <summary>
		/// Holds the note text and the respond code exactly as the control delivered them. The
		/// fields are public and mutable, so handlers can read or change them.
		/// </summary>
		public __KQJControl_InputEventEvent ( string strNote,  short respond)	 {
			this.strNote=strNote;
			this.respond=respond;
		}	
		}
}
