/*
 * Declares the managed view of a COM component so .NET code can call into it through the runtime's
 * COM interop and receive its callbacks. _SPKQJ2 is the outgoing call surface: strings cross as
 * BSTR, and most of its methods take a short MCID first and return a bool. The three
 * double-underscore interfaces describe IDispatch callback sets the component can raise. The
 * delegates at the end copy those callback signatures so handlers can be written against them.
 * None of these types has a managed body; the runtime binds each member to the native object.
 */
namespace garlezo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The Guid must equal the IID the COM object accepts in QueryInterface, or a cast to this
    /// interface throws InvalidCastException. With no InterfaceType attribute the interface is
    /// treated as dual, so calls go through the vtable in declaration order: moving, adding or
    /// removing a member shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("0F6BE0F9-560B-4B32-A4E7-C15FC786C227"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _SPKQJ2
    {
        /// <summary>
        /// Each accessor takes its own vtable slot in the order written, so CommPort's getter and
        /// setter come before OnlineKQ's.
        /// </summary>
        [DispId(0x68030002)]
        short CommPort { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x68030000)]
        bool OnlineKQ { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from the native side is thrown as an exception,
        /// and the bool is the method's own result value.
        /// </summary>
        [DispId(0x6003000f), MethodImpl(MethodImplOptions.InternalCall)]
        bool MockKQ([In] short MCID);
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TestKQJ([In] short MCID);
        /// <summary>
        /// AdminCode is marked optional, so COM-aware callers may leave it out.
        /// </summary>
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MCU_SN([In] short MCID, [Optional, In, MarshalAs(UnmanagedType.BStr)] string AdminCode);
        [DispId(0x60030012), MethodImpl(MethodImplOptions.InternalCall)]
        bool IOReSet([In] short MCID, [In] short IOType, [In, Out] ref short Parameter);
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall)]
        bool IoSet([In] short MCID, [In] short IOType, [In] short Parameter);
        [DispId(0x60030015), MethodImpl(MethodImplOptions.InternalCall)]
        bool TimeAdjust([In] short MCID, [In, Optional, Out] ref short NewVal, [In] bool bRead = true);
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnrolModeSel([In] short MCID, [In, Optional, Out] ref short NewVal, [In] bool bRead = true);
        [DispId(0x60030017), MethodImpl(MethodImplOptions.InternalCall)]
        bool BackLight([In] short MCID, [In, Optional, Out] ref bool NewVal, [In] bool bRead = true);
        [DispId(0x60030018), MethodImpl(MethodImplOptions.InternalCall)]
        bool VolumeAdjust([In] short MCID, [In, Optional, Out] ref short NewVal, [In] bool bRead = true);
        [DispId(0x60030019), MethodImpl(MethodImplOptions.InternalCall)]
        bool OutMode_TTS([In] short MCID, [In, Optional, Out] ref short NewVal, [In] bool bRead = true);
        /// <summary>
        /// Sound is optional with no default value, so a C# caller that leaves it out passes false.
        /// </summary>
        [DispId(0x6003001a), MethodImpl(MethodImplOptions.InternalCall)]
        bool TextSend([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string sTxt, [In] short Row, [In, Optional] bool Sound);
        [DispId(0x6003001b), MethodImpl(MethodImplOptions.InternalCall)]
        bool MusicTest([In] short MCID, [In, Out] ref short MusicID);
        [DispId(0x6003001c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorTimeGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [DispId(0x6003001d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorZoneGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [DispId(0x6003001e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorHolidayGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [DispId(0x6003001f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DoorGGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [DispId(0x60030020), MethodImpl(MethodImplOptions.InternalCall)]
        bool OpenDoor([In] short MCID, [In] short OpenTime);
        [DispId(0x60030021), MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteOpenDoor([In] short MCID, [In] short OpenTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030022)]
        short ReadOpenDoor([In] short MCID);
        /// <summary>
        /// MusicID defaults to 0 at the call site, and DWeek goes over as a BSTR rather than a
        /// number. ReadDiabolo is keyed by the same MCID and DNumber pair.
        /// </summary>
        [DispId(0x60030023), MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteDiabolo([In] short MCID, [In] short DNumber, [In] short DHour, [In] short DMinute, [In] short LTime, [In, MarshalAs(UnmanagedType.BStr)] string DWeek, [In] short MusicID = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDiabolo([In] short MCID, [In] short DNumber);
        [DispId(0x60030025), MethodImpl(MethodImplOptions.InternalCall)]
        bool TimeUp([In] short MCID, [In] DateTime KQJTime);
        /// <summary>
        /// UnmanagedType.Struct on an object makes NewID a VARIANT whose type follows the boxed
        /// value: a short becomes VT_I2, an int VT_I4 and a string VT_BSTR.
        /// </summary>
        [DispId(0x60030026), MethodImpl(MethodImplOptions.InternalCall)]
        bool IDUp([In] short MCID, [In, MarshalAs(UnmanagedType.Struct)] object NewID);
        [DispId(0x60030027), MethodImpl(MethodImplOptions.InternalCall)]
        bool BaudUp([In] short MCID, [In] short KQJBaud);
        [DispId(0x60030028), MethodImpl(MethodImplOptions.InternalCall)]
        bool WritePwd([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string PwdV);
        [DispId(0x6003002a), MethodImpl(MethodImplOptions.InternalCall)]
        int EnrolCardCount([In] short MCID);
        [DispId(0x6003002b), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnrolCard([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string CardID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string tName, [In] short DoorGroupA = 0, [In] short DoorGroupB = 0, [In] short InfoGroup = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002c)]
        bool EnrolCardDel([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string CardID);
        [DispId(0x6003002d), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnrolCardRead([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string CardID, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string tName);
        /// <summary>
        /// InceptData and InceptCmd both take an optional iCount and an in/out LastNote that the
        /// native side may replace. InceptCmd adds bSynchro, defaulting to true, and returns only a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InceptData([In] short MCID, [In, Optional] int iCount, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string LastNote);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030032)]
        bool InceptCmd([In] short MCID, [In, Optional] int iCount, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string LastNote, [In] bool bSynchro = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030033)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object InceptAnnal([In] InceptType IncMode = InceptType.Inc_Note, [In] int Amount = 1);
        [DispId(0x60030034), MethodImpl(MethodImplOptions.InternalCall)]
        bool InLineKQ([In] short MCID);
        [DispId(0x60030035), MethodImpl(MethodImplOptions.InternalCall)]
        bool QuLineKQ([In] short MCID);
        [DispId(0x60030036), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearData([In] short MCID);
        /// <summary>
        /// StartHour and EndHour are 4-byte floats, so a value such as 8.5 passes unrounded, unlike
        /// the short parameters elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030037)]
        bool InfoWrite([In] short MCID, [In] short DNumber, [In] float StartHour, [In] float EndHour, [In] short State, [In, MarshalAs(UnmanagedType.BStr)] string DWeek, [In, MarshalAs(UnmanagedType.BStr)] string StrInfo);
        [DispId(0x60030038), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InfoRead([In] short MCID, [In] short DNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StrInfo);
        [DispId(0x60030039), MethodImpl(MethodImplOptions.InternalCall)]
        bool InitMachine([In] short MCID, [In] InitializeSort InitSort = InitializeSort.fSortA, [In] short EMode = 0);
        [DispId(0x6003003a), MethodImpl(MethodImplOptions.InternalCall)]
        bool S_RESET([In] short MCID);
        /// <summary>
        /// A System.Array passed by reference is marshaled as a SAFEARRAY in both directions, so
        /// the callee can hand back a different array through bytes even though the method returns
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003e)]
        void InputByte([In, Out] ref Array bytes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003f)]
        bool SendUserCode([In, MarshalAs(UnmanagedType.BStr)] string CodeStr);
        /// <summary>
        /// nAddr is an int but nCount is a short, so no count above 32767 can be passed. Omitting
        /// bvAddr passes false.
        /// </summary>
        [DispId(0x60030040), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEEPROM([In] short MCID, [In] int nAddr, [In] short nCount, [In, Optional] bool bvAddr);
    }

    /// <summary>
    /// This is a dispinterface: calls go through IDispatch::Invoke by DispId, not by vtable slot,
    /// so member order does not matter but DispId 1 must match. PreserveSig keeps the void
    /// signature as written, with no HRESULT translation.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("CCACE15B-CC54-4455-9F3A-653503ED61FA"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __KQJControl
    {
        
        /// <summary>
        /// StrNote and Respond are both passed by reference, so a sink can change either one and
        /// the new values return to the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void InputEvent([In, Out, MarshalAs(UnmanagedType.BStr)] ref string StrNote, [In, Out] ref short Respond);
    }

    /// <summary>
    /// Same member shape as __KQJControl under a different IID, so a sink has to implement
    /// whichever interface Guid the component actually connects to.
    /// </summary>
    [ComImport, Guid("2BB90624-2B4E-4D26-9FFA-F38A4A36A9B4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __SPKQJ
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InputEvent([In, Out, MarshalAs(UnmanagedType.BStr)] ref string StrNote, [In, Out] ref short Respond);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("4BD679D1-ACA9-494D-8F8D-02684E6789CC")]
    public interface __SPKQJ2
    {
        
        /// <summary>
        /// Here StrNote is passed by value, so only Respond flows back to the component.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InputEvent([In, MarshalAs(UnmanagedType.BStr)] string StrNote, [In, Out] ref short Respond);
        
        /// <summary>
        /// The added in/out sTxt lets a handler return text alongside Respond.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InputEventRe([In, MarshalAs(UnmanagedType.BStr)] string StrNote, [In, Out] ref short Respond, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sTxt);
        
        /// <summary>
        /// Every parameter is input only, so nothing the handler does flows back to the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void ProgressEvent([In, MarshalAs(UnmanagedType.BStr)] string StrNote, [In] int nCount, [In] int AllCount);
    }

    /// <summary>
    /// ComVisible(false) keeps the delegates out of what is exported to COM. Because StrNote and
    /// Respond are ref parameters, assignments inside a handler reach whoever invoked the delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void __KQJControl_InputEventEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string StrNote, [In, Out] ref short Respond);

    /// <summary>
    /// Mirrors __SPKQJ2.InputEvent: StrNote by value, Respond by reference.
    /// </summary>
    [ComVisible(false)]
    public delegate void __SPKQJ2_InputEventEventHandler([In, MarshalAs(UnmanagedType.BStr)] string StrNote, [In, Out] ref short Respond);

    /// <summary>
    /// Mirrors __SPKQJ2.InputEventRe, including the in/out sTxt.
    /// </summary>
    [ComVisible(false)]
    public delegate void __SPKQJ2_InputEventReEventHandler([In, MarshalAs(UnmanagedType.BStr)] string StrNote, [In, Out] ref short Respond, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sTxt);

    /// <summary>
    /// Mirrors __SPKQJ2.ProgressEvent; every argument is input only.
    /// </summary>
    [ComVisible(false)]
    public delegate void __SPKQJ2_ProgressEventEventHandler([In, MarshalAs(UnmanagedType.BStr)] string StrNote, [In] int nCount, [In] int AllCount);

    /// <summary>
    /// Same signature as __KQJControl_InputEventEventHandler, kept separate so each interface has
    /// its own handler type.
    /// </summary>
    [ComVisible(false)]
    public delegate void __SPKQJ_InputEventEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string StrNote, [In, Out] ref short Respond);
}
