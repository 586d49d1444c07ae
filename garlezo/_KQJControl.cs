/*
 * Declares a COM interface that the runtime binds to an existing COM object identified by the Guid
 * below, so no member has a managed body and each call is forwarded through interop. Settings are
 * held in properties such as CommPort, CommSettings, PortOpen and Language. Most methods take a
 * short KQJID as their first argument and return a bool or a BSTR string. Strings cross the
 * boundary as BSTR, bool as VARIANT_BOOL and DateTime as an OLE Automation DATE. Several
 * parameters are marked Optional or have C# defaults, so callers may leave them out.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace garlezo
{
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this as a dual interface and
    /// early-bound calls use vtable slots in declaration order. Reordering, inserting or removing
    /// members would send calls to the wrong native method. The type-library flags mark the
    /// interface hidden, dual, non-extensible and dispatchable.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("210EDE3B-C080-476F-827A-5854F59E1800")]
    public interface _KQJControl
    {
        /// <summary>
        /// Each member carries the dispatch ID used when it is called late-bound through IDispatch.
        /// These IDs must match what the COM object expects, so keep them unchanged when editing.
        /// </summary>
        [DispId(1073938540)]
        bool CancelWork { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// CardLength and PassOK have getters only, so assigning to them does not compile, while
        /// the properties after them are read-write.
        /// </summary>
        [DispId(1745027180)]
        short CardLength { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1745027179)]
        bool PassOK { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1745027178)]
        LanguageType Language { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027177)]
        bool PortOpen { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027176)]
        short CommPort { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027175)]
        string CommSettings { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027174)]
        bool OnlineKQ { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1610809458)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool MockKQ([In] short KQJID);

        [DispId(1610809459)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TestKQJ([In] short KQJID);

        /// <summary>
        /// Unlike its neighbours, this method takes MCID instead of KQJID, and AdminCode is
        /// optional, so C# callers may pass MCID alone.
        /// </summary>
        [DispId(1610809460)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MCU_SN([In] short MCID, [MarshalAs(UnmanagedType.BStr), Optional, In] string AdminCode);

        /// <summary>
        /// Parameter is passed by reference in both directions, so after the call the caller's
        /// variable holds whatever value the object wrote back.
        /// </summary>
        [DispId(1610809461)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IOReSet([In] short KQJID, [In] short IOType, [In][Out] ref short Parameter);

        [DispId(1610809462)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IoSet([In] short KQJID, [In] short IOType, [In] short Parameter);

        [DispId(1610809463)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OpenDoor([In] short KQJID, [In] short OpenTime);

        [DispId(1610809464)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteOpenDoor([In] short KQJID, [In] short OpenTime);

        [DispId(1610809465)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short ReadOpenDoor([In] short KQJID);

        [DispId(1610809466)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteDoor(
            [In] short KQJID,
            [In] short DNumber,
            [In] float StartHour,
            [In] float EndHour,
            [In] short State,
            [MarshalAs(UnmanagedType.BStr), In] string DWeek);

        [DispId(1610809467)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDoor([In] short KQJID, [In] short DNumber);

        [DispId(1610809468)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteDiabolo(
            [In] short KQJID,
            [In] short DNumber,
            [In] short DHour,
            [In] short DMinute,
            [In] short LTime,
            [MarshalAs(UnmanagedType.BStr), In] string DWeek);

        [DispId(1610809469)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDiabolo([In] short KQJID, [In] short DNumber);

        [DispId(1610809470)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool TimeUp([In] short KQJID, [In] DateTime KQJTime);

        [DispId(1610809471)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IDUp([In] short KQJID, [In] short NewID);

        [DispId(1610809472)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool BaudUp([In] short KQJID, [In] short KQJBaud);

        /// <summary>
        /// tName is optional, so C# callers may pass only KQJID and CardID.
        /// </summary>
        [DispId(1610809474)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool EnrolCard(
            [In] short KQJID,
            [MarshalAs(UnmanagedType.BStr), In] string CardID,
            [MarshalAs(UnmanagedType.BStr), Optional, In] string tName);

        [DispId(1610809475)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool EnrolCardDel([In] short KQJID, [MarshalAs(UnmanagedType.BStr), In] string CardID);

        /// <summary>
        /// tName is optional but also passed by reference in both directions, so a string supplied
        /// by the caller may be replaced on return.
        /// </summary>
        [DispId(1610809476)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool EnrolCardRead(
            [In] short KQJID,
            [MarshalAs(UnmanagedType.BStr), In] string CardID,
            [In][Out][MarshalAs(UnmanagedType.BStr), Optional] ref string tName);

        /// <summary>
        /// iCount and LastNote are optional, and LastNote is passed by reference, so the caller's
        /// string may be overwritten alongside the returned BSTR.
        /// </summary>
        [DispId(1610809477)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InceptData(
            [In] short KQJID,
            [Optional, In] int iCount,
            [In][Out][MarshalAs(UnmanagedType.BStr), Optional] ref string LastNote);

        /// <summary>
        /// bSynchro defaults to true. C# compiles default values into each call site, so changing
        /// the default here affects only callers rebuilt against this declaration.
        /// </summary>
        [DispId(1610809480)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InceptCmd(
            [In] short KQJID,
            [Optional, In] int iCount,
            [In][Out][MarshalAs(UnmanagedType.BStr), Optional] ref string LastNote,
            [In] bool bSynchro = true);

        /// <summary>
        /// The result is marshalled as a VARIANT and surfaces as object, so callers must check and
        /// cast its run-time type. IncMode defaults to InceptType.Inc_Note and Amount to 1.
        /// </summary>
        [DispId(1610809481)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object InceptAnnal([In] InceptType IncMode = InceptType.Inc_Note, [In] int Amount = 1);

        [DispId(1610809482)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InLineKQ([In] short KQJID);

        [DispId(1610809483)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool QuLineKQ([In] short KQJID);

        [DispId(1610809484)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearData([In] short KQJID);

        /// <summary>
        /// StartBlock defaults to 0 when omitted.
        /// </summary>
        [DispId(1610809485)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool EraseAllData([In] short KQJID, [In] short StartBlock = 0);

        /// <summary>
        /// Takes the same first six parameters as WriteDoor, plus a trailing StrInfo string.
        /// </summary>
        [DispId(1610809486)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InfoWrite(
            [In] short KQJID,
            [In] short DNumber,
            [In] float StartHour,
            [In] float EndHour,
            [In] short State,
            [MarshalAs(UnmanagedType.BStr), In] string DWeek,
            [MarshalAs(UnmanagedType.BStr), In] string StrInfo);

        /// <summary>
        /// Returns a BSTR and also writes StrInfo back through the reference. Unlike the other
        /// by-reference strings, StrInfo is not optional.
        /// </summary>
        [DispId(1610809487)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InfoRead(
            [In] short KQJID,
            [In] short DNumber,
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StrInfo);

        [DispId(1610809488)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InitCard([In] short KQJID);

        /// <summary>
        /// iStart and iCount are optional shorts, so a call may pass KQJID alone.
        /// </summary>
        [DispId(1610809489)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InitializeKQJ([In] short KQJID, [In][Optional] short iStart, [In][Optional] short iCount);

        [DispId(1610809490)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool S_RESET([In] short KQJID);

        /// <summary>
        /// Returns nothing, so callers get no success flag. SendID defaults to 0 and SendCount to
        /// ReturnByte.OneByte.
        /// </summary>
        [DispId(1610809491)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SCK_OK(
            [In] byte SendID = 0,
            [In] ReturnByte SendCount = ReturnByte.OneByte);

        /// <summary>
        /// bytes is a by-reference System.Array marshalled as a SAFEARRAY, so the object may hand
        /// back a different array. count is likewise passed in and written back.
        /// </summary>
        [DispId(1610809494)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InputByte([In][Out] ref Array bytes, [In][Out] ref short count);

        [DispId(1610809495)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SendUserCode([In][MarshalAs(UnmanagedType.BStr)] string CodeStr);

        /// <summary>
        /// nAddr is an int while nCount is a short, and bvAddr is optional.
        /// </summary>
        [DispId(1610809496)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEEPROM([In] short KQJID, [In] int nAddr, [In] short nCount,
            [In][Optional] bool bvAddr);
    }
}
