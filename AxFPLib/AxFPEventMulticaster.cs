#pragma warning disable 1591

namespace AxFPLib 
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM callers reach this
    /// object only through the interfaces it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)] 
    public class AxFPEventMulticaster : FPLib._DFPEvents
    {
        /// <summary>
        /// Target of every forwarded callback; set once in the constructor and never replaced, so a
        /// null argument makes every callback throw NullReferenceException.
        /// </summary>
        private AxFP parent;

        public AxFPEventMulticaster(AxFP parent)
        {
            this.parent = parent;
        }

        public virtual void IdentifySucc()
        {
            // Passing parent as sender lets handlers see the wrapper rather than this sink; the
            // interface method takes no arguments, so the EventArgs carries no data.
            parent.RaiseOnIdentifySucc(parent, new System.EventArgs());
        }

        public virtual void EnrollSucc()
        {
            parent.RaiseOnEnrollSucc(parent, new System.EventArgs());
        }

        public virtual void EnginOpenSucc()
        {
            parent.RaiseOnEnginOpenSucc(parent, new System.EventArgs());
        }

        public virtual void EnginCloseSucc()
        {
            parent.RaiseOnEnginCloseSucc(parent, new System.EventArgs());
        }

        public virtual void LoadFileSucc()
        {
            parent.RaiseOnLoadFileSucc(parent, new System.EventArgs());
        }

        public virtual void LoadFileFail()
        {
            parent.RaiseOnLoadFileFail(parent, new System.EventArgs());
        }

        public virtual void EnginOpenFail()
        {
            parent.RaiseOnEnginOpenFail(parent, new System.EventArgs());
        }

        public virtual void GetImgFail()
        {
            parent.RaiseOnGetImgFail(parent, new System.EventArgs());
        }

        public virtual void PutFinger()
        {
            parent.RaiseOnPutFinger(parent, new System.EventArgs());
        }

        public virtual void CaptureStop()
        {
            parent.RaiseOnCaptureStop(parent, new System.EventArgs());
        }

        public virtual void RemoveFinger()
        {
            parent.RaiseOnRemoveFinger(parent, new System.EventArgs());
        }

        public virtual void DatabaseFull()
        {
            parent.RaiseOnDatabaseFull(parent, new System.EventArgs());
        }

        public virtual void FileExist()
        {
            parent.RaiseOnFileExist(parent, new System.EventArgs());
        }

        public virtual void IdentifyFail()
        {
            parent.RaiseOnIdentifyFail(parent, new System.EventArgs());
        }

        public virtual void FeatureFail()
        {
            parent.RaiseOnFeatureFail(parent, new System.EventArgs());
        }

        public virtual void FingerExist()
        {
            parent.RaiseOnFingerExist(parent, new System.EventArgs());
        }

        public virtual void MergeFail()
        {
            parent.RaiseOnMergeFail(parent, new System.EventArgs());
        }

        public virtual void MergeSucc()
        {
            parent.RaiseOnMergeSucc(parent, new System.EventArgs());
        }

        /// <summary>
        /// Callbacks are forwarded immediately in the order they arrive, with no queuing, filtering
        /// or exception handling here.
        /// </summary>
        public virtual void EnrollFail()
        {
            parent.RaiseOnEnrollFail(parent, new System.EventArgs());
        }
    }
}
#pragma warning restore 1591
