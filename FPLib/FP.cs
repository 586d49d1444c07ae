namespace FPLib {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("0CB87F96-5EFE-4E60-9263-2FDCEB560F88")]
    [CoClass(typeof(FPClass))]
    public interface FP : _DFP, _DFPEvents_Event {
    }
    
    /// <summary>
    /// Event interface of the reader. Nothing subscribes through it, so it declares no events; the
    /// provider keeps its add_/remove_ methods.
    /// </summary>
    [ComEventInterface(typeof(_DFPEvents), typeof(_DFPEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DFPEvents_Event {
    }
}
