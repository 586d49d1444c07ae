/*
 * Designer half of the Login form: it creates the login text boxes, buttons, check boxes, a timer
 * and two ActiveX hosts, lays them out on a fixed 403×260 window, and wires the buttons' Click,
 * the form's Load and the timer's Tick to the form's handlers.
 */
using System;
using System.Windows.Forms;
using Axgarlezo;
using System.Drawing.Imaging;
using SafeBodyguard.com.briviren.kaoqin002;
using SafeBodyguard.Models.INI;

using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using AxWedsimgxProj1;

namespace SafeBodyguard
{
    /// <summary>
    ///Login 的摘要说明
    /// </summary>
    public partial class Login : System.Windows.Forms.Form
    {

        //登录的用户ID
        private System.Windows.Forms.TextBox tbLoginID;
        //登录用户密码
        private System.Windows.Forms.TextBox tbPassWord;
        //登录系统
        private System.Windows.Forms.Button btnLoginOK;
        //退出系统
        private System.Windows.Forms.Button btnLoginClose;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSDQD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Created enabled with a 120000 ms interval, so Tick fires every two minutes from
        /// construction.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox cbJZMM;
        private System.Windows.Forms.CheckBox cbZDDL;
        private AxWedsimgxProj1.AxWedsimgx axWedsimgx1;
        private Axgarlezo.AxKQJControl axKQJControl1;


        //如果需要清理所有正在使用的资源，则为 true；否则为 false。
        protected override void Dispose(bool disposing)
        {
            // components exists only after InitializeComponent, and it owns timer1, so disposing
            // it stops the timer too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.tbLoginID = new System.Windows.Forms.TextBox();
            this.tbPassWord = new System.Windows.Forms.TextBox();
            this.btnLoginOK = new System.Windows.Forms.Button();
            this.btnLoginClose = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSDQD = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cbJZMM = new System.Windows.Forms.CheckBox();
            this.cbZDDL = new System.Windows.Forms.CheckBox();
            this.axWedsimgx1 = new AxWedsimgxProj1.AxWedsimgx();
            this.axKQJControl1 = new Axgarlezo.AxKQJControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWedsimgx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axKQJControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbLoginID
            // 
            this.tbLoginID.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbLoginID.Location = new System.Drawing.Point(246, 56);
            this.tbLoginID.Name = "tbLoginID";
            this.tbLoginID.Size = new System.Drawing.Size(128, 23);
            this.tbLoginID.TabIndex = 1;
            // 
            // tbPassWord
            // 
            this.tbPassWord.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPassWord.Location = new System.Drawing.Point(246, 103);
            this.tbPassWord.Name = "tbPassWord";
            this.tbPassWord.Size = new System.Drawing.Size(128, 23);
            this.tbPassWord.TabIndex = 2;
            this.tbPassWord.UseSystemPasswordChar = true;
            // 
            // btnLoginOK
            // 
            this.btnLoginOK.BackColor = System.Drawing.Color.Transparent;
            this.btnLoginOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLoginOK.BackgroundImage")));
            this.btnLoginOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLoginOK.FlatAppearance.BorderSize = 0;
            this.btnLoginOK.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnLoginOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLoginOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLoginOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLoginOK.Location = new System.Drawing.Point(165, 170);
            this.btnLoginOK.Name = "btnLoginOK";
            this.btnLoginOK.Size = new System.Drawing.Size(63, 23);
            this.btnLoginOK.TabIndex = 5;
            this.btnLoginOK.Text = "用户登录";
            this.btnLoginOK.UseVisualStyleBackColor = false;
            this.btnLoginOK.Click += new System.EventHandler(this.btnLoginOK_Click);
            // 
            // btnLoginClose
            // 
            this.btnLoginClose.BackColor = System.Drawing.Color.Transparent;
            this.btnLoginClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLoginClose.BackgroundImage")));
            this.btnLoginClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLoginClose.FlatAppearance.BorderSize = 0;
            this.btnLoginClose.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnLoginClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLoginClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLoginClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLoginClose.Location = new System.Drawing.Point(316, 171);
            this.btnLoginClose.Name = "btnLoginClose";
            this.btnLoginClose.Size = new System.Drawing.Size(63, 23);
            this.btnLoginClose.TabIndex = 7;
            this.btnLoginClose.Text = "退出登录";
            this.btnLoginClose.UseVisualStyleBackColor = false;
            this.btnLoginClose.Click += new System.EventHandler(this.btnLoginClose_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::SafeBodyguard.Properties.Resources.Messenger_02;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(12, 59);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(136, 142);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.LawnGreen;
            this.label1.Location = new System.Drawing.Point(95, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(229, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "乐宝贝校园卫士登录系统";
            // 
            // btnSDQD
            // 
            this.btnSDQD.BackColor = System.Drawing.Color.Transparent;
            this.btnSDQD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSDQD.BackgroundImage")));
            this.btnSDQD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSDQD.FlatAppearance.BorderSize = 0;
            this.btnSDQD.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSDQD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSDQD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSDQD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSDQD.Location = new System.Drawing.Point(241, 170);
            this.btnSDQD.Name = "btnSDQD";
            this.btnSDQD.Size = new System.Drawing.Size(63, 23);
            this.btnSDQD.TabIndex = 6;
            this.btnSDQD.Text = "实时监控";
            this.btnSDQD.UseVisualStyleBackColor = false;
            this.btnSDQD.Click += new System.EventHandler(this.btnSDQD_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(162, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "登录用户名";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(162, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 11;
            this.label3.Text = "登录密码";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cbJZMM
            // 
            this.cbJZMM.AutoSize = true;
            this.cbJZMM.BackColor = System.Drawing.Color.Transparent;
            this.cbJZMM.Location = new System.Drawing.Point(185, 142);
            this.cbJZMM.Name = "cbJZMM";
            this.cbJZMM.Size = new System.Drawing.Size(72, 16);
            this.cbJZMM.TabIndex = 12;
            this.cbJZMM.Text = "记住密码";
            this.cbJZMM.UseVisualStyleBackColor = false;
            // 
            // cbZDDL
            // 
            this.cbZDDL.AutoSize = true;
            this.cbZDDL.BackColor = System.Drawing.Color.Transparent;
            this.cbZDDL.Location = new System.Drawing.Point(289, 142);
            this.cbZDDL.Name = "cbZDDL";
            this.cbZDDL.Size = new System.Drawing.Size(72, 16);
            this.cbZDDL.TabIndex = 13;
            this.cbZDDL.Text = "自动登录";
            this.cbZDDL.UseVisualStyleBackColor = false;
            // 
            // axWedsimgx1
            // 
            this.axWedsimgx1.Location = new System.Drawing.Point(0, 0);
            this.axWedsimgx1.Name = "axWedsimgx1";
            this.axWedsimgx1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWedsimgx1.OcxState")));
            this.axWedsimgx1.Size = new System.Drawing.Size(320, 240);
            this.axWedsimgx1.TabIndex = 0;
            // 
            // axKQJControl1
            // 
            this.axKQJControl1.Enabled = true;
            this.axKQJControl1.Location = new System.Drawing.Point(0, 0);
            this.axKQJControl1.Name = "axKQJControl1";
            this.axKQJControl1.TabIndex = 0;
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::SafeBodyguard.Properties.Resources.login;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(397, 235);
            this.Controls.Add(this.cbZDDL);
            this.Controls.Add(this.cbJZMM);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSDQD);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnLoginClose);
            this.Controls.Add(this.btnLoginOK);
            this.Controls.Add(this.tbPassWord);
            this.Controls.Add(this.tbLoginID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(403, 260);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(403, 260);
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统登录";
            this.Load += new System.EventHandler(this.login_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWedsimgx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axKQJControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
