namespace BrariVik
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnActivateEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnClickEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnCreateEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnDblClickEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnDestroyEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnDeactivateEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnKeyPressEventHandler([In, Out] ref short Key);

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnPaintEventHandler();

    [ComVisible(false)]
    public delegate void IWedsimgxEvents_OnLoadEventHandler([MarshalAs(UnmanagedType.BStr), In] string filename);

    /// <summary>
    /// Event interface that IWedsimgxEvents_EventProvider serves for the control's IAlnonoEvents.
    /// Nothing subscribes through it, so it declares no events; the provider keeps its add_/remove_
    /// methods.
    /// </summary>
    [ComEventInterface(typeof(IAlnonoEvents), typeof(IWedsimgxEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IWedsimgxEvents_Event
    {
    }

    /// <summary>
    /// Sink the provider advises on the control's IAlnonoEvents connection point: each call goes to
    /// the delegate of its event, and an event with no delegate is dropped.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IWedsimgxEvents_SinkHelper : IAlnonoEvents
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
        public int m_dwCookie;

        internal IWedsimgxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }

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

        public void OnLoad(string a)
        {
            if (this.m_OnLoadDelegate != null)
            {
                this.m_OnLoadDelegate(a);
            }
        }
    }
}
