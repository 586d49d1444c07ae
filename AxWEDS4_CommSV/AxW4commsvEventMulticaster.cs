/*
 * Receives event calls through the __W4commsv interface and passes each to the owning AxW4commsv,
 * which raises the matching .NET event with itself as sender.
 */
namespace AxWEDS4_CommSV {
  using System;


  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class AxW4commsvEventMulticaster :
    global::WEDS4_CommSV.__W4commsv
  {

    private AxW4commsv parent;

    public AxW4commsvEventMulticaster(AxW4commsv parent) {
      this.parent = parent;
    }


    public virtual void InfoZd(string zdadd) {
      // Wraps zdadd in an event-args object so handlers receive the string.
      parent.RaiseOnInfoZdEvent(parent, new __W4commsv_InfoZdEvent(zdadd));
    }

    public virtual void OnEvent() {
      parent.RaiseOnOnEvent(parent, new System.EventArgs());
    }

    public virtual void LineZdEvent() {
      parent.RaiseOnLineZdEvent(parent, new System.EventArgs());
    }

  }
}
