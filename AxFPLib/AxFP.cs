/*
 * Wraps an ActiveX control for Windows Forms by deriving from AxHost, so a form can host it, read
 * and write its string properties, call its methods and subscribe to its events as ordinary .NET
 * members. AxHost calls AttachInterfaces to fetch the control's dispatch interface into the ocx
 * field, then CreateSink to hook an AxFPEventMulticaster up to the control's event connection
 * point, and DetachSink to drop that link again. Every property and method forwards to ocx and
 * first checks that it is set. Incoming events arrive through the internal RaiseOn methods, which
 * pass them to whatever handlers are subscribed to the matching public event.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;


namespace AxFPLib
{
    /// <summary>
    /// IdentifySucc is the event the Windows Forms designer wires up when the control is
    /// double-clicked; the ClsidAttribute GUID is the same one passed to the base constructor, so
    /// designer and runtime create the same COM class.
    /// </summary>
    [System.ComponentModel.DefaultEvent("IdentifySucc")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{ea15d20e-e46f-4141-b3ec-50289dea8150}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxFP : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, which AxHost does only once the underlying
        /// ActiveX control exists; every member below tests it before forwarding.
        /// </summary>
        private FPLib._DFP ocx;
        /// <summary>
        /// Sink object given to the COM connection point in CreateSink; it is built with a
        /// reference to this control so the incoming calls can reach it.
        /// </summary>
        private AxFPEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the live connection-point link; DetachSink calls Disconnect on it, and while it is
        /// connected the sink keeps receiving calls.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// AxHost takes the CLSID as a string without braces and uses it to instantiate the COM
        /// class when the control is created.
        /// </summary>
        public AxFP() : base("ea15d20e-e46f-4141-b3ec-50289dea8150")
        {
            // Routes the designer's About action to AboutBox below, which throws unless the
            // control is already instantiated.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into
        /// InitializeComponent, so it has to be set in code after the control exists; DispId 1 is
        /// the dispatch ID the property carries on the COM side.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual string mainPath
        {
            get
            {
                // Accessing the property before the control is created, for example before the
                // form's handle exists, fails here with an exception naming mainPath and whether
                // it was a get or a set.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("mainPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.mainPath;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("mainPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The string goes to the COM property unchanged; no validation or trimming happens
                // on the .NET side.
                this.ocx.mainPath = value;
            }
        }

        /// <summary>
        /// Same guarded pass-through as mainPath, with DispId 2.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual string ID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ID;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ID = value;
            }
        }

        /// <summary>
        /// Same guarded pass-through as mainPath, with DispId 3.
        /// </summary>
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FID;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FID = value;
            }
        }

        /// <summary>
        /// Same guarded pass-through, DispId 4; the name EnginPath is spelled as the COM interface
        /// spells it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual string EnginPath
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnginPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnginPath;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnginPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnginPath = value;
            }
        }

        /// <summary>
        /// Same guarded pass-through, DispId 5.
        /// </summary>
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FileName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FileName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FileName = value;
            }
        }


        /// <summary>
        /// The nineteen events are plain EventHandler events; each is raised by its matching
        /// internal RaiseOn method and carries no data beyond the EventArgs the caller supplies.
        /// </summary>
        public event System.EventHandler IdentifySucc;
        public event System.EventHandler EnrollSucc;
        public event System.EventHandler EnginOpenSucc;
        public event System.EventHandler EnginCloseSucc;
        public event System.EventHandler LoadFileSucc;
        public event System.EventHandler LoadFileFail;
        public event System.EventHandler EnginOpenFail;
        public event System.EventHandler GetImgFail;
        public event System.EventHandler PutFinger;
        public event System.EventHandler CaptureStop;
        public event System.EventHandler RemoveFinger;
        public event System.EventHandler DatabaseFull;
        public event System.EventHandler FileExist;
        public event System.EventHandler IdentifyFail;
        public event System.EventHandler FeatureFail;
        public event System.EventHandler FingerExist;
        public event System.EventHandler MergeFail;
        public event System.EventHandler MergeSucc;
        public event System.EventHandler EnrollFail;
        /// <summary>
        /// The methods from here down follow one shape: throw InvalidActiveXStateException tagged
        /// MethodInvoke when ocx is null, otherwise forward the call and return whatever the
        /// control returns.
        /// </summary>
        public virtual void LoadMainData()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadMainData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadMainData();
        }

        public virtual void Identifying()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Identifying", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Identifying();
        }

        public virtual void Stop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }

        public virtual void Enrolling()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enrolling", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enrolling();
        }

        /// <summary>
        /// The bool comes straight from the COM method; this wrapper adds no meaning to true or
        /// false.
        /// </summary>
        public virtual bool CloseEngining()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseEngining", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CloseEngining();
        }

        /// <summary>
        /// Like CloseEngining, returns the control's bool unchanged and raises nothing itself.
        /// </summary>
        public virtual bool OpenEngining()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEngining", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.OpenEngining();
        }

        public virtual void AddDataing()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddDataing", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddDataing();
        }

        /// <summary>
        /// Returns the control's bool; any related events reach this class only through the sink
        /// and the RaiseOn methods.
        /// </summary>
        public virtual bool LoadFileing()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadFileing", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadFileing();
        }

        /// <summary>
        /// Also registered as the about-box delegate in the constructor, so the same null guard
        /// applies when the designer invokes it.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx is expected to be set; if it is null or
        /// the connection fails, the exception is discarded and no events arrive.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxFPEventMulticaster(this);
                // Connects the multicaster to the control's connection point for the
                // FPLib._DFPEvents interface; the returned cookie is what lets DetachSink undo the
                // link.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(FPLib._DFPEvents));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is being torn down.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is still null, and the resulting exception is
                // absorbed by the catch below just like a failed disconnect.
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the ActiveX instance exists; it is the only place ocx is
        /// assigned.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object does not implement FPLib._DFP, the cast throws, the catch discards
                // it, and ocx stays null, so every later member throws
                // InvalidActiveXStateException.
                this.ocx = ((FPLib._DFP)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// With no handler subscribed the event field is null and the call does nothing; the sender
        /// is passed through exactly as given, not replaced by this control.
        /// </summary>
        internal void RaiseOnIdentifySucc(object sender, System.EventArgs e)
        {
            if ((this.IdentifySucc != null))
            {
                this.IdentifySucc(sender, e);
            }
        }

        internal void RaiseOnEnrollSucc(object sender, System.EventArgs e)
        {
            if ((this.EnrollSucc != null))
            {
                this.EnrollSucc(sender, e);
            }
        }

        internal void RaiseOnEnginOpenSucc(object sender, System.EventArgs e)
        {
            if ((this.EnginOpenSucc != null))
            {
                this.EnginOpenSucc(sender, e);
            }
        }

        internal void RaiseOnEnginCloseSucc(object sender, System.EventArgs e)
        {
            if ((this.EnginCloseSucc != null))
            {
                this.EnginCloseSucc(sender, e);
            }
        }

        internal void RaiseOnLoadFileSucc(object sender, System.EventArgs e)
        {
            if ((this.LoadFileSucc != null))
            {
                this.LoadFileSucc(sender, e);
            }
        }

        /// <summary>
        /// Fail events go through the same null check, so an unhandled failure event produces no
        /// exception on the .NET side.
        /// </summary>
        internal void RaiseOnLoadFileFail(object sender, System.EventArgs e)
        {
            if ((this.LoadFileFail != null))
            {
                this.LoadFileFail(sender, e);
            }
        }

        internal void RaiseOnEnginOpenFail(object sender, System.EventArgs e)
        {
            if ((this.EnginOpenFail != null))
            {
                this.EnginOpenFail(sender, e);
            }
        }

        internal void RaiseOnGetImgFail(object sender, System.EventArgs e)
        {
            if ((this.GetImgFail != null))
            {
                this.GetImgFail(sender, e);
            }
        }

        internal void RaiseOnPutFinger(object sender, System.EventArgs e)
        {
            if ((this.PutFinger != null))
            {
                this.PutFinger(sender, e);
            }
        }

        internal void RaiseOnCaptureStop(object sender, System.EventArgs e)
        {
            if ((this.CaptureStop != null))
            {
                this.CaptureStop(sender, e);
            }
        }

        internal void RaiseOnRemoveFinger(object sender, System.EventArgs e)
        {
            if ((this.RemoveFinger != null))
            {
                this.RemoveFinger(sender, e);
            }
        }

        /// <summary>
        /// Same pattern: forwards sender and EventArgs to DatabaseFull subscribers, or does nothing
        /// if there are none.
        /// </summary>
        internal void RaiseOnDatabaseFull(object sender, System.EventArgs e)
        {
            if ((this.DatabaseFull != null))
            {
                this.DatabaseFull(sender, e);
            }
        }

        internal void RaiseOnFileExist(object sender, System.EventArgs e)
        {
            if ((this.FileExist != null))
            {
                this.FileExist(sender, e);
            }
        }

        internal void RaiseOnIdentifyFail(object sender, System.EventArgs e)
        {
            if ((this.IdentifyFail != null))
            {
                this.IdentifyFail(sender, e);
            }
        }

        internal void RaiseOnFeatureFail(object sender, System.EventArgs e)
        {
            if ((this.FeatureFail != null))
            {
                this.FeatureFail(sender, e);
            }
        }

        internal void RaiseOnFingerExist(object sender, System.EventArgs e)
        {
            if ((this.FingerExist != null))
            {
                this.FingerExist(sender, e);
            }
        }

        internal void RaiseOnMergeFail(object sender, System.EventArgs e)
        {
            if ((this.MergeFail != null))
            {
                this.MergeFail(sender, e);
            }
        }

        internal void RaiseOnMergeSucc(object sender, System.EventArgs e)
        {
            if ((this.MergeSucc != null))
            {
                this.MergeSucc(sender, e);
            }
        }

        /// <summary>
        /// Last of the raise methods; like the others it is internal, so only code in this assembly
        /// can fire EnrollFail.
        /// </summary>
        internal void RaiseOnEnrollFail(object sender, System.EventArgs e)
        {
            if ((this.EnrollFail != null))
            {
                this.EnrollFail(sender, e);
            }
        }
    }

}
