namespace garlezo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport with a Guid means `new SPKQJ2Class()` goes through COM activation for this CLSID
    /// instead of building a managed object, so it throws a COMException if the class is not
    /// registered. ClassInterfaceType.None means no class interface is generated, so members are
    /// reached through the implemented interfaces. ComSourceInterfaces names the event interface as
    /// a double-null-terminated list.
    /// </summary>
    [ComImport()]
    [Guid("7C28AA26-6F74-42E5-A11C-7909D48E8DD5")]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("garlezo.__SPKQJ2\0\0")]
    public class SPKQJ2Class : _SPKQJ2, SPKQJ2, __SPKQJ2_Event
    {
        /// <summary>
        /// Both properties have extern InternalCall accessors, so each read or write goes straight
        /// to the COM property get or put. Being a short, CommPort cannot carry values outside
        /// -32768..32767.
        /// </summary>
        [DispId(1745027074)]
        public virtual extern short CommPort { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// By COM interop default, bool properties and results cross as VARIANT_BOOL, where true is
        /// -1 rather than 1 on the unmanaged side.
        /// </summary>
        [DispId(1745027072)]
        public virtual extern bool OnlineKQ { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The bool result is the COM method's own return value. A failing HRESULT from the call is
        /// raised by the runtime as an exception rather than showing up as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809359)]
        public virtual extern bool MockKQ([In()] short MCID);
        
        /// <summary>
        /// For a BStr return, the marshaller copies the returned BSTR into a managed string and
        /// frees the unmanaged copy. A null BSTR arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TestKQJ([In()] short MCID);
        
        /// <summary>
        /// AdminCode is [Optional] with no DefaultParameterValue, so a C# caller that leaves it out
        /// passes null, which crosses as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809361)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MCU_SN([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] [Optional()] string AdminCode);
        
        /// <summary>
        /// Parameter is passed by reference in both directions, so the caller's variable can be
        /// overwritten with the COM side's value on return. IoSet below takes the same argument by
        /// value only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809362)]
        public virtual extern bool IOReSet([In()] short MCID, [In()] short IOType, [In()] [Out()] ref short Parameter);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809363)]
        public virtual extern bool IoSet([In()] short MCID, [In()] short IOType, [In()] short Parameter);
        
        /// <summary>
        /// TimeAdjust and the next four methods share one shape: NewVal as an [In][Out] ref and
        /// bRead defaulting to true, so a call that omits bRead sends true. What each flag value
        /// does with NewVal is decided by the COM component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809365)]
        public virtual extern bool TimeAdjust([In()] short MCID, [In()] [Out()] [Optional()] ref short NewVal, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809366)]
        public virtual extern bool EnrolModeSel([In()] short MCID, [In()] [Out()] [Optional()] ref short NewVal, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        /// <summary>
        /// BackLight differs from its neighbours only in that NewVal is a bool, so it crosses as
        /// VARIANT_BOOL in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809367)]
        public virtual extern bool BackLight([In()] short MCID, [In()] [Out()] [Optional()] ref bool NewVal, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809368)]
        public virtual extern bool VolumeAdjust([In()] short MCID, [In()] [Out()] [Optional()] ref short NewVal, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        public virtual extern bool OutMode_TTS([In()] short MCID, [In()] [Out()] [Optional()] ref short NewVal, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        /// <summary>
        /// Sound carries [Optional] with no DefaultParameterValue, so leaving it out from C# sends
        /// false. That is unlike the bRead flags in this class, which default to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        public virtual extern bool TextSend([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string sTxt, [In()] short Row, [In(), Optional()] bool Sound);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809371)]
        public virtual extern bool MusicTest([In()] short MCID, [In()] [Out()] ref short MusicID);
        
        /// <summary>
        /// DoorTimeGroup and the three methods after it each take UserData as a BSTR and return a
        /// BSTR, with the same bRead default of true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorTimeGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorZoneGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorHolidayGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809375)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorGGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809376)]
        public virtual extern bool OpenDoor([In()] short MCID, [In()] short OpenTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809377)]
        public virtual extern bool WriteOpenDoor([In()] short MCID, [In()] short OpenTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809378)]
        public virtual extern short ReadOpenDoor([In()] short MCID);
        
        /// <summary>
        /// MusicID becomes 0 when omitted. The hour, minute and LTime values are sent unchanged as
        /// shorts, since no range check exists on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        public virtual extern bool WriteDiabolo([In()] short MCID, [In()] short DNumber, [In()] short DHour, [In()] short DMinute, [In()] short LTime, [In()] [MarshalAs(UnmanagedType.BStr)] string DWeek, [In()] [Optional()] [DefaultParameterValue(((short)(0)))] short MusicID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809380)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadDiabolo([In()] short MCID, [In()] short DNumber);
        
        /// <summary>
        /// A DateTime argument crosses as an OLE Automation DATE, a double day count that carries
        /// no time zone, so DateTime.Kind is not passed along.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809381)]
        public virtual extern bool TimeUp([In()] short MCID, [In()] System.DateTime KQJTime);
        
        /// <summary>
        /// NewID is marshalled as a VARIANT, so any value the interop marshaller can wrap, such as
        /// a short, int or string, can be passed. The COM method decides which variant types it
        /// accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809382)]
        public virtual extern bool IDUp([In()] short MCID, [In()] [MarshalAs(UnmanagedType.Struct)] object NewID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809383)]
        public virtual extern bool BaudUp([In()] short MCID, [In()] short KQJBaud);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809384)]
        public virtual extern bool WritePwd([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string PwdV);
        
        /// <summary>
        /// The count comes back as a 32-bit int, unlike the short values used for most other
        /// numbers here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809386)]
        public virtual extern int EnrolCardCount([In()] short MCID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809387)]
        public virtual extern bool EnrolCard([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string CardID, [In()] [MarshalAs(UnmanagedType.BStr)] [Optional()] string tName, [In()] [Optional()] [DefaultParameterValue(((short)(0)))] short DoorGroupA, [In()] [Optional()] [DefaultParameterValue(((short)(0)))] short DoorGroupB, [In()] [Optional()] [DefaultParameterValue(((short)(0)))] short InfoGroup);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809388)]
        public virtual extern bool EnrolCardDel([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string CardID);
        
        /// <summary>
        /// tName is an [In][Out] ref BSTR: the caller's string goes in, and the variable is
        /// replaced with whatever string the COM call leaves there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809389)]
        public virtual extern bool EnrolCardRead([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string CardID, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] [Optional()] ref string tName);
        
        /// <summary>
        /// InceptData and InceptCmd both take iCount as an [Optional] int, which becomes 0 when
        /// omitted from C#. Both hand back LastNote by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809390)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InceptData([In()] short MCID, [In()] [Optional()] int iCount, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string LastNote);
        
        /// <summary>
        /// bSynchro defaults to true when the caller leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809394)]
        public virtual extern bool InceptCmd([In()] short MCID, [In()] [Optional()] int iCount, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string LastNote, [In()] [Optional()] [DefaultParameterValue(true)] bool bSynchro);
        
        /// <summary>
        /// The defaults here are C# default values rather than DefaultParameterValue attributes, so
        /// a bare call sends Inc_Note and 1. The result is a VARIANT unwrapped into whatever
        /// managed type matches, such as a string, a boxed number or an array, so callers must test
        /// its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809395)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object InceptAnnal([In()] InceptType IncMode = InceptType.Inc_Note, [In()] int Amount = 1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809396)]
        public virtual extern bool InLineKQ([In()] short MCID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809397)]
        public virtual extern bool QuLineKQ([In()] short MCID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809398)]
        public virtual extern bool ClearData([In()] short MCID);
        
        /// <summary>
        /// StartHour and EndHour are 32-bit floats, so fractional values pass through, while the
        /// other numbers in this call are shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809399)]
        public virtual extern bool InfoWrite([In()] short MCID, [In()] short DNumber, [In()] float StartHour, [In()] float EndHour, [In()] short State, [In()] [MarshalAs(UnmanagedType.BStr)] string DWeek, [In()] [MarshalAs(UnmanagedType.BStr)] string StrInfo);
        
        /// <summary>
        /// InfoRead both returns a BSTR and writes a second one back through StrInfo, so one call
        /// can yield two strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InfoRead([In()] short MCID, [In()] short DNumber, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string StrInfo);
        
        /// <summary>
        /// The defaults fSortA and 0 apply only when the caller leaves those arguments out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809401)]
        public virtual extern bool InitMachine([In()] short MCID, [In()] InitializeSort InitSort = InitializeSort.fSortA, [In()] short EMode = 0);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809402)]
        public virtual extern bool S_RESET([In()] short MCID);
        
        /// <summary>
        /// InputByte returns void, so anything it produces reaches the caller only through the
        /// bytes array reference, which the COM call may replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809406)]
        public virtual extern void InputByte([In()] [Out()] ref System.Array bytes);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809407)]
        public virtual extern bool SendUserCode([In()] [MarshalAs(UnmanagedType.BStr)] string CodeStr);
        
        /// <summary>
        /// nAddr is a 32-bit int while nCount is a short. bvAddr has no DefaultParameterValue, so
        /// it becomes false when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809408)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEEPROM([In()] short MCID, [In()] int nAddr, [In()] short nCount, [In(), Optional()] bool bvAddr);
    }
}
