/*
 * Wraps a COM connection-point container so that one event interface can be reached. The
 * constructor casts the given container. Init looks up the connection point by a fixed GUID and
 * creates the sink-helper list; both stay null until it runs. Dispose runs the finalizer through
 * reflection, then suppresses it.
 */
namespace WEDS4_zux
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class __W4zux_SinkHelper : __W4zux
    {
        
        public int m_dwCookie;

        internal __W4zux_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class __W4zux_EventProvider : __W4zux_Event, System.IDisposable
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These bytes form the identifier of the event interface whose connection point is
            // requested.
            System.Guid g = new System.Guid(new byte[] {
                    246,
                    241,
                    223,
                    141,
                    107,
                    68,
                    171,
                    78,
                    143,
                    9,
                    200,
                    80,
                    233,
                    155,
                    97,
                    175});
            // A failing lookup surfaces as an exception, leaving both fields below unset.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public __W4zux_EventProvider(object container) : 
                base()
        {
            // Throws InvalidCastException when the object lacks IConnectionPointContainer.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        public void Dispose() {
            // Reflection reaches the non-public Finalize so cleanup runs now, and SuppressFinalize
            // stops the collector from running it again.
            typeof(__W4zux_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
