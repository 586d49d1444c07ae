/*
 * Declares the managed view of a COM control so .NET code can create it, call it and receive its
 * events. Calls on the class go straight to the COM object through the dual interface. The object
 * raises events through the IDispatch event interface, and the delegates give those events their
 * .NET handler signatures. The enums carry the integer values that the control's type library
 * defines.
 */
namespace BrariVik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(false) keeps these handler delegates out of COM; each one matches its event
    /// method in IWedsimgxEvents, parameter for parameter.
    /// </summary>
    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnActivateEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnClickEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnCreateEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnDblClickEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnDeactivateEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnDestroyEventHandler();

    /// <summary>
    /// The key arrives by reference, so a handler can change or clear it and the new value goes
    /// back to the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnKeyPressEventHandler([In, Out] ref short Key);

    /// <summary>
    /// The file name arrives as a BSTR and is converted to a managed string before the handler sees
    /// it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnLoadEventHandler([MarshalAs(UnmanagedType.BStr), In] string filename);

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnPaintEventHandler();

    /// <summary>
    /// FDual means callers may bind through the vtable, so member order here fixes the slots;
    /// reordering members would send calls to the wrong methods.
    /// </summary>
    [ComImport, Guid("B670A63E-008F-4C58-9567-B70CBF6F4CE3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IWedsimgx
    {
        /// <summary>
        /// DispId -512 is the standard COM Font property; get, let and set are its accessors,
        /// sharing one id and differing only in dispatch kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// Unlike let_Font, this passes the font by reference, in the Visual Basic
        /// property-put-by-reference style.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        void set_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        /// <summary>
        /// The int is passed by reference, so the control can write a value back into the caller's
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void Loadjpg([In] ref int point);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void Loadjpg_file([MarshalAs(UnmanagedType.BStr), In] string file);

        /// <summary>
        /// Both arguments are input only; the string crosses as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void Loadjpg_set([In] int set, [In, MarshalAs(UnmanagedType.BStr)] string path);
    }

    /// <summary>
    /// The double-null-terminated name in ComSourceInterfaces binds the class's events to
    /// IWedsimgxEvents, and ClassInterfaceType.None stops the runtime from generating a class
    /// interface.
    /// </summary>
    [ComImport, ComSourceInterfaces("BrariVik.IWedsimgxEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("ED5FF078-564F-4445-B524-4B7D2C1428D2"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class WedsimgxClass : IWedsimgx, Wedsimgx, IWedsimgxEvents_Event
    {
        /// <summary>
        /// Every member is extern InternalCall, so the runtime sends each call to the COM object.
        /// The DispIds must stay the same as in IWedsimgx.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        public virtual extern void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        public virtual extern void set_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void Loadjpg([In] ref int point);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Loadjpg_file([In, MarshalAs(UnmanagedType.BStr)] string file);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Loadjpg_set([In] int set, [In, MarshalAs(UnmanagedType.BStr)] string path);
    }

    /// <summary>
    /// Calls arrive through IDispatch::Invoke by DispId, so declaration order does not matter here,
    /// but every DispId must match the control's.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("1A2ED670-EB79-4AB6-ACE0-CE82DD95BD63")]
    public interface IWedsimgxEvents
    {
        /// <summary>
        /// PreserveSig returns the method's result unchanged, with no HRESULT-to-exception
        /// translation.
        /// </summary>
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnActivate();

        [PreserveSig, DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnClick();

        [DispId(3), PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnCreate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), PreserveSig, DispId(5)]
        void OnDblClick();

        [PreserveSig, DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDestroy();

        [DispId(7), PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDeactivate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), PreserveSig, DispId(11)]
        void OnKeyPress([In, Out] ref short Key);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), PreserveSig, DispId(0x10)]
        void OnPaint();

        /// <summary>
        /// Unlike the other events, OnLoad has no PreserveSig, so the interop layer translates its
        /// HRESULT.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnLoad([MarshalAs(UnmanagedType.BStr), In] string filename);
    }

    /// <summary>
    /// These values cross COM as plain integers, so they must stay equal to the type library's
    /// numbers.
    /// </summary>
    [Guid("A3764281-891B-40A1-B43F-F7274BAC8AA1")]
    public enum TxActiveFormBorderStyle
    {
        afbNone = 0,
        afbSingle = 1,
        afbSunken = 2,
        afbRaised = 3
    }

    [Guid("57EF2146-E702-45A3-AB4B-3F93756BB0DD")]
    public enum TxHelpType
    {
        htKeyword = 0,
        htContext = 1
    }

    [Guid("8818238D-A4AC-4827-B886-96F8159A1C1F")]
    public enum TxMouseButton
    {
        mbLeft = 0,
        mbRight = 1,
        mbMiddle = 2
    }

    [Guid("B167FA1C-70BD-4449-9D78-1C4BDC994E6E")]
    public enum TxPrintScale
    {
        poNone = 0,
        poProportional = 1,
        poPrintToFit = 2
    }
}
