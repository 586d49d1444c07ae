namespace garlezo
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("31F70186-E864-47D3-B4BE-D764C4E6B611"), CoClass(typeof(SPKQJClass))]
    public interface SPKQJ : _SPKQJ, __SPKQJ_Event
    {
    }

    [ComImport, Guid("0F6BE0F9-560B-4B32-A4E7-C15FC786C227"), CoClass(typeof(SPKQJ2Class))]
    public interface SPKQJ2 : _SPKQJ2, __SPKQJ2_Event
    {
    }

    /// <summary>
    /// Event interfaces of the three controls. Nothing subscribes through them, so they declare no
    /// events; the providers keep their add_/remove_ methods.
    /// </summary>
    [ComEventInterface(typeof(__SPKQJ), typeof(__SPKQJ_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __SPKQJ_Event
    {
    }

    [ComEventInterface(typeof(__SPKQJ2), typeof(__SPKQJ2_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __SPKQJ2_Event
    {
    }

    [ComEventInterface(typeof(__KQJControl), typeof(__KQJControl_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __KQJControl_Event
    {
    }

    /// <summary>
    /// Type of the Language property. No member of it is named anywhere in the code.
    /// </summary>
    public enum LanguageType
    {
    }

    public enum ReturnByte
    {
        OneByte = 1,
    }
}
