/*
 * Forwards each InputEvent call to the owning AxKQJControl by wrapping its arguments in an event
 * object, raising it, then writing the object's values back to the caller.
 */
namespace Axgarlezo {
    
    
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxKQJControlEventMulticaster : garlezo.__KQJControl {
        
        private AxKQJControl parent;
        
        public AxKQJControlEventMulticaster(AxKQJControl parent) {
            this.parent = parent;
        }
        
        public virtual void InputEvent(ref string strNote, ref short respond) {
            __KQJControl_InputEventEvent e = new __KQJControl_InputEventEvent(strNote, respond);
            this.parent.RaiseOnInputEvent(parent, e);
            // Copying back after raising lets values set by handlers reach the caller through the
            // ref parameters.
            strNote = e.strNote;
            respond = e.respond;
        }
    }
}
