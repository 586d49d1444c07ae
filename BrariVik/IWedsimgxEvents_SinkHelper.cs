namespace BrariVik
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Receives the control's IWedsimgxEvents calls and forwards each one to the matching delegate
    /// field. With ClassInterface None, COM sees only the event interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IWedsimgxEvents_SinkHelper : IWedsimgxEvents
    {
        public IWedsimgxEvents_OnActivateEventHandler m_OnActivateDelegate;
        public IWedsimgxEvents_OnClickEventHandler m_OnClickDelegate;
        public IWedsimgxEvents_OnCreateEventHandler m_OnCreateDelegate;
        public IWedsimgxEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        public IWedsimgxEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        public IWedsimgxEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        public IWedsimgxEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public IWedsimgxEvents_OnPaintEventHandler m_OnPaintDelegate;
        public IWedsimgxEvents_OnLoadEventHandler m_OnLoadDelegate;
        /// <summary>
        /// Connection cookie for this sink. It stays 0 until a connection point advise fills it in.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Every delegate starts null, so an event that arrives before a handler is attached is
        /// dropped without error.
        /// </summary>
        internal IWedsimgxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnActivateDelegate = null;
            this.m_OnClickDelegate = null;
            this.m_OnCreateDelegate = null;
            this.m_OnDblClickDelegate = null;
            this.m_OnDestroyDelegate = null;
            this.m_OnDeactivateDelegate = null;
            this.m_OnKeyPressDelegate = null;
            this.m_OnPaintDelegate = null;
            this.m_OnLoadDelegate = null;
        }

        /// <summary>
        /// Each handler below checks its delegate for null first, so an unhandled event returns
        /// without doing anything.
        /// </summary>
        public void OnActivate()
        {
            if (this.m_OnActivateDelegate != null)
            {
                this.m_OnActivateDelegate();
            }
        }

        public void OnClick()
        {
            if (this.m_OnClickDelegate != null)
            {
                this.m_OnClickDelegate();
            }
        }

        public void OnCreate()
        {
            if (this.m_OnCreateDelegate != null)
            {
                this.m_OnCreateDelegate();
            }
        }

        public void OnDblClick()
        {
            if (this.m_OnDblClickDelegate != null)
            {
                this.m_OnDblClickDelegate();
            }
        }

        public void OnDestroy()
        {
            if (this.m_OnDestroyDelegate != null)
            {
                this.m_OnDestroyDelegate();
            }
        }

        public void OnDeactivate()
        {
            if (this.m_OnDeactivateDelegate != null)
            {
                this.m_OnDeactivateDelegate();
            }
        }

        /// <summary>
        /// The key is passed by reference, so any change the delegate makes to it goes back to the
        /// control.
        /// </summary>
        public void OnKeyPress(ref short a)
        {
            if (this.m_OnKeyPressDelegate != null)
            {
                this.m_OnKeyPressDelegate(ref a);
            }
        }

        public void OnPaint()
        {
            if (this.m_OnPaintDelegate != null)
            {
                this.m_OnPaintDelegate();
            }
        }

        /// <summary>
        /// The name given by the control goes to the delegate unchanged, and a null value is passed
        /// on as it is.
        /// </summary>
        public void OnLoad(string a)
        {
            if (this.m_OnLoadDelegate != null)
            {
                this.m_OnLoadDelegate(a);
            }
        }
    }
}
