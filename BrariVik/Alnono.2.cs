namespace BrariVik
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("B670A63E-008F-4C58-9567-B70CBF6F4CE3"), CoClass(typeof(AlnonoClass))]
    public interface Alnono : IAlnono, IAlnonoEvents_Event
    {
    }

    /// <summary>
    /// Event interface of AlnonoClass. Nothing subscribes through it, so it declares no events.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IAlnonoEvents_Event
    {
    }
}
