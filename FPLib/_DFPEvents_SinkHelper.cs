/*
 * Receives events from a COM object through the _DFPEvents interface and passes each one to a .NET
 * delegate. The class is marked ClassInterfaceType.None, so COM sees it only through the
 * interfaces it implements. Each interface method has a matching public delegate field, and the
 * method calls that delegate when it is set. When the field is null, the event is dropped without
 * any error. A handler takes effect only for events that arrive after its field is assigned, and
 * nothing here requires the fields to be set in any order.
 */
using System.Runtime.InteropServices;
namespace FPLib
{
    // Event interface: _DFPEvents

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DFPEvents_SinkHelper : _DFPEvents    // Sink helper class for event interface _DFPEvents
    {
        /// <summary>
        /// Each delegate field holds the one handler for its event. A null field means the event is
        /// ignored. The fields are public, so assigning one replaces the earlier handler unless the
        /// caller combines delegates itself.
        /// </summary>
        public _DFPEvents_IdentifySuccEventHandler m_IdentifySuccDelegate;

        public _DFPEvents_EnrollSuccEventHandler m_EnrollSuccDelegate;

        public _DFPEvents_EnginOpenSuccEventHandler m_EnginOpenSuccDelegate;

        public _DFPEvents_EnginCloseSuccEventHandler m_EnginCloseSuccDelegate;

        public _DFPEvents_LoadFileSuccEventHandler m_LoadFileSuccDelegate;

        public _DFPEvents_LoadFileFailEventHandler m_LoadFileFailDelegate;

        public _DFPEvents_EnginOpenFailEventHandler m_EnginOpenFailDelegate;

        public _DFPEvents_GetImgFailEventHandler m_GetImgFailDelegate;

        public _DFPEvents_PutFingerEventHandler m_PutFingerDelegate;

        public _DFPEvents_CaptureStopEventHandler m_CaptureStopDelegate;

        public _DFPEvents_RemoveFingerEventHandler m_RemoveFingerDelegate;

        public _DFPEvents_DatabaseFullEventHandler m_DatabaseFullDelegate;

        public _DFPEvents_FileExistEventHandler m_FileExistDelegate;

        public _DFPEvents_IdentifyFailEventHandler m_IdentifyFailDelegate;

        public _DFPEvents_FeatureFailEventHandler m_FeatureFailDelegate;

        public _DFPEvents_FingerExistEventHandler m_FingerExistDelegate;

        public _DFPEvents_MergeFailEventHandler m_MergeFailDelegate;

        public _DFPEvents_MergeSuccEventHandler m_MergeSuccDelegate;

        public _DFPEvents_EnrollFailEventHandler m_EnrollFailDelegate;

        /// <summary>
        /// This integer is public so code outside the class can store and read it. The constructor
        /// sets it to zero, and none of the event methods here touch it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// COM calls this through _DFPEvents. It checks for a handler first, because calling a null
        /// delegate would throw. Every event method below follows the same check-then-invoke
        /// pattern.
        /// </summary>
        public void IdentifySucc()
        {
            if (m_IdentifySuccDelegate != null)
            {
                m_IdentifySuccDelegate();
                return;
            }
        }

        /// <summary>
        /// No arguments come with the event, so the handler learns only that an enrollment
        /// succeeded and gets no other detail from this call.
        /// </summary>
        public void EnrollSucc()
        {
            if (m_EnrollSuccDelegate != null)
            {
                m_EnrollSuccDelegate();
                return;
            }
        }

        public void EnginOpenSucc()
        {
            if (m_EnginOpenSuccDelegate != null)
            {
                m_EnginOpenSuccDelegate();
                return;
            }
        }

        public void EnginCloseSucc()
        {
            if (m_EnginCloseSuccDelegate != null)
            {
                m_EnginCloseSuccDelegate();
                return;
            }
        }

        public void LoadFileSucc()
        {
            if (m_LoadFileSuccDelegate != null)
            {
                m_LoadFileSuccDelegate();
                return;
            }
        }

        /// <summary>
        /// Success and failure arrive as separate events. A caller that wants the outcome of a file
        /// load must set both LoadFileSucc and LoadFileFail, or one outcome goes unseen.
        /// </summary>
        public void LoadFileFail()
        {
            if (m_LoadFileFailDelegate != null)
            {
                m_LoadFileFailDelegate();
                return;
            }
        }

        public void EnginOpenFail()
        {
            if (m_EnginOpenFailDelegate != null)
            {
                m_EnginOpenFailDelegate();
                return;
            }
        }

        public void GetImgFail()
        {
            if (m_GetImgFailDelegate != null)
            {
                m_GetImgFailDelegate();
                return;
            }
        }

        /// <summary>
        /// PutFinger and RemoveFinger each have their own field. A handler on one does not receive
        /// the other.
        /// </summary>
        public void PutFinger()
        {
            if (m_PutFingerDelegate != null)
            {
                m_PutFingerDelegate();
                return;
            }
        }

        public void CaptureStop()
        {
            if (m_CaptureStopDelegate != null)
            {
                m_CaptureStopDelegate();
                return;
            }
        }

        public void RemoveFinger()
        {
            if (m_RemoveFingerDelegate != null)
            {
                m_RemoveFingerDelegate();
                return;
            }
        }

        /// <summary>
        /// A handler here is the only way this class surfaces a full database. Without one, the
        /// event leaves no trace.
        /// </summary>
        public void DatabaseFull()
        {
            if (m_DatabaseFullDelegate != null)
            {
                m_DatabaseFullDelegate();
                return;
            }
        }

        public void FileExist()
        {
            if (m_FileExistDelegate != null)
            {
                m_FileExistDelegate();
                return;
            }
        }

        public void IdentifyFail()
        {
            if (m_IdentifyFailDelegate != null)
            {
                m_IdentifyFailDelegate();
                return;
            }
        }

        public void FeatureFail()
        {
            if (m_FeatureFailDelegate != null)
            {
                m_FeatureFailDelegate();
                return;
            }
        }

        public void FingerExist()
        {
            if (m_FingerExistDelegate != null)
            {
                m_FingerExistDelegate();
                return;
            }
        }

        /// <summary>
        /// MergeFail and MergeSucc are independent fields. Clearing one leaves the other handler
        /// still active.
        /// </summary>
        public void MergeFail()
        {
            if (m_MergeFailDelegate != null)
            {
                m_MergeFailDelegate();
                return;
            }
        }

        public void MergeSucc()
        {
            if (m_MergeSuccDelegate != null)
            {
                m_MergeSuccDelegate();
                return;
            }
        }

        /// <summary>
        /// Any exception thrown by the handler is not caught here, so it propagates out of this
        /// method.
        /// </summary>
        public void EnrollFail()
        {
            if (m_EnrollFailDelegate != null)
            {
                m_EnrollFailDelegate();
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. The
        /// explicit assignments give the same values a new object already has, so a fresh sink
        /// ignores every event until its fields are set.
        /// </summary>
        internal _DFPEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_IdentifySuccDelegate = null;
            m_EnrollSuccDelegate = null;
            m_EnginOpenSuccDelegate = null;
            m_EnginCloseSuccDelegate = null;
            m_LoadFileSuccDelegate = null;
            m_LoadFileFailDelegate = null;
            m_EnginOpenFailDelegate = null;
            m_GetImgFailDelegate = null;
            m_PutFingerDelegate = null;
            m_CaptureStopDelegate = null;
            m_RemoveFingerDelegate = null;
            m_DatabaseFullDelegate = null;
            m_FileExistDelegate = null;
            m_IdentifyFailDelegate = null;
            m_FeatureFailDelegate = null;
            m_FingerExistDelegate = null;
            m_MergeFailDelegate = null;
            m_MergeSuccDelegate = null;
            m_EnrollFailDelegate = null;
        }
    }
}
