/*
 * Forwards InputEvent from a COM source to .NET handlers through a connection point that is found
 * lazily. Each handler is held by its own sink helper together with the cookie Advise returned for
 * it. Remove matches handlers by delegate equality and releases the connection point once the last
 * helper is gone. The instance serves as the lock for every add and remove.
 */
using System.Runtime.InteropServices.ComTypes;
namespace garlezo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;

    internal sealed partial class __SPKQJ_EventProvider : __SPKQJ_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid g = new
                Guid(new byte[] { 36, 6, 185, 43, 78, 43, 38, 77, 159, 250, 243, 138, 74, 54, 169, 180 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_InputEvent(__SPKQJ_InputEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SPKQJ_SinkHelper helper = new __SPKQJ_SinkHelper();
                int pdwCookie = 0;
                // A new helper and cookie are made on every call, even for a handler that is
                // already registered.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_InputEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_InputEvent(__SPKQJ_InputEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A remove before any add, or after the last remove, finds the list null and
                // returns without doing anything.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SPKQJ_SinkHelper helper = (__SPKQJ_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_InputEventDelegate != null) && helper.m_InputEventDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With one helper left, count is 1 here. The connection point is then
                            // released and both fields are set back to null, so a later add
                            // performs a fresh lookup.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public __SPKQJ_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            // Invokes Finalize through reflection, then suppresses the finalizer so it runs only
            // once.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
