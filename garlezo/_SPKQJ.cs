/*
 * Declares a COM dual interface that lets .NET code call members of an external COM object, bound
 * by the interface GUID and by each member's DispId. Nearly every member takes a short MCID as its
 * first argument. Several members pair an optional by-ref NewVal with a bRead flag that defaults
 * to true. Others return results as strings or by-ref strings marshalled as BSTR. The interface
 * only declares signatures, so all behaviour lives in the COM object behind it.
 */
namespace garlezo {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport plus this GUID make the runtime treat the interface as the existing COM interface
    /// with that id, so the GUID must stay unchanged. Because the interface is dual, early-bound
    /// calls go through the vtable in declaration order, so reordering, inserting or removing
    /// members shifts every slot after the change.
    /// </summary>
    [ComImport()]
    [Guid("31F70186-E864-47D3-B4BE-D764C4E6B611")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _SPKQJ {
        
        /// <summary>
        /// DispIds identify each member for late-bound IDispatch calls. The values skip some
        /// numbers, so each id must be kept as written rather than renumbered.
        /// </summary>
        [DispId(0x6003000C)]
        bool MockKQ(short MCID);
        
        [DispId(0x6003000D)]
        string TestKQJ(short MCID);
        
        [DispId(0x6003000E)]
        string MCU_SN(short MCID, [Optional] [MarshalAs(UnmanagedType.BStr)] string AdminCode);
        
        /// <summary>
        /// Parameter is passed by reference, so the COM side can write a value back into the
        /// caller's variable.
        /// </summary>
        [DispId(0x6003000F)]
        bool IOReSet(short MCID, short IOType, ref short Parameter);
        
        [DispId(0x60030010)]
        bool IoSet(short MCID, short IOType, short Parameter);
        
        /// <summary>
        /// With the default bRead of true and NewVal passed by ref, one signature serves both
        /// reading and writing; the same pattern repeats in the next three members.
        /// </summary>
        [DispId(0x60030012)]
        bool TimeAdjust(short MCID, [Optional] ref short NewVal, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x60030013)]
        bool BackLight(short MCID, [Optional] ref bool NewVal, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x60030014)]
        bool VolumeAdjust(short MCID, [Optional] ref short NewVal, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x60030015)]
        bool OutMode_TTS(short MCID, [Optional] ref short NewVal, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        /// <summary>
        /// sTxt is marshalled as a BSTR by reference, so the callee may replace the caller's
        /// string.
        /// </summary>
        [DispId(0x60030016)]
        bool Sound_TTS(short MCID, [MarshalAs(UnmanagedType.BStr)] ref string sTxt);
        
        [DispId(0x60030017)]
        bool MusicTest(short MCID, ref short MusicID);
        
        /// <summary>
        /// UserData is a plain string alongside the same bRead flag. The result comes back as a
        /// string instead of through a ref argument.
        /// </summary>
        [DispId(0x60030018)]
        string DoorTimeGroup(short MCID, string UserData, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x60030019)]
        string DoorZoneGroup(short MCID, string UserData, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x6003001A)]
        string DoorHolidayGroup(short MCID, string UserData, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x6003001B)]
        string DoorGGroup(short MCID, string UserData, [Optional()] [DefaultParameterValue(true)] bool bRead);
        
        [DispId(0x6003001C)]
        bool OpenDoor(short MCID, short OpenTime);
        
        [DispId(0x6003001D)]
        bool WriteOpenDoor(short MCID, short OpenTime);
        
        [DispId(0x6003001E)]
        short ReadOpenDoor(short MCID);
        
        /// <summary>
        /// MusicID defaults to zero when omitted, while DWeek is a required string.
        /// </summary>
        [DispId(0x6003001F)]
        bool WriteDiabolo(short MCID, short DNumber, short DHour, short DMinute, short LTime, string DWeek, [Optional()] [DefaultParameterValue(((short)(0)))] short MusicID);
        
        [DispId(0x60030020)]
        string ReadDiabolo(short MCID, short DNumber);
        
        [DispId(0x60030021)]
        bool TimeUp(short MCID, System.DateTime KQJTime);
        
        [DispId(0x60030022)]
        bool IDUp(short MCID, short NewID);
        
        [DispId(0x60030023)]
        bool BaudUp(short MCID, short KQJBaud);
        
        [DispId(0x60030025)]
        int EnrolCardCount(short MCID);
        
        /// <summary>
        /// Only MCID and CardID are required. The three group values default to zero and tName may
        /// be left out.
        /// </summary>
        [DispId(0x60030026)]
        bool EnrolCard(short MCID, [MarshalAs(UnmanagedType.BStr)] string CardID, [Optional] [MarshalAs(UnmanagedType.BStr)] string tName, [Optional()] [DefaultParameterValue(((short)(0)))] short DoorGroupA, [Optional()] [DefaultParameterValue(((short)(0)))] short DoorGroupB, [Optional()] [DefaultParameterValue(((short)(0)))] short InfoGroup);
        
        [DispId(0x60030027)]
        bool EnrolCardDel(short MCID, [MarshalAs(UnmanagedType.BStr)] string CardID);
        
        [DispId(0x60030028)]
        bool EnrolCardRead(short MCID, [MarshalAs(UnmanagedType.BStr)] string CardID, [Optional] [MarshalAs(UnmanagedType.BStr)] ref string tName);
        
        /// <summary>
        /// iCount and LastNote are optional. LastNote is by-ref, so callers that pass it can
        /// receive a value back.
        /// </summary>
        [DispId(0x60030029)]
        string InceptData(short MCID, [Optional] int iCount, [Optional] [MarshalAs(UnmanagedType.BStr)] ref string LastNote);
        
        [DispId(0x6003002D)]
        bool InceptCmd(short MCID, [Optional] int iCount, [Optional] [MarshalAs(UnmanagedType.BStr)] ref string LastNote, [Optional()] [DefaultParameterValue(true)] bool bSynchro);
        
        /// <summary>
        /// Unlike most members, this takes no MCID and returns an untyped object. It defaults to
        /// InceptType.Inc_Note with an Amount of 1.
        /// </summary>
        [DispId(0x6003002E)]
        object InceptAnnal(InceptType IncMode = InceptType.Inc_Note, int Amount = 1);
        
        [DispId(0x6003002F)]
        bool InLineKQ(short MCID);
        
        [DispId(0x60030030)]
        bool QuLineKQ(short MCID);
        
        [DispId(0x60030031)]
        bool ClearData(short MCID);
        
        [DispId(0x60030032)]
        bool InfoWrite(short MCID, short DNumber, float StartHour, float EndHour, short State, string DWeek, string StrInfo);
        
        [DispId(0x60030033)]
        string InfoRead(short MCID, short DNumber, [MarshalAs(UnmanagedType.BStr)] ref string StrInfo);
        
        /// <summary>
        /// InitSort defaults to InitializeSort.fSortA when omitted.
        /// </summary>
        [DispId(0x60030034)]
        bool InitMachine(short MCID, InitializeSort InitSort = InitializeSort.fSortA);
        
        [DispId(0x60030035)]
        bool S_RESET(short MCID);
        
        /// <summary>
        /// Both bytes default to zero and the member returns nothing.
        /// </summary>
        [DispId(0x60030037)]
        void SCK_OK([Optional()] [DefaultParameterValue(((byte)(0)))] byte SendID, [Optional()] [DefaultParameterValue(((byte)(0)))] byte SendVal);
        
        /// <summary>
        /// bytes and count are both by-ref, so the callee can replace the array and update the
        /// count.
        /// </summary>
        [DispId(0x60030039)]
        bool InputByte(ref Array bytes, ref short count);
        
        [DispId(0x6003003A)]
        bool SendUserCode([MarshalAs(UnmanagedType.BStr)] string CodeStr);
        
        /// <summary>
        /// bvAddr is optional with no declared default value, unlike the bRead flags above.
        /// </summary>
        [DispId(0x6003003B)]
        string GetEEPROM(short MCID, int nAddr, short nCount, [Optional] bool bvAddr);
    }
}
