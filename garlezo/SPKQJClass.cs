namespace garlezo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and this Guid, constructing the class creates the COM object registered under
    /// that CLSID, so the GUID must not change. ClassInterface None means no class interface is
    /// generated; members are reached through the implemented interfaces. The ComSourceInterfaces
    /// string is a null-separated list of event interfaces ending in a double null. FControl marks
    /// the type as a control in the type library.
    /// </summary>
    [ComImport, ComSourceInterfaces("garlezo.__SPKQJ\0\0"), Guid("59BBFF26-F430-4B67-9754-A3E765463345"), TypeLibType(TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None)]
    public class SPKQJClass : _SPKQJ, SPKQJ, __SPKQJ_Event
    {
        /// <summary>
        /// Each DispId must match the dispatch ID the COM object reports for that member, because
        /// late-bound IDispatch calls look members up by that number. InternalCall with extern
        /// leaves the body to the runtime's COM forwarding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        public virtual extern bool MockKQ([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TestKQJ([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MCU_SN([In] short MCID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string AdminCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        public virtual extern bool IOReSet([In] short MCID, [In] short IOType, [In, Out] ref short Parameter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        public virtual extern bool IoSet([In] short MCID, [In] short IOType, [In] short Parameter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        public virtual extern bool TimeAdjust([In] short MCID, [In, Out, Optional] ref short NewVal, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        public virtual extern bool BackLight([In] short MCID, [In, Out, Optional] ref bool NewVal, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        public virtual extern bool VolumeAdjust([In] short MCID, [In, Out, Optional] ref short NewVal, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        public virtual extern bool OutMode_TTS([In] short MCID, [In, Out, Optional] ref short NewVal, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        public virtual extern bool Sound_TTS([In] short MCID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sTxt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        public virtual extern bool MusicTest([In] short MCID, [In, Out] ref short MusicID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorTimeGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorZoneGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorHolidayGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001b)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DoorGGroup([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string UserData, [In] bool bRead = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001c)]
        public virtual extern bool OpenDoor([In] short MCID, [In] short OpenTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001d)]
        public virtual extern bool WriteOpenDoor([In] short MCID, [In] short OpenTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
        public virtual extern short ReadOpenDoor([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001f)]
        public virtual extern bool WriteDiabolo([In] short MCID, [In] short DNumber, [In] short DHour, [In] short DMinute, [In] short LTime, [In, MarshalAs(UnmanagedType.BStr)] string DWeek, [In] short MusicID = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030020)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadDiabolo([In] short MCID, [In] short DNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030021)]
        public virtual extern bool TimeUp([In] short MCID, [In] DateTime KQJTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030022)]
        public virtual extern bool IDUp([In] short MCID, [In] short NewID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        public virtual extern bool BaudUp([In] short MCID, [In] short KQJBaud);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030025)]
        public virtual extern int EnrolCardCount([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)]
        public virtual extern bool EnrolCard([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string CardID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string tName, [In] short DoorGroupA = 0, [In] short DoorGroupB = 0, [In] short InfoGroup = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030027)]
        public virtual extern bool EnrolCardDel([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string CardID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030028)]
        public virtual extern bool EnrolCardRead([In] short MCID, [In, MarshalAs(UnmanagedType.BStr)] string CardID, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string tName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030029)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InceptData([In] short MCID, [In, Optional] int iCount, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string LastNote);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002d)]
        public virtual extern bool InceptCmd([In] short MCID, [In, Optional] int iCount, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string LastNote, [In] bool bSynchro = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002e)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object InceptAnnal([In] InceptType IncMode = InceptType.Inc_Note, [In] int Amount = 1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002f)]
        public virtual extern bool InLineKQ([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030030)]
        public virtual extern bool QuLineKQ([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030031)]
        public virtual extern bool ClearData([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030032)]
        public virtual extern bool InfoWrite([In] short MCID, [In] short DNumber, [In] float StartHour, [In] float EndHour, [In] short State, [In, MarshalAs(UnmanagedType.BStr)] string DWeek, [In, MarshalAs(UnmanagedType.BStr)] string StrInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030033)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InfoRead([In] short MCID, [In] short DNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StrInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030034)]
        public virtual extern bool InitMachine([In] short MCID, [In] InitializeSort InitSort = InitializeSort.fSortA);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030035)]
        public virtual extern bool S_RESET([In] short MCID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030037)]
        public virtual extern void SCK_OK([In] byte SendID = 0, [In] byte SendVal = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030039)]
        public virtual extern bool InputByte([In, Out] ref Array bytes, [In, Out] ref short count);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003a)]
        public virtual extern bool SendUserCode([In, MarshalAs(UnmanagedType.BStr)] string CodeStr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003b)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEEPROM([In] short MCID, [In] int nAddr, [In] short nCount, [In, Optional] bool bvAddr);
    }
}
