/*
 * Declares a COM interface that managed code uses to drive an external COM component, with no
 * managed implementation of its own. With ComImport and a Guid, the runtime routes every member to
 * the COM object that implements this interface, marshaling arguments and results as the
 * attributes describe. Most methods take a short MCID first and report success as a bool or return
 * data as a string. Several read-or-write methods pair a ref value with a bRead flag. Data and
 * control pass straight from the caller to the COM object and back.
 */
namespace garlezo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid makes the runtime query the COM object for this interface
    /// identifier, and no interface type is given, so the interface is treated as dual. The vtable
    /// order must therefore match the declaration order: reordering, adding or removing members
    /// here shifts every later slot.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("52157819-569D-4090-A0F6-E3D16F310675")]
    [ComImport()]
    public interface SPKQJ2___v0
    {
        
        /// <summary>
        /// Each DispId must equal the identifier the component publishes, since late-bound calls
        /// dispatch by this number. InternalCall means the accessor bodies come from the runtime's
        /// COM bridge, and FNonBrowsable only hides the accessors from type-library browsers.
        /// </summary>
        [DispId(1073938439)]
        bool CancelWork { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)] set; }
        
        [DispId(1745027081)]
        short CardLength { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Only a getter is declared, so callers can read this flag through this interface but
        /// cannot set it.
        /// </summary>
        [DispId(1745027080)]
        bool PassOK { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(1745027079)]
        LanguageType Language { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(1745027078)]
        ConnectType ConnectMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// BStr marshaling passes the managed string to COM as a BSTR in each direction, so a null
        /// string crosses as a null BSTR.
        /// </summary>
        [DispId(1745027077)]
        string ConnectPwd { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(1745027076)]
        string RemoteHostIP { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(1745027075)]
        bool PortOpen { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)] set; }
        
        [DispId(1745027074)]
        short CommPort { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(1745027073)]
        string CommSettings { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(1745027072)]
        bool OnlineKQ { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)] set; }
        
        /// <summary>
        /// The short MCID argument is passed through unchanged; its valid range is defined by the
        /// component, not here.
        /// </summary>
        [DispId(1610809359)]
        bool MockKQ([In()] short MCID);
        
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TestKQJ([In()] short MCID);
        
        /// <summary>
        /// Because AdminCode is marked Optional, a C# caller may leave it out entirely.
        /// </summary>
        [DispId(1610809361)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MCU_SN([In()] short MCID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string AdminCode);
        
        /// <summary>
        /// Parameter is In/Out by ref, so after the call the caller's variable holds whatever value
        /// the component wrote back.
        /// </summary>
        [DispId(1610809362)]
        bool IOReSet([In()] short MCID, [In()] short IOType, [In()] [Out()] ref short Parameter);
        
        [DispId(1610809363)]
        bool IoSet([In()] short MCID, [In()] short IOType, [In()] short Parameter);
        
        /// <summary>
        /// This method and the four after it share one shape: bRead defaults to true when omitted,
        /// and NewVal is an optional ref value the component may overwrite. To send a value, a
        /// caller passes it in NewVal with bRead set to false.
        /// </summary>
        [DispId(1610809365)]
        bool TimeAdjust([In()] short MCID, [Optional()] [In()] [Out()] ref short NewVal, [In()] bool bRead = true);
        
        [DispId(1610809366)]
        bool EnrolModeSel([In()] short MCID, [Optional()] [In()] [Out()] ref short NewVal, [In()] bool bRead = true);
        
        [DispId(1610809367)]
        bool BackLight([In()] short MCID, [Optional()] [In()] [Out()] ref bool NewVal, [In()] bool bRead = true);
        
        [DispId(1610809368)]
        bool VolumeAdjust([In()] short MCID, [Optional()] [In()] [Out()] ref short NewVal, [In()] bool bRead = true);
        
        [DispId(1610809369)]
        bool OutMode_TTS([In()] short MCID, [Optional()] [In()] [Out()] ref short NewVal, [In()] bool bRead = true);
        
        /// <summary>
        /// Row selects a target position as a short, and the optional Sound flag may be left out by
        /// C# callers.
        /// </summary>
        [DispId(1610809370)]
        bool TextSend([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string sTxt, [In()] short Row, [Optional()] [In()] bool Sound);
        
        [DispId(1610809371)]
        bool MusicTest([In()] short MCID, [In()] [Out()] ref short MusicID);
        
        /// <summary>
        /// This method and the three Door group methods after it take UserData as input only and
        /// return a string. Any data read back arrives in the return value, not in UserData.
        /// </summary>
        [DispId(1610809372)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorTimeGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] bool bRead = true);
        
        [DispId(1610809373)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorZoneGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] bool bRead = true);
        
        [DispId(1610809374)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorHolidayGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] bool bRead = true);
        
        [DispId(1610809375)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorGGroup([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string UserData, [In()] bool bRead = true);
        
        [DispId(1610809376)]
        bool OpenDoor([In()] short MCID, [In()] short OpenTime);
        
        [DispId(1610809377)]
        bool WriteOpenDoor([In()] short MCID, [In()] short OpenTime);
        
        [DispId(1610809378)]
        short ReadOpenDoor([In()] short MCID);
        
        /// <summary>
        /// MusicID defaults to 0 when omitted, and DWeek is passed as a BSTR rather than a numeric
        /// mask.
        /// </summary>
        [DispId(1610809379)]
        bool WriteDiabolo([In()] short MCID, [In()] short DNumber, [In()] short DHour, [In()] short DMinute, [In()] short LTime, [In()] [MarshalAs(UnmanagedType.BStr)] string DWeek, [In()] short MusicID = 0);
        
        [DispId(1610809380)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDiabolo([In()] short MCID, [In()] short DNumber);
        
        /// <summary>
        /// By default, a DateTime parameter is marshaled to COM as an OLE Automation DATE value.
        /// </summary>
        [DispId(1610809381)]
        bool TimeUp([In()] short MCID, [In()] System.DateTime KQJTime);
        
        /// <summary>
        /// UnmanagedType.Struct sends NewID as a VARIANT, so the object must be a type the
        /// marshaler can convert to a VARIANT.
        /// </summary>
        [DispId(1610809382)]
        bool IDUp([In()] short MCID, [In()] [MarshalAs(UnmanagedType.Struct)] object NewID);
        
        [DispId(1610809383)]
        bool BaudUp([In()] short MCID, [In()] short KQJBaud);
        
        [DispId(1610809384)]
        bool WritePwd([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string PwdV);
        
        [DispId(1610809386)]
        int EnrolCardCount([In()] short MCID);
        
        /// <summary>
        /// tName is optional, and the three group numbers default to 0 when omitted.
        /// </summary>
        [DispId(1610809387)]
        bool EnrolCard([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string CardID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string tName, [In()] short DoorGroupA = 0, [In()] short DoorGroupB = 0, [In()] short InfoGroup = 0);
        
        [DispId(1610809388)]
        bool EnrolCardDel([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string CardID);
        
        [DispId(1610809389)]
        bool EnrolCardRead([In()] short MCID, [In()] [MarshalAs(UnmanagedType.BStr)] string CardID, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string tName);
        
        /// <summary>
        /// LastNote is an optional In/Out BSTR, so a value the component writes into it replaces
        /// the caller's string after the call.
        /// </summary>
        [DispId(1610809390)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InceptData([In()] short MCID, [Optional()] [In()] int iCount, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string LastNote);
        
        [DispId(1610809394)]
        bool InceptCmd([In()] short MCID, [Optional()] [In()] int iCount, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string LastNote, [In()] bool bSynchro = true);
        
        /// <summary>
        /// No MCID is taken here, and the result comes back as a VARIANT unwrapped to object, so
        /// callers must check its runtime type. With both arguments omitted, the call passes
        /// Inc_Note and 1.
        /// </summary>
        [DispId(1610809395)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object InceptAnnal([In()] InceptType IncMode = InceptType.Inc_Note, [In()] int Amount = 1);
        
        [DispId(1610809396)]
        bool InLineKQ([In()] short MCID);
        
        [DispId(1610809397)]
        bool QuLineKQ([In()] short MCID);
        
        [DispId(1610809398)]
        bool ClearData([In()] short MCID);
        
        /// <summary>
        /// StartHour and EndHour are floats, so fractional hours reach the component as
        /// single-precision values.
        /// </summary>
        [DispId(1610809399)]
        bool InfoWrite([In()] short MCID, [In()] short DNumber, [In()] float StartHour, [In()] float EndHour, [In()] short State, [In()] [MarshalAs(UnmanagedType.BStr)] string DWeek, [In()] [MarshalAs(UnmanagedType.BStr)] string StrInfo);
        
        [DispId(1610809400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InfoRead([In()] short MCID, [In()] short DNumber, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string StrInfo);
        
        /// <summary>
        /// With only MCID given, the call passes InitializeSort.fSortA and EMode 0.
        /// </summary>
        [DispId(1610809401)]
        bool InitMachine([In()] short MCID, [In()] InitializeSort InitSort = InitializeSort.fSortA, [In()] short EMode = 0);
        
        [DispId(1610809402)]
        bool S_RESET([In()] short MCID);
        
        /// <summary>
        /// The Array is passed by ref and marshaled as a SAFEARRAY, so the component may replace
        /// the caller's array. The method returns nothing.
        /// </summary>
        [DispId(1610809406)]
        void InputByte([In()] [Out()] ref Array bytes);
        
        [DispId(1610809407)]
        bool SendUserCode([In()] [MarshalAs(UnmanagedType.BStr)] string CodeStr);
        
        /// <summary>
        /// nAddr is a 32-bit address while nCount is a short, so one call cannot request more than
        /// 32767 items.
        /// </summary>
        [DispId(1610809408)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEEPROM([In()] short MCID, [In()] int nAddr, [In()] short nCount, [Optional()] [In()] bool bvAddr);
        
        /// <summary>
        /// This DispId sits after all the methods, and its getter and setter take the next vtable
        /// slots in declaration order.
        /// </summary>
        [DispId(1745027137)]
        bool Help { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
