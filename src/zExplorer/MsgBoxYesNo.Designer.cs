namespace zExplorer
{
	partial class MsgBoxYesNo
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
			this.LIB_Info = new System.Windows.Forms.Label();
			this.BTN_Yes = new System.Windows.Forms.Button();
			this.BTN_No = new System.Windows.Forms.Button();
			this.IMG_Device = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.IMG_Device)).BeginInit();
			this.SuspendLayout();
			//
			// LIB_Info
			//
			this.LIB_Info.Location = new System.Drawing.Point(57, 10);
			this.LIB_Info.Name = "LIB_Info";
			this.LIB_Info.Size = new System.Drawing.Size(346, 74);
			this.LIB_Info.TabIndex = 7;
			this.LIB_Info.Text = "Message";
			//
			// BTN_Yes
			//
			this.BTN_Yes.Location = new System.Drawing.Point(120, 93);
			this.BTN_Yes.Name = "BTN_Yes";
			this.BTN_Yes.Size = new System.Drawing.Size(80, 24);
			this.BTN_Yes.TabIndex = 4;
			this.BTN_Yes.Text = "Yes";
			this.BTN_Yes.UseVisualStyleBackColor = true;
			//
			// BTN_No
			//
			this.BTN_No.Location = new System.Drawing.Point(208, 93);
			this.BTN_No.Name = "BTN_No";
			this.BTN_No.Size = new System.Drawing.Size(80, 24);
			this.BTN_No.TabIndex = 5;
			this.BTN_No.Text = "No";
			this.BTN_No.UseVisualStyleBackColor = true;
			//
			// IMG_Device
			//
			this.IMG_Device.BackColor = System.Drawing.Color.Transparent;
			this.IMG_Device.BackgroundImage = global::zExplorer.Properties.Resources.corbeille;
			this.IMG_Device.Location = new System.Drawing.Point(5, 8);
			this.IMG_Device.Name = "IMG_Device";
			this.IMG_Device.Size = new System.Drawing.Size(48, 48);
			this.IMG_Device.TabIndex = 6;
			this.IMG_Device.TabStop = false;
			//
			// MsgBoxYesNo
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 124);
			this.Controls.Add(this.LIB_Info);
			this.Controls.Add(this.IMG_Device);
			this.Controls.Add(this.BTN_Yes);
			this.Controls.Add(this.BTN_No);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgBoxYesNo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.MSGBOX_Load);
			((System.ComponentModel.ISupportInitialize)(this.IMG_Device)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label LIB_Info;
		private System.Windows.Forms.PictureBox IMG_Device;
		private System.Windows.Forms.Button BTN_Yes;
		private System.Windows.Forms.Button BTN_No;
	}
}
