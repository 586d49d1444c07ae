/*
 * Event sink classes that receive COM callbacks and pass each one on to a delegate field, followed
 * by interop enums. Each sink implements its event interface, and callers assign the delegate
 * fields and the cookie after construction. A callback whose delegate is null returns without
 * effect, so any by-ref arguments keep the values the source sent. The enums carry fixed GUIDs and
 * explicit values, so each name maps to a set number across the interop boundary.
 */
#pragma warning disable 1591

namespace garlezo {
    
    
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// keeps the type out of type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class __SPKQJ_SinkHelper : __SPKQJ {
        
        public __SPKQJ_InputEventEventHandler m_InputEventDelegate;
        
        /// <summary>
        /// The cookie starts at 0 and is only stored here; nothing in this class reads it.
        /// </summary>
        public int m_dwCookie;
        
        public void InputEvent(ref string StrNote, ref short Respond) {
            // A callback that arrives with no handler attached is dropped. Because StrNote and Respond are
            // passed by ref, whatever the handler writes back goes to the event source.
            if ((m_InputEventDelegate != null)) {
                m_InputEventDelegate(ref StrNote, ref Respond);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink; it starts
        /// with a zero cookie and no handler.
        /// </summary>
        internal __SPKQJ_SinkHelper() {
            m_dwCookie = 0;
            m_InputEventDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __KQJControl_SinkHelper : __KQJControl {
        
        public __KQJControl_InputEventEventHandler m_InputEventDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the call the same way as __SPKQJ_SinkHelper.InputEvent, with both arguments by
        /// ref.
        /// </summary>
        public void InputEvent(ref string StrNote, ref short Respond) {
            if ((m_InputEventDelegate != null)) {
                m_InputEventDelegate(ref StrNote, ref Respond);
            }
        }
        
        internal __KQJControl_SinkHelper() {
            m_dwCookie = 0;
            m_InputEventDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class __SPKQJ2_SinkHelper : __SPKQJ2 {
        
        public __SPKQJ2_InputEventEventHandler m_InputEventDelegate;
        
        public __SPKQJ2_InputEventReEventHandler m_InputEventReDelegate;
        
        public __SPKQJ2_ProgressEventEventHandler m_ProgressEventDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// Here StrNote is passed by value, so only Respond can be handed back to the caller.
        /// </summary>
        public void InputEvent(string StrNote, ref short Respond) {
            if ((m_InputEventDelegate != null)) {
                m_InputEventDelegate(StrNote, ref Respond);
            }
        }
        
        /// <summary>
        /// The handler can return values through Respond and sTxt.
        /// </summary>
        public void InputEventRe(string StrNote, ref short Respond, ref string sTxt) {
            if ((m_InputEventReDelegate != null)) {
                m_InputEventReDelegate(StrNote, ref Respond, ref sTxt);
            }
        }
        
        /// <summary>
        /// StrNote, nCount and AllCount are all passed by value, so the handler cannot send
        /// anything back through this call.
        /// </summary>
        public void ProgressEvent(string StrNote, int nCount, int AllCount) {
            if ((m_ProgressEventDelegate != null)) {
                m_ProgressEventDelegate(StrNote, nCount, AllCount);
            }
        }
        
        /// <summary>
        /// All three delegates start null, so every callback is ignored until a caller assigns
        /// handlers.
        /// </summary>
        internal __SPKQJ2_SinkHelper() {
            m_dwCookie = 0;
            m_InputEventDelegate = null;
            m_InputEventReDelegate = null;
            m_ProgressEventDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("930A5C9F-4A7C-40BA-B290-D842F56B4F60")]
    public enum ConnectType {
        
        cn_comm = 0,
        
        cn_tcip = 1,
        
        cn_ipserver = 2,
        
        cn_iptransfer = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3D50E5A1-D12F-4FC2-951F-1972FF923A27")]
    public enum InceptType {
        
        Inc_Note = 0,
        
        Inc_Count = 1,
        
        Inc_Cap = 2,
        
        Inc_NewCap = 3,
        
        Inc_Busy = 4,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("EA5798F0-8D33-41D2-A7B8-FDF0914030EB")]
    public enum InitializeSort {
        
        fSortL = 0,
        
        fSortH = 1,
        
        fSortA = 2,
        
        /// <summary>
        /// InitAll has the same value, 1, as fSortH, so the two cannot be told apart once stored,
        /// and converting 1 back to a name may yield either.
        /// </summary>
        InitAll = 1,
    }
}
#pragma warning restore 1591
