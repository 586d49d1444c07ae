/*
 * Routes three COM events (InputEvent, InputEventRe and ProgressEvent) to .NET delegates through
 * one connection point, found from the container passed to the constructor. Each add_ method looks
 * up the connection point the first time. It then advises a new sink helper, fills in only the
 * delegate field for its own event, and appends the helper to a list that all three events share.
 * Each remove_ method scans that list for a helper whose field for its event equals the handler,
 * unadvises it and drops it. When the shared list empties, the connection point is released. All
 * six methods lock on the instance.
 */
using System.Runtime.InteropServices.ComTypes;
namespace garlezo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;

    internal sealed partial class __SPKQJ2_EventProvider : __SPKQJ2_Event, IDisposable
    {
        /// <summary>
        /// The constructor sets this by casting, so an object that lacks IConnectionPointContainer
        /// makes construction throw InvalidCastException.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the helpers of all three events together, in the order they were added. It is null
        /// before the first add and again after the list empties.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The 16 bytes form the interface ID that FindConnectionPoint looks up. All three
            // events use this one connection point.
            Guid g = new
                Guid(new byte[] { 209, 121, 214, 75, 169, 172, 77, 73, 143, 141, 2, 104, 78, 103, 137, 204 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_InputEvent(__SPKQJ2_InputEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SPKQJ2_SinkHelper helper = new __SPKQJ2_SinkHelper();
                int pdwCookie = 0;
                // The cookie from Advise is the only handle Unadvise accepts later, so it is
                // stored on the helper before the helper joins the list.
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

        public void remove_InputEvent(__SPKQJ2_InputEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // If no handler of any event is registered, the list is null and removal does
                // nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SPKQJ2_SinkHelper helper = (__SPKQJ2_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers added for the other two events leave this delegate null, so the
                        // null check skips them before the equality test.
                        if ((helper.m_InputEventDelegate != null) && helper.m_InputEventDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count covers helpers of every event, not just this one. For example,
                            // with one InputEvent and one ProgressEvent handler, removing the
                            // InputEvent handler sees count 2 and keeps the connection point open
                            // for the ProgressEvent handler.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first matching helper is removed, so a handler added twice
                            // stays advised once.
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

        public void add_InputEventRe(__SPKQJ2_InputEventReEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SPKQJ2_SinkHelper helper = new __SPKQJ2_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // A helper carries a single event's delegate; the other two delegate fields stay
                // null.
                helper.m_InputEventReDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_InputEventRe(__SPKQJ2_InputEventReEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SPKQJ2_SinkHelper helper = (__SPKQJ2_SinkHelper)this.m_aEventSinkHelpers[i];
                        // A handler that matches no helper leaves the list and the connection
                        // point unchanged.
                        if ((helper.m_InputEventReDelegate != null) && helper.m_InputEventReDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing here also clears the list, so the next add of any event
                            // calls Init again and gets the connection point anew.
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

        public void add_ProgressEvent(__SPKQJ2_ProgressEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SPKQJ2_SinkHelper helper = new __SPKQJ2_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Set after Advise succeeds. If Advise throws, the helper is never added, and the
                // lock is still released by the finally block.
                helper.m_ProgressEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_ProgressEvent(__SPKQJ2_ProgressEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SPKQJ2_SinkHelper helper = (__SPKQJ2_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate equality matches a handler built from the same target and
                        // method, so removal does not need the same delegate instance that was
                        // added.
                        if ((helper.m_ProgressEventDelegate != null) && helper.m_ProgressEventDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

        public __SPKQJ2_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            // Calls Finalize through reflection as a non-public instance method, then calls
            // GC.SuppressFinalize so the runtime does not finalize this object again.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
