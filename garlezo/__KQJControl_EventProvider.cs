/*
 * Attaches .NET handlers for InputEvent to a COM object's outgoing events using the standard
 * connection-point protocol. The first add looks up the connection point. Each add registers a new
 * sink helper with Advise and keeps the returned cookie beside the handler. Removing a handler
 * unadvises its helper, and removing the last one releases the connection point, so the next add
 * starts again from the lookup. Add and remove both lock on the instance, so they run one at a
 * time.
 */
using System.Runtime.InteropServices.ComTypes;
namespace garlezo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;

    internal sealed partial class __KQJControl_EventProvider : __KQJControl_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Builds the ID of the outgoing interface from these 16 bytes. The connection point
            // and the helper list are set up together, so both exist before the first Advise.
            Guid g = new
                Guid(new byte[] { 91, 225, 172, 204, 84, 204, 85, 68, 159, 58, 101, 53, 3, 237, 97, 250 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_InputEvent(__KQJControl_InputEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __KQJControl_SinkHelper helper = new __KQJControl_SinkHelper();
                int pdwCookie = 0;
                // Every add gets its own Advise and cookie, so adding the same handler twice
                // registers two sinks and needs two removes.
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

        public void remove_InputEvent(__KQJControl_InputEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __KQJControl_SinkHelper helper = (__KQJControl_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_InputEventDelegate != null) && helper.m_InputEventDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the list is
                            // now empty. For example, with two handlers added, the first remove
                            // sees 2 and keeps the connection point, and the second sees 1 and
                            // releases it.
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

        public __KQJControl_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            // Invokes the type's non-public Finalize through reflection, then suppresses
            // finalization so the runtime does not call it a second time.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
