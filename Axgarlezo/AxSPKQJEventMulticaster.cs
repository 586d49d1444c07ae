/*
 * Bridges the control's COM event interface to managed events: the multicaster receives each
 * InputEvent call, wraps its arguments in an event-args object, raises the event through its
 * parent, and then writes any handler changes back into the caller's by-ref arguments. It also
 * declares the handler delegate types for the event-args classes.
 */
using Axgarlezo;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Axgarlezo
{
    /// <summary>
    /// Provides data for the InputEvent event.
    /// </summary>
    public class __SPKQJ_InputEventEvent
    {
        /// <summary>
        /// Handlers may overwrite this field; the multicaster copies it back to the caller's by-ref
        /// argument.
        /// </summary>
        public string strNote;
        public short respond;

        public __SPKQJ_InputEventEvent(string strNote, short respond)
        {
            this.strNote = strNote;
            this.respond = respond;
        }
    }

    /// <summary>
    /// Provides a managed implementation of the __SPKQJ event interface
    /// in order to use events and delegates.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxSPKQJEventMulticaster : garlezo.__SPKQJ
    {
        private AxSPKQJ parent;

        public AxSPKQJEventMulticaster(AxSPKQJ parent)
        {
            this.parent = parent;
        }

        public virtual void InputEvent(ref string strNote, ref short respond)
        {
            __SPKQJ_InputEventEvent e = new __SPKQJ_InputEventEvent(strNote, respond);
            // Handlers run synchronously before the copy-back below.
            parent.RaiseOnInputEvent(parent, e);
            // Copying back after raising lets handlers return replies to the COM caller.
            strNote = e.strNote;
            respond = e.respond;
        }
    }

    public delegate void __KQJControl_InputEventEventHandler(object sender, __KQJControl_InputEventEvent e);

    public delegate void __SPKQJ2_InputEventEventHandler(object sender, __SPKQJ2_InputEventEvent e);

    public delegate void __SPKQJ2_InputEventReEventHandler(object sender, __SPKQJ2_InputEventReEvent e);

    public delegate void __SPKQJ2_ProgressEventEventHandler(object sender, __SPKQJ2_ProgressEventEvent e);

    public delegate void __SPKQJ_InputEventEventHandler(object sender, __SPKQJ_InputEventEvent e);
}
