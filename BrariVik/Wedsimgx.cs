namespace BrariVik
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("B670A63E-008F-4C58-9567-B70CBF6F4CE3"), CoClass(typeof(WedsimgxClass))]
    public interface Wedsimgx : IWedsimgx, IWedsimgxEvents_Event
    {
    }

    /// <summary>
    /// Event interface of WedsimgxClass. Nothing subscribes through it, so it declares no events.
    /// </summary>
    [ComEventInterface(typeof(IWedsimgxEvents), typeof(IWedsimgxEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IWedsimgxEvents_Event
    {
    }
}
