/*
 * Bridges a COM object's connection-point event source to .NET handlers for nineteen events. The
 * constructor only keeps the source as an IConnectionPointContainer. The first attach of any
 * handler calls Init, which looks up the single connection point for the event interface and
 * creates the list of sink helpers. Each add_ method creates one sink helper holding one handler,
 * advises it on that shared connection point and records the returned cookie. Each remove_ method
 * finds the first helper holding an equal handler and unadvises it by cookie; when that was the
 * last helper of any event, it releases the connection point so a later add starts over through
 * Init. All add and remove calls lock on the provider instance.
 */
#pragma warning disable 1591

namespace FPLib {
    internal sealed partial class _DFPEvents_EventProvider : _DFPEvents_Event, System.IDisposable {
        /// <summary>
        /// The event source as given to the constructor; it is kept for the object's lifetime and
        /// queried again by Init each time the connection point has to be found anew.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One sink helper per successful add, across all nineteen events. It is null before the
        /// first add and again after the last helper is removed, and the remove_ methods test that
        /// null to do nothing.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Shared connection point that every helper is advised on. Null doubles as the sign that
        /// Init must run, both at first use and after the last remove releases it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface identified by the GUID below and
        /// starts an empty helper list. Callers run it under the instance lock and only while
        /// m_ConnectionPoint is null. It replaces m_aEventSinkHelpers outright, so running it while
        /// helpers exist would drop their cookies from the list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pLocalPoint = null;
            unchecked {
                // The sixteen bytes form the interface id whose connection point is requested; it
                // must equal the id of the outgoing interface the source exposes.
                System.Guid eventInterfaceId = new System.Guid(new byte[] { 80, 153, 86, 182, 182, 190, 38, 71, 171, 254, 131, 251, 80, 108, 145, 138 });
                // The container returns the connection point for that interface through the out
                // argument, and the field is assigned only after the call completes.
                m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pLocalPoint);
            }
            m_ConnectionPoint = pLocalPoint;
            // A fresh empty list; any helpers from before an earlier release were already
            // unadvised and dropped along with the old list.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Attaches handler by giving it a sink helper of its own rather than combining it into a
        /// shared delegate, so each attached handler has its own advise cookie. Attaching the same
        /// handler twice advises two helpers, and it takes two remove_IdentifySucc calls to detach
        /// both.
        /// </summary>
        public void add_IdentifySucc(_DFPEvents_IdentifySuccEventHandler handler) {
            // Locks on the provider instance so the lazy Init, the advise and the list update
            // happen as one step relative to every other add_ and remove_ method of this class.
            System.Threading.Monitor.Enter(this);
            try {
                // The connection point is null both before the first attach and after the last
                // remove released it; in either case Init looks it up again from the container.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // Only the IdentifySucc delegate field is set on the new helper; remove methods
                // for other events skip helpers whose own field is null.
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source as an event sink and returns the
                // cookie that Unadvise later needs. If it throws, the finally releases the lock
                // and the helper is neither stored nor given the handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper itself because remove looks the helper up by
                // handler, not by cookie.
                helper.m_dwCookie = cookie;
                helper.m_IdentifySuccDelegate = handler;
                // Appended only after a successful advise, so every entry in the list holds a
                // cookie from Advise.
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                // Runs even when Init or Advise throws, so a failed attach never leaves the
                // instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches handler by unadvising the first helper whose IdentifySucc delegate equals it. A
        /// handler that was never attached, or a call made before any attach, changes nothing.
        /// </summary>
        public void remove_IdentifySucc(_DFPEvents_IdentifySuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null when nothing is attached, whether no add has run yet or the
                // last helper was removed; the method then has nothing to do.
                if ((!(m_aEventSinkHelpers == null))) {
                    // Count is taken before any removal. It is the number of helpers across all
                    // events, not only IdentifySucc ones.
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // Helpers created by other add_ methods have a null IdentifySucc field and
                        // are skipped here. Delegate Equals compares target and method, so a
                        // delegate built again from the same method and target matches the stored
                        // one.
                        if (((!(helper.m_IdentifySuccDelegate == null)) 
                                    && helper.m_IdentifySuccDelegate.Equals(handler))) {
                            // Removing inside the loop does not disturb the iteration, because
                            // both branches below break right after and the shifted indices are
                            // never read.
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            // Stops the COM source calling this helper, using the cookie Advise
                            // returned for it.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // helperCount was read before the RemoveAt, so a value above 1 means
                            // at least one helper, of this or any other event, is still advised
                            // and the connection point must stay. Example: with one IdentifySucc
                            // and one EnrollSucc helper attached, helperCount is 2, so removing
                            // the IdentifySucc one keeps the connection; removing the EnrollSucc
                            // one afterwards sees 1 and falls through to the release.
                            if ((helperCount > 1)) {
                                break;
                            }
                            // The last helper is gone, so the wrapper's reference to the
                            // connection point is released and both fields are reset to null; the
                            // next add of any event runs Init again to look up a new connection
                            // point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                // Releases the lock on every path, including when Unadvise or ReleaseComObject
                // throws.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches an EnrollSucc handler with its own advised sink helper. It shares the
        /// connection point and helper list with all other events, so attaching here after an
        /// IdentifySucc handler reuses the existing connection and skips Init.
        /// </summary>
        public void add_EnrollSucc(_DFPEvents_EnrollSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this field marks the helper as an EnrollSucc sink; the list itself holds
                // helpers of all events mixed together.
                helper.m_EnrollSuccDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Walks the mixed list for the first helper whose EnrollSucc delegate equals handler and
        /// unadvises it. Helpers for other events count toward helperCount, so they keep the
        /// connection point alive.
        /// </summary>
        public void remove_EnrollSucc(_DFPEvents_EnrollSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_EnrollSuccDelegate == null)) 
                                    && helper.m_EnrollSuccDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: the list holds three helpers, two of them PutFinger ones;
                            // removing the EnrollSucc one reads 3 here, breaks, and leaves two
                            // advised helpers on the same connection point.
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same attach sequence for EnginOpenSucc: run Init when needed, advise a new helper, store
        /// its cookie and handler, then append it. An exception from Init or Advise leaves the list
        /// unchanged.
        /// </summary>
        public void add_EnginOpenSucc(_DFPEvents_EnginOpenSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EnginOpenSuccDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one helper per call. If the same EnginOpenSucc handler was attached
        /// twice, the earlier-added helper goes first and a second call is needed for the other.
        /// </summary>
        public void remove_EnginOpenSucc(_DFPEvents_EnginOpenSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_EnginOpenSuccDelegate == null)) 
                                    && helper.m_EnginOpenSuccDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            // Cookies are per helper, so other helpers attached with the same
                            // handler stay advised after this call.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches an EnginCloseSucc handler. The instance lock is held for the whole attach,
        /// including the COM calls in Init and Advise, so a slow call delays every other add and
        /// remove on this provider.
        /// </summary>
        public void add_EnginCloseSucc(_DFPEvents_EnginCloseSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EnginCloseSuccDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches an EnginCloseSucc handler. When no helper matches, the loop runs to the end
        /// without touching the list or the connection point.
        /// </summary>
        public void remove_EnginCloseSucc(_DFPEvents_EnginCloseSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_EnginCloseSuccDelegate == null)) 
                                    && helper.m_EnginCloseSuccDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a LoadFileSucc handler. A null handler is still advised and stored, but no
        /// remove_ method can match it later because helpers with a null field are skipped.
        /// </summary>
        public void add_LoadFileSucc(_DFPEvents_LoadFileSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LoadFileSuccDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a LoadFileSucc handler. Once the list is null after a final release, calls here
        /// do nothing until some add_ method runs Init again.
        /// </summary>
        public void remove_LoadFileSucc(_DFPEvents_LoadFileSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_LoadFileSuccDelegate == null)) 
                                    && helper.m_LoadFileSuccDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a LoadFileFail handler through a new sink helper. Each attach raises the helper
        /// count by one, and the connection point stays open until remove calls bring that count
        /// back to zero.
        /// </summary>
        public void add_LoadFileFail(_DFPEvents_LoadFileFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LoadFileFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a LoadFileFail handler. Example: with exactly one helper attached, a
        /// LoadFileFail one, helperCount is 1, the check below fails, and the connection point is
        /// released and both fields are nulled.
        /// </summary>
        public void remove_LoadFileFail(_DFPEvents_LoadFileFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_LoadFileFailDelegate == null)) 
                                    && helper.m_LoadFileFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches an EnginOpenFail handler. Init runs only when m_ConnectionPoint is null, so the
        /// lookup happens once for each span during which at least one helper is attached.
        /// </summary>
        public void add_EnginOpenFail(_DFPEvents_EnginOpenFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EnginOpenFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches an EnginOpenFail handler. Only the EnginOpenFail field of each helper is
        /// compared, so a delegate equal to a handler attached for another event is not removed
        /// here.
        /// </summary>
        public void remove_EnginOpenFail(_DFPEvents_EnginOpenFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_EnginOpenFailDelegate == null)) 
                                    && helper.m_EnginOpenFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a GetImgFail handler. The new helper goes to the end of the list, so among
        /// equal GetImgFail handlers, removal order follows attach order.
        /// </summary>
        public void add_GetImgFail(_DFPEvents_GetImgFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetImgFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a GetImgFail handler. Delegate Equals is used rather than reference equality,
        /// so detaching with a new delegate built from the same method and target still finds the
        /// stored helper.
        /// </summary>
        public void remove_GetImgFail(_DFPEvents_GetImgFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_GetImgFailDelegate == null)) 
                                    && helper.m_GetImgFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a PutFinger handler. Apart from the delegate type and the helper field it
        /// fills, the steps match every other add_ method, so a change to the attach sequence has
        /// to be made in all of them.
        /// </summary>
        public void add_PutFinger(_DFPEvents_PutFingerEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PutFingerDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a PutFinger handler. The remove steps are shared by all remove_ methods and
        /// differ only in the helper field compared, so changes here belong in every one of them.
        /// </summary>
        public void remove_PutFinger(_DFPEvents_PutFingerEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_PutFingerDelegate == null)) 
                                    && helper.m_PutFingerDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a CaptureStop handler. If Advise throws after Init has just run, the connection
        /// point and the empty list stay in place, and the next add reuses them without another
        /// lookup.
        /// </summary>
        public void add_CaptureStop(_DFPEvents_CaptureStopEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CaptureStopDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a CaptureStop handler. The release step passes only the connection point to
        /// Marshal.ReleaseComObject; the container field is kept, which is why Init can still query
        /// it later.
        /// </summary>
        public void remove_CaptureStop(_DFPEvents_CaptureStopEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_CaptureStopDelegate == null)) 
                                    && helper.m_CaptureStopDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a RemoveFinger handler. Every helper is advised on the same connection point,
        /// so the COM source delivers each raised event to all advised helpers, whatever event they
        /// were created for.
        /// </summary>
        public void add_RemoveFinger(_DFPEvents_RemoveFingerEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_RemoveFingerDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a RemoveFinger handler. helperCount counts helpers of every event, so with
        /// three RemoveFinger helpers and no others, the third removal is the one that sees 1 and
        /// releases the connection point.
        /// </summary>
        public void remove_RemoveFinger(_DFPEvents_RemoveFingerEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_RemoveFingerDelegate == null)) 
                                    && helper.m_RemoveFingerDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a DatabaseFull handler. Every remove_ method takes the same lock, so an attach
        /// cannot interleave with a release that nulls the connection point.
        /// </summary>
        public void add_DatabaseFull(_DFPEvents_DatabaseFullEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DatabaseFullDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a DatabaseFull handler. Only the first matching helper is unadvised, and no
        /// others are looked at, since the loop breaks right after.
        /// </summary>
        public void remove_DatabaseFull(_DFPEvents_DatabaseFullEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_DatabaseFullDelegate == null)) 
                                    && helper.m_DatabaseFullDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a FileExist handler. Advise is called while the lock is held, and the helper
        /// appears in the list only after Advise returns with a cookie.
        /// </summary>
        public void add_FileExist(_DFPEvents_FileExistEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FileExistDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a FileExist handler. Because RemoveAt runs before Unadvise, a helper is already
        /// out of the list even if Unadvise then throws.
        /// </summary>
        public void remove_FileExist(_DFPEvents_FileExistEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_FileExistDelegate == null)) 
                                    && helper.m_FileExistDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches an IdentifyFail handler with the same steps as every other add_ method: Init
        /// when needed, then advise and append.
        /// </summary>
        public void add_IdentifyFail(_DFPEvents_IdentifyFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_IdentifyFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches an IdentifyFail handler independently of IdentifySucc handlers, since each pair
        /// compares only its own helper field.
        /// </summary>
        public void remove_IdentifyFail(_DFPEvents_IdentifyFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_IdentifyFailDelegate == null)) 
                                    && helper.m_IdentifyFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a FeatureFail handler. Example: on a fresh provider this call runs Init,
        /// advises the helper and leaves the list with one entry, so helperCount will be 1 at the
        /// next matching remove.
        /// </summary>
        public void add_FeatureFail(_DFPEvents_FeatureFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FeatureFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a FeatureFail handler. Calling it before any add_ method has run finds the list
        /// null and returns without touching the COM source.
        /// </summary>
        public void remove_FeatureFail(_DFPEvents_FeatureFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_FeatureFailDelegate == null)) 
                                    && helper.m_FeatureFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a FingerExist handler, advising one more sink on the shared connection point.
        /// The cookie stays on the helper for as long as the helper is in the list.
        /// </summary>
        public void add_FingerExist(_DFPEvents_FingerExistEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FingerExistDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a FingerExist handler. If the same handler was attached for FingerExist twice,
        /// one helper is still advised after one call here.
        /// </summary>
        public void remove_FingerExist(_DFPEvents_FingerExistEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_FingerExistDelegate == null)) 
                                    && helper.m_FingerExistDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a MergeFail handler. Nothing checks whether the handler is already attached, so
        /// every call advises another sink helper.
        /// </summary>
        public void add_MergeFail(_DFPEvents_MergeFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MergeFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a MergeFail handler. The release branch below is reached only when this helper
        /// was the single one in the list, counting every event.
        /// </summary>
        public void remove_MergeFail(_DFPEvents_MergeFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_MergeFailDelegate == null)) 
                                    && helper.m_MergeFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a MergeSucc handler. The out cookie is copied onto the helper right after
        /// Advise, before the helper is added to the list.
        /// </summary>
        public void add_MergeSucc(_DFPEvents_MergeSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MergeSuccDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches a MergeSucc handler. When it was the last helper, the next attach of any event
        /// gets a connection point looked up afresh through Init rather than the released one.
        /// </summary>
        public void remove_MergeSucc(_DFPEvents_MergeSuccEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_MergeSuccDelegate == null)) 
                                    && helper.m_MergeSuccDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches an EnrollFail handler through the same lazy Init, advise and append sequence as
        /// the other events.
        /// </summary>
        public void add_EnrollFail(_DFPEvents_EnrollFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _DFPEvents_SinkHelper helper = new _DFPEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EnrollFailDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches an EnrollFail handler under the same rule: unadvise the first equal helper, and
        /// release the connection point only if no helper of any event is left.
        /// </summary>
        public void remove_EnrollFail(_DFPEvents_EnrollFailEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((!(m_aEventSinkHelpers == null))) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _DFPEvents_SinkHelper helper = ((_DFPEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        if (((!(helper.m_EnrollFailDelegate == null)) 
                                    && helper.m_EnrollFailDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Keeps the event source cast to IConnectionPointContainer and does nothing else; no COM
        /// call is made until the first add_ method runs Init. An object that does not support that
        /// interface makes the cast throw here rather than at first attach.
        /// </summary>
        public _DFPEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Looks up the non-public instance method named Finalize by reflection and invokes it, so
        /// disposal runs the finalization code at once. SuppressFinalize then stops the garbage
        /// collector from running that code a second time.
        /// </summary>
        public void Dispose() {
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
