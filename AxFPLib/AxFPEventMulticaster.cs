#pragma warning disable 1591

namespace AxFPLib 
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// With no class interface generated, COM reaches this object only through the FPLib._DFPEvents
    /// interface it implements, which is how the reader delivers its events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)] 
    public class AxFPEventMulticaster : FPLib._DFPEvents
    {
        /// <summary>
        /// Every event is raised on this control and passed as the sender, so handlers see the
        /// control rather than this sink.
        /// </summary>
        private AxFP parent;

        /// <summary>
        /// There is no null check here. A null parent fails only when the first event arrives, with
        /// a NullReferenceException.
        /// </summary>
        public AxFPEventMulticaster(AxFP parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Method names must match the _DFPEvents members exactly, including spellings such as
        /// EnginOpenSucc, or the interface is no longer implemented. Virtual lets a subclass
        /// intercept an event before it reaches the control.
        /// </summary>
        public virtual void IdentifySucc()
        {
            // The event carries no data, so an empty EventArgs is passed.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnIdentifySucc(parent, e);
        }

        public virtual void EnrollSucc()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnEnrollSucc(parent, e);
        }

        public virtual void EnginOpenSucc()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnEnginOpenSucc(parent, e);
        }

        public virtual void EnginCloseSucc()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnEnginCloseSucc(parent, e);
        }

        public virtual void LoadFileSucc()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnLoadFileSucc(parent, e);
        }

        public virtual void LoadFileFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnLoadFileFail(parent, e);
        }

        public virtual void EnginOpenFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnEnginOpenFail(parent, e);
        }

        public virtual void GetImgFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnGetImgFail(parent, e);
        }

        public virtual void PutFinger()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnPutFinger(parent, e);
        }

        public virtual void CaptureStop()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnCaptureStop(parent, e);
        }

        public virtual void RemoveFinger()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnRemoveFinger(parent, e);
        }

        public virtual void DatabaseFull()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDatabaseFull(parent, e);
        }

        public virtual void FileExist()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFileExist(parent, e);
        }

        public virtual void IdentifyFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnIdentifyFail(parent, e);
        }

        public virtual void FeatureFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFeatureFail(parent, e);
        }

        public virtual void FingerExist()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFingerExist(parent, e);
        }

        public virtual void MergeFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMergeFail(parent, e);
        }

        public virtual void MergeSucc()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMergeSucc(parent, e);
        }

        public virtual void EnrollFail()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnEnrollFail(parent, e);
        }
    }
}
#pragma warning restore 1591
