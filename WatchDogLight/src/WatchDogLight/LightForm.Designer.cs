namespace WatchDogLight
{
    partial class LightForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label timeReset_txt;
        private System.Windows.Forms.TrackBar ResetTrack;
        private System.Windows.Forms.CheckBox resetCheck;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar PowerOffTrack;
        private System.Windows.Forms.CheckBox powerCheck;
        private System.Windows.Forms.Label timePwr_txt;
        private System.Windows.Forms.PictureBox disconnectPic;
        private System.Windows.Forms.PictureBox connectPic;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NotifyIcon trayIcon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LightForm));
            this.label1 = new System.Windows.Forms.Label();
            this.timeReset_txt = new System.Windows.Forms.Label();
            this.ResetTrack = new System.Windows.Forms.TrackBar();
            this.resetCheck = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PowerOffTrack = new System.Windows.Forms.TrackBar();
            this.powerCheck = new System.Windows.Forms.CheckBox();
            this.timePwr_txt = new System.Windows.Forms.Label();
            this.disconnectPic = new System.Windows.Forms.PictureBox();
            this.connectPic = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ResetTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerOffTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disconnectPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPic)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(228, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 20);
            this.label1.TabIndex = 30;
            this.label1.Text = "min";
            this.timeReset_txt.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.timeReset_txt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timeReset_txt.Location = new System.Drawing.Point(182, 13);
            this.timeReset_txt.Name = "timeReset_txt";
            this.timeReset_txt.Size = new System.Drawing.Size(39, 19);
            this.timeReset_txt.TabIndex = 29;
            this.timeReset_txt.Text = "5,0";
            this.timeReset_txt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ResetTrack.Location = new System.Drawing.Point(6, 36);
            this.ResetTrack.Maximum = 18;
            this.ResetTrack.Name = "ResetTrack";
            this.ResetTrack.Size = new System.Drawing.Size(256, 45);
            this.ResetTrack.TabIndex = 28;
            this.ResetTrack.Value = 8;
            this.ResetTrack.Scroll += new System.EventHandler(this.ResetTrack_Scroll);
            this.resetCheck.AutoSize = true;
            this.resetCheck.Checked = true;
            this.resetCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.resetCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.resetCheck.Location = new System.Drawing.Point(12, 12);
            this.resetCheck.Name = "resetCheck";
            this.resetCheck.Size = new System.Drawing.Size(133, 24);
            this.resetCheck.TabIndex = 27;
            this.resetCheck.Text = "Reset PC after";
            this.resetCheck.UseVisualStyleBackColor = true;
            this.resetCheck.CheckedChanged += new System.EventHandler(this.resetCheck_CheckedChanged);
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(228, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 20);
            this.label2.TabIndex = 34;
            this.label2.Text = "min";
            this.PowerOffTrack.Location = new System.Drawing.Point(6, 111);
            this.PowerOffTrack.Maximum = 18;
            this.PowerOffTrack.Name = "PowerOffTrack";
            this.PowerOffTrack.Size = new System.Drawing.Size(256, 45);
            this.PowerOffTrack.TabIndex = 32;
            this.PowerOffTrack.Value = 8;
            this.PowerOffTrack.Scroll += new System.EventHandler(this.PowerOffTrack_Scroll);
            this.powerCheck.AutoSize = true;
            this.powerCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.powerCheck.Location = new System.Drawing.Point(12, 87);
            this.powerCheck.Name = "powerCheck";
            this.powerCheck.Size = new System.Drawing.Size(162, 24);
            this.powerCheck.TabIndex = 31;
            this.powerCheck.Text = "Shutdown PC after";
            this.powerCheck.UseVisualStyleBackColor = true;
            this.powerCheck.CheckedChanged += new System.EventHandler(this.powerCheck_CheckedChanged);
            this.timePwr_txt.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.timePwr_txt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timePwr_txt.Location = new System.Drawing.Point(183, 89);
            this.timePwr_txt.Name = "timePwr_txt";
            this.timePwr_txt.Size = new System.Drawing.Size(39, 19);
            this.timePwr_txt.TabIndex = 33;
            this.timePwr_txt.Text = "5,0";
            this.timePwr_txt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.disconnectPic.Image = ((System.Drawing.Image)(resources.GetObject("disconnectPic.Image")));
            this.disconnectPic.Location = new System.Drawing.Point(6, 153);
            this.disconnectPic.Name = "disconnectPic";
            this.disconnectPic.Size = new System.Drawing.Size(48, 26);
            this.disconnectPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.disconnectPic.TabIndex = 46;
            this.disconnectPic.TabStop = false;
            this.connectPic.Image = ((System.Drawing.Image)(resources.GetObject("connectPic.Image")));
            this.connectPic.InitialImage = ((System.Drawing.Image)(resources.GetObject("connectPic.InitialImage")));
            this.connectPic.Location = new System.Drawing.Point(6, 153);
            this.connectPic.Name = "connectPic";
            this.connectPic.Size = new System.Drawing.Size(48, 26);
            this.connectPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.connectPic.TabIndex = 47;
            this.connectPic.TabStop = false;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(183, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 20);
            this.label7.TabIndex = 48;
            this.label7.Text = "1.54 Light";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "notifyIcon1";
            this.trayIcon.Visible = true;
            this.trayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tray_clicked);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 183);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.disconnectPic);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PowerOffTrack);
            this.Controls.Add(this.powerCheck);
            this.Controls.Add(this.timePwr_txt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.timeReset_txt);
            this.Controls.Add(this.ResetTrack);
            this.Controls.Add(this.resetCheck);
            this.Controls.Add(this.connectPic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LightForm";
            this.Text = "WatchDog Light";
            this.Load += new System.EventHandler(this.LightForm_Load);
            this.Resize += new System.EventHandler(this.Form_Resized);
            ((System.ComponentModel.ISupportInitialize)(this.ResetTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerOffTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disconnectPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
