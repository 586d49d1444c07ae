/*
 * Two handlers with the (sender, Heater.BoiledEventArgs) event shape, each showing two fixed
 * message boxes one after the other.
 */
using System.Windows.Forms;

namespace SafeBodyguard {
    public class Alarm {
        public void MakeAlert(object sender, Heater.BoiledEventArgs e) {
            MessageBox.Show("11 ");
            MessageBox.Show("22");
        }
    }


    public class Display {
        /// <summary>
        /// Static, so it can be subscribed without creating a Display instance.
        /// </summary>
        public static void ShowMsg(object sender, Heater.BoiledEventArgs e) {
            MessageBox.Show("33 ");
            MessageBox.Show("44");
        }
    }

}
