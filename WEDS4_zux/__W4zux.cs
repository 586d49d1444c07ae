namespace WEDS4_zux
{
    /// <summary>
    /// Event interface of the W4zux control. Its sink and multicaster implement no method, so it
    /// declares none.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8DDFF1F6-446B-4EAB-8F09-C850E99B61AF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface __W4zux
    {
    }

    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(__W4zux), typeof(__W4zux_EventProvider))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface __W4zux_Event
    {
    }
}
