namespace AxWEDS4_CommSV {
  using System;


  /// <summary>
  /// COM reaches these handlers only through the implemented __W4commsv event interface, since no
  /// class interface is generated.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class AxW4commsvEventMulticaster :
    global::WEDS4_CommSV.__W4commsv
  {

    private AxW4commsv parent;

    public AxW4commsvEventMulticaster(AxW4commsv parent) {
      this.parent = parent;
    }


    public virtual void InfoZd(string zdadd) {
      __W4commsv_InfoZdEvent e = new __W4commsv_InfoZdEvent(zdadd);
      // The host control, not this object, is passed as the event sender.
      parent.RaiseOnInfoZdEvent(parent, e);
    }

    public virtual void OnEvent() {
      System.EventArgs e = new System.EventArgs();
      parent.RaiseOnOnEvent(parent, e);
    }

    public virtual void LineZdEvent() {
      System.EventArgs e = new System.EventArgs();
      parent.RaiseOnLineZdEvent(parent, e);
    }

  }
}
