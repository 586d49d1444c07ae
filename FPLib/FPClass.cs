/*
 * Declares the managed view of a registered COM control so .NET code can create it and call it.
 * FPClass carries the control's class GUID, so constructing it with new asks COM to create that
 * object; its members have no managed bodies, and calls reach the object through the IDispatch
 * interface _DFP by dispatch ID. The control reports back through the dispatch source interface
 * _DFPEvents, whose nineteen parameterless methods a sink implements, and the delegate types below
 * give each of those methods a matching parameterless handler shape. ClassInterfaceType.None means
 * no class interface is generated, and FPClass restates every _DFP member under the same dispatch
 * ID.
 */
namespace FPLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    ///FPClass 的 COM 类包装程序
    ///</summary>
    [ComImport()]
    [Guid("EA15D20E-E46F-4141-B3EC-50289DEA8150")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("FPLib._DFPEvents\0\0")]
    public class FPClass : _DFP, FP, _DFPEvents_Event {
        
        /// <summary>
        /// Dispatch ID 1, matching _DFP.mainPath. The string crosses as a COM BSTR in both
        /// directions, and the extern InternalCall accessors make the runtime forward get and set
        /// to the COM object instead of running managed code.
        /// </summary>
        [DispId(1)]
        public extern virtual string mainPath { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 2. Reads and writes go to the COM object, so the value returned is whatever
        /// the control currently holds, including anything it changed itself.
        /// </summary>
        [DispId(2)]
        public extern virtual string ID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 3. Marshalled as a BSTR like the other string properties, so a null or empty
        /// managed string is passed through as the control receives it.
        /// </summary>
        [DispId(3)]
        public extern virtual string FID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 4. The setter is marked In, so the string is only sent to the control and is
        /// not copied back after the call.
        /// </summary>
        [DispId(4)]
        public extern virtual string EnginPath { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 5. If this ID is changed, it must change in _DFP too, or calls through the
        /// interface and through the class would reach different dispatch entries.
        /// </summary>
        [DispId(5)]
        public extern virtual string FileName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 6. PreserveSig keeps the declared void signature unchanged, and nothing
        /// comes back from the call itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual void LoadMainData();
        
        /// <summary>
        /// Dispatch ID 7. It takes no arguments, so any input it uses has to be set on the object's
        /// properties before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public extern virtual void Identifying();
        
        /// <summary>
        /// Dispatch ID 8. Like every method here, it runs inside the COM object, and the wrapper
        /// adds no checks or state of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public extern virtual void Stop();
        
        /// <summary>
        /// Dispatch ID 9. It returns void, so the caller learns nothing from the return value and
        /// has to rely on what the control exposes elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public extern virtual void Enrolling();
        
        /// <summary>
        /// Dispatch ID 10. The bool result is marshalled from the control's answer, and the wrapper
        /// does not interpret it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public extern virtual bool CloseEngining();
        
        /// <summary>
        /// Dispatch ID 11. It returns the control's bool as-is, so any check of success belongs to
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public extern virtual bool OpenEngining();
        
        /// <summary>
        /// Dispatch ID 12. It takes no parameters, so whatever it acts on must already be set on
        /// the object before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public extern virtual void AddDataing();
        
        /// <summary>
        /// Dispatch ID 13. The bool comes straight from the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public extern virtual bool LoadFileing();
        
        /// <summary>
        /// -552 is the standard dispatch ID reserved for an ActiveX control's AboutBox method, so
        /// containers that look for that ID reach this member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public extern virtual void AboutBox();
    }
    
    /// <summary>
    ///FPLib._DFPEvents 的 COM 源接口
    ///</summary>
    [ComImport()]
    [Guid("B6569950-BEB6-4726-ABFE-83FB506C918A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DFPEvents {
        
        /// <summary>
        ///索引 1 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void IdentifySucc();
        
        /// <summary>
        ///索引 2 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void EnrollSucc();
        
        /// <summary>
        ///索引 3 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void EnginOpenSucc();
        
        /// <summary>
        ///索引 4 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void EnginCloseSucc();
        
        /// <summary>
        ///索引 5 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void LoadFileSucc();
        
        /// <summary>
        ///索引 6 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void LoadFileFail();
        
        /// <summary>
        ///索引 7 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void EnginOpenFail();
        
        /// <summary>
        ///索引 8 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void GetImgFail();
        
        /// <summary>
        ///索引 9 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void PutFinger();
        
        /// <summary>
        ///索引 10 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void CaptureStop();
        
        /// <summary>
        ///索引 11 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void RemoveFinger();
        
        /// <summary>
        ///索引 12 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void DatabaseFull();
        
        /// <summary>
        ///索引 13 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void FileExist();
        
        /// <summary>
        ///索引 14 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void IdentifyFail();
        
        /// <summary>
        ///索引 15 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void FeatureFail();
        
        /// <summary>
        ///索引 16 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        void FingerExist();
        
        /// <summary>
        ///索引 17 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        void MergeFail();
        
        /// <summary>
        ///索引 18 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        void MergeSucc();
        
        /// <summary>
        ///索引 19 的调度规范。
        ///</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        void EnrollFail();
    }
    
    /// <summary>
    ///FPLib._DFP 的 COM 调度接口
    ///</summary>
    [ComImport()]
    [Guid("0CB87F96-5EFE-4E60-9263-2FDCEB560F88")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFP {
        /// <summary>
        /// Dispatch ID 1. FPClass.mainPath uses the same ID, so a call through the class or through
        /// this interface reaches the same IDispatch entry.
        /// </summary>
        [DispId(1)]
        string mainPath { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 2, shared with FPClass.ID. Both accessors marshal the value as a BSTR.
        /// </summary>
        [DispId(2)]
        string ID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 3, shared with FPClass.FID. Renaming the member here without renaming it on
        /// FPClass would break the interface implementation at compile time.
        /// </summary>
        [DispId(3)]
        string FID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 4, shared with FPClass.EnginPath. The property is read and written on the
        /// live COM object.
        /// </summary>
        [DispId(4)]
        string EnginPath { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 5, shared with FPClass.FileName. The setter takes its argument as In only.
        /// </summary>
        [DispId(5)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Dispatch ID 6. The interface is InterfaceIsIDispatch, so the call goes through
        /// IDispatch::Invoke with this ID rather than through a vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void LoadMainData();
        
        /// <summary>
        /// Dispatch ID 7, which must match FPClass.Identifying.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Identifying();
        
        /// <summary>
        /// Dispatch ID 8, which must match FPClass.Stop. It takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Stop();
        
        /// <summary>
        /// Dispatch ID 9, which must match FPClass.Enrolling.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void Enrolling();
        
        /// <summary>
        /// Dispatch ID 10. The bool return is converted from the dispatch result by the interop
        /// marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool CloseEngining();
        
        /// <summary>
        /// Dispatch ID 11. Its return type must stay bool on both this interface and FPClass for
        /// the signatures to match.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        bool OpenEngining();
        
        /// <summary>
        /// Dispatch ID 12, which must match FPClass.AddDataing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void AddDataing();
        
        /// <summary>
        /// Dispatch ID 13. It returns the control's bool unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool LoadFileing();
        
        /// <summary>
        /// Reserved standard dispatch ID -552 for AboutBox, the same as on FPClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_IdentifySuccEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_EnrollSuccEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_EnginOpenSuccEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_EnginCloseSuccEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_LoadFileSuccEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_LoadFileFailEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_EnginOpenFailEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_GetImgFailEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_PutFingerEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_CaptureStopEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_RemoveFingerEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_DatabaseFullEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_FileExistEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_IdentifyFailEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_FeatureFailEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_FingerExistEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_MergeFailEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_MergeSuccEventHandler();
    
    /// <summary>
    /// _DFPEvents
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFPEvents_EnrollFailEventHandler();
}
