/*
 * Implements the COM event interface WEDS4_zux.__W4zux on behalf of an AxW4zux control it keeps.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;


namespace AxWEDS4_zux {
  /// <summary>
  /// COM sees only the implemented interfaces, since no class interface is generated.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public class AxW4zuxEventMulticaster : WEDS4_zux.__W4zux {

    private AxW4zux parent;

    public AxW4zuxEventMulticaster(AxW4zux parent) {
      this.parent = parent;
    }
  }
}
