namespace zExplorer
{
	partial class MsgBoxError
	{
		private System.ComponentModel.IContainer components = null;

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
			this.LIB_Info = new System.Windows.Forms.Button();
			this.BTN_Ok = new System.Windows.Forms.Button();
			this.IMG_Device = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.IMG_Device)).BeginInit();
			this.SuspendLayout();
			//
			// LIB_Info
			//
			this.LIB_Info.BackColor = System.Drawing.Color.Transparent;
			this.LIB_Info.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.LIB_Info.FlatAppearance.BorderSize = 0;
			this.LIB_Info.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.LIB_Info.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.LIB_Info.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LIB_Info.Location = new System.Drawing.Point(57, 10);
			this.LIB_Info.Margin = new System.Windows.Forms.Padding(0);
			this.LIB_Info.Name = "LIB_Info";
			this.LIB_Info.Size = new System.Drawing.Size(346, 74);
			this.LIB_Info.TabIndex = 7;
			this.LIB_Info.Text = "Message";
			this.LIB_Info.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.LIB_Info.UseVisualStyleBackColor = false;
			//
			// BTN_Ok
			//
			this.BTN_Ok.Location = new System.Drawing.Point(164, 93);
			this.BTN_Ok.Name = "BTN_Ok";
			this.BTN_Ok.Size = new System.Drawing.Size(80, 24);
			this.BTN_Ok.TabIndex = 4;
			this.BTN_Ok.Text = "Ok";
			this.BTN_Ok.UseVisualStyleBackColor = true;
			this.BTN_Ok.Click += new System.EventHandler(this.BTN_Ok_Click);
			//
			// IMG_Device
			//
			this.IMG_Device.BackColor = System.Drawing.Color.Transparent;
			this.IMG_Device.BackgroundImage = global::zExplorer.Properties.Resources.error;
			this.IMG_Device.Location = new System.Drawing.Point(5, 8);
			this.IMG_Device.Name = "IMG_Device";
			this.IMG_Device.Size = new System.Drawing.Size(48, 48);
			this.IMG_Device.TabIndex = 6;
			this.IMG_Device.TabStop = false;
			//
			// MsgBoxError
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 124);
			this.Controls.Add(this.LIB_Info);
			this.Controls.Add(this.IMG_Device);
			this.Controls.Add(this.BTN_Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgBoxError";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.MSGBOX_Load);
			((System.ComponentModel.ISupportInitialize)(this.IMG_Device)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button LIB_Info;
		private System.Windows.Forms.PictureBox IMG_Device;
		private System.Windows.Forms.Button BTN_Ok;
	}
}
