/*
 * Connects managed delegates to a COM object's outgoing event interface through the COM
 * connection-point mechanism. The constructor only stores the container. The first add_ call runs
 * Init, which finds the connection point and creates the list of sink helpers. Each add_ call
 * creates a new sink helper, advises it on the connection point, keeps the returned cookie in that
 * helper and stores the handler in the helper's field for its one event. Each remove_ call finds
 * the first helper holding an equal delegate for that event and unadvises it by cookie; when that
 * helper was the last one, it releases the connection point and drops the list so a later add_
 * starts over.
 */
namespace BrariVik
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    ///    Implements the IWedsimgxEvents_Event event interface. Clients can
    ///    use this class to register and unregister event handlers for 
    ///    event interface IWedsimgxEvents_Event.
    /// </summary>
    internal sealed partial class IWedsimgxEvents_EventProvider : IWedsimgxEvents_Event, System.IDisposable
    {
        // Reference to the connection point container object.
        private IConnectionPointContainer m_ConnectionPointContainer;

        // List of active event sink helpers.
        private ArrayList m_aEventSinkHelpers;

        // Connection point for the IWedsimgxEvents_Event event interface.
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        ///    Initializes the event provider.
        /// </summary>
        private void Init()
        {
            // Runs only from an add_ method, under its lock, when m_ConnectionPoint is null: at
            // first use or after the last handler was removed. Both fields it sets are replaced
            // together, so the connection point and the list always start fresh as a pair.
            IConnectionPoint tempConnectionPoint = null;
            // Builds the IID of the event interface from its 16-byte form; this is the interface
            // the container is asked for, and every advised helper is handed to the connection
            // point found for it.
            Guid tempGUID = new Guid ( new byte[]{ 0x70, 0xd6, 0x2e, 0x1a, 0x79, 0xeb, 0xb6, 0x4a, 0xac, 0xe0, 0xce, 0x82, 0xdd, 0x95, 0xbd, 0x63 } );
            // The result goes to a local first, so m_ConnectionPoint is assigned only after
            // FindConnectionPoint returns.
            m_ConnectionPointContainer.FindConnectionPoint ( ref tempGUID , out tempConnectionPoint );
            m_ConnectionPoint = tempConnectionPoint ;
            // A new empty list each time, because the previous list was dropped only after its
            // last helper had been unadvised.
            m_aEventSinkHelpers = new ArrayList();
            return;
        }

        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnActivate ( IWedsimgxEvents_OnActivateEventHandler handler )
        {
            // Locking on the instance serializes every add_ and remove_ call, so the lazy Init and
            // the list update happen as one step per call.
            lock ( this )
            {
                // Null before the first handler and again after the last one was removed; in both
                // cases a fresh connection point and list are set up here.
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                // Each registration gets its own helper and its own connection, even for a
                // delegate already added; adding the same handler twice yields two helpers with
                // two cookies.
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                // Advise registers the helper with the COM object and writes the cookie straight
                // into the helper, which remove_OnActivate later passes to Unadvise.
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                // Only this event's delegate is set; the helper's other delegate fields stay null,
                // which is why the remove_ methods check for null before comparing.
                helper.m_OnActivateDelegate = handler;
                // Keeping the helper in the list holds a reference to it and lets a remove_ call
                // find its cookie.
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnActivate ( IWedsimgxEvents_OnActivateEventHandler handler )
        {
            // Uses the same lock as the add_ methods, so the list cannot change during the scan.
            lock ( this )
            {
                // Null until the first add_ and again after the last helper was removed, so
                // removal is then a no-op.
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                // Count is taken before any removal; it bounds the loop and, below, tells whether
                // this is the only helper left.
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    // Delegate.Equals matches on the same target and method, so a newly created
                    // delegate for the same method and target also matches. Helpers registered for
                    // other events have a null field here and are skipped.
                    if ( (helper.m_OnActivateDelegate != null) && (helper.m_OnActivateDelegate.Equals ( handler ) == true) )
                    {
                        // RemoveAt is followed by break, so the shrunk list is never indexed
                        // again; only the first match is removed, so a handler added twice needs
                        // two remove calls.
                        m_aEventSinkHelpers.RemoveAt ( i );
                        // Unadvise with the cookie from Advise disconnects just this helper; all
                        // other helpers stay connected.
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        // lastElement is the count before RemoveAt, so 1 means the list is now
                        // empty. Example: with one OnActivate and one OnClick helper, removing
                        // OnActivate sees lastElement 2 and keeps the connection; removing OnClick
                        // next sees 1 and releases it.
                        if ( lastElement == 1 )
                        {
                            // Releases the runtime wrapper's reference to the connection point;
                            // nulling both fields then makes the next add_ call run Init again.
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnClick ( IWedsimgxEvents_OnClickEventHandler handler )
        {
            // Same steps as add_OnActivate, storing the handler in the helper's OnClick field
            // instead.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                // Only the OnClick field is set on this helper, so remove_OnClick is the only
                // remove method that can find it.
                helper.m_OnClickDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnClick ( IWedsimgxEvents_OnClickEventHandler handler )
        {
            // Mirrors remove_OnActivate, matching on the OnClick delegate field.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    if ( (helper.m_OnClickDelegate != null) && (helper.m_OnClickDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        // The release below happens when this was the last helper of any event
                        // kind, not just the last OnClick one, because every event shares this
                        // list.
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnCreate ( IWedsimgxEvents_OnCreateEventHandler handler )
        {
            // Shares the connection point and helper list with every other event kind; a single
            // Init serves all of them.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                helper.m_OnCreateDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnCreate ( IWedsimgxEvents_OnCreateEventHandler handler )
        {
            // Scans the shared list, which holds helpers for every event, for one whose OnCreate
            // field equals the handler; if none matches, nothing changes.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    if ( (helper.m_OnCreateDelegate != null) && (helper.m_OnCreateDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnDblClick ( IWedsimgxEvents_OnDblClickEventHandler handler )
        {
            // If Advise throws, the helper is neither given the handler nor added to the list.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                // The delegate is assigned after Advise has returned the cookie, following the
                // same order as the other add_ methods.
                helper.m_OnDblClickDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnDblClick ( IWedsimgxEvents_OnDblClickEventHandler handler )
        {
            // Same removal rules as remove_OnActivate, applied to the OnDblClick field.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    // A null handler never matches, because Equals with null returns false, so
                    // passing null leaves every helper in place.
                    if ( (helper.m_OnDblClickDelegate != null) && (helper.m_OnDblClickDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnDestroy ( IWedsimgxEvents_OnDestroyEventHandler handler )
        {
            // Passing a null handler still advises a helper and adds it, but its OnDestroy field
            // stays null, so no remove_OnDestroy call can later match it.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                helper.m_OnDestroyDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnDestroy ( IWedsimgxEvents_OnDestroyEventHandler handler )
        {
            // Removes at most one helper whose OnDestroy delegate equals the handler.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    if ( (helper.m_OnDestroyDelegate != null) && (helper.m_OnDestroyDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnDeactivate ( IWedsimgxEvents_OnDeactivateEventHandler handler )
        {
            // Same lazy set-up and per-call helper as the other add_ methods, for OnDeactivate.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                helper.m_OnDeactivateDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnDeactivate ( IWedsimgxEvents_OnDeactivateEventHandler handler )
        {
            // Same removal rules, applied to the OnDeactivate field.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    if ( (helper.m_OnDeactivateDelegate != null) && (helper.m_OnDeactivateDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        // With three helpers registered, lastElement is 3 and this branch is
                        // skipped; the connection point is released only by the call that removes
                        // the sole remaining helper.
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnKeyPress ( IWedsimgxEvents_OnKeyPressEventHandler handler )
        {
            // Same steps as the other add_ methods, storing the handler in the OnKeyPress field.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                helper.m_OnKeyPressDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnKeyPress ( IWedsimgxEvents_OnKeyPressEventHandler handler )
        {
            // Same removal rules, applied to the OnKeyPress field.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    // Helpers for other events hold null here and are passed over without a
                    // comparison.
                    if ( (helper.m_OnKeyPressDelegate != null) && (helper.m_OnKeyPressDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnPaint ( IWedsimgxEvents_OnPaintEventHandler handler )
        {
            // Same steps as the other add_ methods, storing the handler in the OnPaint field.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                helper.m_OnPaintDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnPaint ( IWedsimgxEvents_OnPaintEventHandler handler )
        {
            // Same removal rules, applied to the OnPaint field.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    if ( (helper.m_OnPaintDelegate != null) && (helper.m_OnPaintDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        // Checked after Unadvise, so the connection point is still valid for that
                        // call before it is released.
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Implements the AddHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void add_OnLoad ( IWedsimgxEvents_OnLoadEventHandler handler )
        {
            // Same steps as the other add_ methods, storing the handler in the OnLoad field.
            lock ( this )
            {
                if ( this.m_ConnectionPoint == null )
                {
                    Init();
                }
                IWedsimgxEvents_SinkHelper helper = new IWedsimgxEvents_SinkHelper();
                m_ConnectionPoint.Advise ( helper, out helper.m_dwCookie );
                helper.m_OnLoadDelegate = handler;
                m_aEventSinkHelpers.Add ( helper );
            }
            return;
        }

        /// <summary>
        ///    Implements the RemoveHandler method of the IWedsimgxEvents_Event event interface.
        /// </summary>
        public void remove_OnLoad ( IWedsimgxEvents_OnLoadEventHandler handler )
        {
            // Same removal rules, applied to the OnLoad field.
            lock ( this )
            {
                if ( m_aEventSinkHelpers == null )
                {
                    return;
                }
                int lastElement = m_aEventSinkHelpers.Count;
                for ( int i = 0 ; i < lastElement ; i++ )
                {
                    IWedsimgxEvents_SinkHelper helper = (IWedsimgxEvents_SinkHelper)m_aEventSinkHelpers[i] ;
                    if ( (helper.m_OnLoadDelegate != null) && (helper.m_OnLoadDelegate.Equals ( handler ) == true) )
                    {
                        m_aEventSinkHelpers.RemoveAt ( i );
                        m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
                        // When true, the list is empty, so dropping it loses no helper that still
                        // holds a cookie.
                        if ( lastElement == 1 )
                        {
                            Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///    Initializes a new instance of the IWedsimgxEvents_EventProvider class.
        /// </summary>
        public IWedsimgxEvents_EventProvider ( object container )
        {
            // Only stores the container; no COM call is made until the first add_. The cast throws
            // InvalidCastException if the object does not expose IConnectionPointContainer; a null
            // container passes the cast and fails later when Init calls FindConnectionPoint.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
            return;
        }

        /// <summary>
        ///    Implements the IDisposable.Dispose method.
        /// </summary>
        public void Dispose ()
        {
            // Runs the instance's non-public Finalize method through reflection, so disposal goes
            // through the finalization path; GC.SuppressFinalize then stops the garbage collector
            // from running it a second time.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize ( this );
            return;
        }
    }
}
