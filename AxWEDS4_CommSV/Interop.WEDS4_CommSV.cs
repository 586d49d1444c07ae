namespace WEDS4_CommSV
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of the W4commsv control with the members the program calls. The control's type
    /// library is not in the tree, so it is reached through IDispatch and bound by member name
    /// (no DispIds).
    /// </summary>
    [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _W4commsv
    {
        int LineMd { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        int NetPort { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        int OverTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        string InfoZd { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string RunEvent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LineZd([In, MarshalAs(UnmanagedType.BStr)] string ip, [In, MarshalAs(UnmanagedType.BStr)] string cmd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseZd();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OptStr([In, MarshalAs(UnmanagedType.BStr)] string line);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UploadFile([In, MarshalAs(UnmanagedType.BStr)] string localFile, [In, MarshalAs(UnmanagedType.BStr)] string remoteFile);
    }

    /// <summary>
    /// Event interface of the W4commsv control, with the methods its multicaster implements. Its
    /// interface id is not in the tree: this one is a placeholder for that of the installed control.
    /// </summary>
    [ComImport, Guid("672e91ce-d536-40eb-b7f0-be0b64217f2a"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface __W4commsv
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InfoZd([In, MarshalAs(UnmanagedType.BStr)] string zdadd);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnEvent();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LineZdEvent();
    }
}
