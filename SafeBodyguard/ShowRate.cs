/*
 * Shows a fixed, centred marquee window with no close box, which checks the static flag message1
 * at every timer tick and closes itself once another thread sets it to 1.
 */
using System;
using System.Windows.Forms;

namespace SafeBodyguard
{
    /// <summary>
    /// 进度提示窗口，工作线程把 message1 置为 1 后自动关闭
    /// </summary>
    public partial class ShowRate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static and never reset here, so while it stays 1 every later ShowRate closes at its
        /// first tick unless the caller sets it back to 0.
        /// </summary>
        public static int message1 = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;

        public ShowRate()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(276, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ShowRate
            // 
            this.ClientSize = new System.Drawing.Size(300, 47);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ShowRate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在处理，请稍候...";
            this.ResumeLayout(false);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (message1 == 1)
            {
                timer1.Stop();
                this.Close();
            }
        }
    }
}
