namespace zExplorer
{
	partial class MAIN_Form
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
			System.Windows.Forms.DataGridViewCellStyle GridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle SizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DateCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAIN_Form));
			this.ZBFF_Container = new System.Windows.Forms.Panel();
			this.fileSystemWatcher = new System.IO.FileSystemWatcher();
			this.GRID_Content = new System.Windows.Forms.DataGridView();
			this.COL_Icon = new System.Windows.Forms.DataGridViewImageColumn();
			this.COL_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_Size = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_Ext = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.STATUS_Main = new System.Windows.Forms.StatusStrip();
			this.STATUS_Msg = new System.Windows.Forms.ToolStripStatusLabel();
			this.SPLIT_Vert = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GRID_Content)).BeginInit();
			this.STATUS_Main.SuspendLayout();
			this.SuspendLayout();
			//
			// ZBFF_Container
			//
			this.ZBFF_Container.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.ZBFF_Container.BackColor = System.Drawing.Color.Transparent;
			this.ZBFF_Container.Location = new System.Drawing.Point(0, 0);
			this.ZBFF_Container.Margin = new System.Windows.Forms.Padding(0);
			this.ZBFF_Container.Name = "ZBFF_Container";
			this.ZBFF_Container.Size = new System.Drawing.Size(208, 416);
			this.ZBFF_Container.TabIndex = 0;
			this.ZBFF_Container.Visible = false;
			this.ZBFF_Container.Resize += new System.EventHandler(this.ZBFF_Resize);
			//
			// fileSystemWatcher
			//
			this.fileSystemWatcher.EnableRaisingEvents = true;
			this.fileSystemWatcher.NotifyFilter = ((System.IO.NotifyFilters)((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName)));
			this.fileSystemWatcher.SynchronizingObject = this;
			//
			// GRID_Content
			//
			this.GRID_Content.AllowUserToAddRows = false;
			this.GRID_Content.AllowUserToDeleteRows = false;
			this.GRID_Content.AllowUserToResizeRows = false;
			this.GRID_Content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.GRID_Content.BackgroundColor = System.Drawing.Color.White;
			this.GRID_Content.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GRID_Content.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.GRID_Content.ColumnHeadersHeight = 20;
			this.GRID_Content.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.GRID_Content.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.COL_Icon,
			this.COL_Name,
			this.COL_Size,
			this.COL_Date,
			this.COL_Ext});
			GridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			GridCellStyle.BackColor = System.Drawing.SystemColors.Window;
			GridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			GridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			GridCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
			GridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			GridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.GRID_Content.DefaultCellStyle = GridCellStyle;
			this.GRID_Content.GridColor = System.Drawing.Color.White;
			this.GRID_Content.Location = new System.Drawing.Point(212, 0);
			this.GRID_Content.Margin = new System.Windows.Forms.Padding(0);
			this.GRID_Content.Name = "GRID_Content";
			this.GRID_Content.ReadOnly = true;
			this.GRID_Content.RowHeadersVisible = false;
			this.GRID_Content.RowHeadersWidth = 21;
			this.GRID_Content.RowTemplate.Height = 18;
			this.GRID_Content.RowTemplate.ReadOnly = true;
			this.GRID_Content.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.GRID_Content.ShowCellToolTips = false;
			this.GRID_Content.Size = new System.Drawing.Size(448, 416);
			this.GRID_Content.TabIndex = 7;
			this.GRID_Content.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GRID_CellMouseDoubleClick);
			//
			// COL_Icon
			//
			this.COL_Icon.FillWeight = 20.40816F;
			this.COL_Icon.HeaderText = "";
			this.COL_Icon.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
			this.COL_Icon.MinimumWidth = 18;
			this.COL_Icon.Name = "COL_Icon";
			this.COL_Icon.ReadOnly = true;
			this.COL_Icon.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.COL_Icon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.COL_Icon.Width = 18;
			//
			// COL_Name
			//
			this.COL_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.COL_Name.FillWeight = 289.472F;
			this.COL_Name.HeaderText = "File name";
			this.COL_Name.MaxInputLength = 260;
			this.COL_Name.MinimumWidth = 220;
			this.COL_Name.Name = "COL_Name";
			this.COL_Name.ReadOnly = true;
			//
			// COL_Size
			//
			SizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			SizeCellStyle.Format = "N0";
			SizeCellStyle.NullValue = null;
			this.COL_Size.DefaultCellStyle = SizeCellStyle;
			this.COL_Size.FillWeight = 70.12509F;
			this.COL_Size.HeaderText = "Size";
			this.COL_Size.Name = "COL_Size";
			this.COL_Size.ReadOnly = true;
			this.COL_Size.Width = 79;
			//
			// COL_Date
			//
			DateCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			DateCellStyle.Format = "d";
			DateCellStyle.NullValue = null;
			this.COL_Date.DefaultCellStyle = DateCellStyle;
			this.COL_Date.FillWeight = 70.81213F;
			this.COL_Date.HeaderText = "Date";
			this.COL_Date.Name = "COL_Date";
			this.COL_Date.ReadOnly = true;
			this.COL_Date.Width = 74;
			//
			// COL_Ext
			//
			this.COL_Ext.FillWeight = 49.18195F;
			this.COL_Ext.HeaderText = "Ext";
			this.COL_Ext.Name = "COL_Ext";
			this.COL_Ext.ReadOnly = true;
			this.COL_Ext.Width = 48;
			//
			// STATUS_Main
			//
			this.STATUS_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.STATUS_Msg});
			this.STATUS_Main.Location = new System.Drawing.Point(0, 416);
			this.STATUS_Main.Name = "STATUS_Main";
			this.STATUS_Main.Size = new System.Drawing.Size(662, 22);
			this.STATUS_Main.TabIndex = 8;
			this.STATUS_Main.Text = "statusStrip1";
			//
			// STATUS_Msg
			//
			this.STATUS_Msg.Name = "STATUS_Msg";
			this.STATUS_Msg.Size = new System.Drawing.Size(0, 17);
			//
			// SPLIT_Vert
			//
			this.SPLIT_Vert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.SPLIT_Vert.BackColor = System.Drawing.SystemColors.Control;
			this.SPLIT_Vert.BackgroundImage = global::zExplorer.Properties.Resources.VERT_SPLIT;
			this.SPLIT_Vert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.SPLIT_Vert.Cursor = System.Windows.Forms.Cursors.VSplit;
			this.SPLIT_Vert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.SPLIT_Vert.FlatAppearance.BorderSize = 0;
			this.SPLIT_Vert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.SPLIT_Vert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.SPLIT_Vert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SPLIT_Vert.Location = new System.Drawing.Point(208, 0);
			this.SPLIT_Vert.Name = "SPLIT_Vert";
			this.SPLIT_Vert.Size = new System.Drawing.Size(4, 416);
			this.SPLIT_Vert.TabIndex = 9;
			this.SPLIT_Vert.UseVisualStyleBackColor = false;
			this.SPLIT_Vert.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SPLIT_Vert_MouseDown);
			this.SPLIT_Vert.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SPLIT_Vert_MouseMove);
			this.SPLIT_Vert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SPLIT_Vert_MouseUp);
			//
			// MAIN_Form
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(662, 438);
			this.Controls.Add(this.SPLIT_Vert);
			this.Controls.Add(this.STATUS_Main);
			this.Controls.Add(this.GRID_Content);
			this.Controls.Add(this.ZBFF_Container);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MAIN_Form";
			this.Text = "zExplorer";
			this.Resize += new System.EventHandler(this.ZBFF_Restore);
			this.Load += new System.EventHandler(this.MAIN_Form_Load);
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GRID_Content)).EndInit();
			this.STATUS_Main.ResumeLayout(false);
			this.STATUS_Main.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel ZBFF_Container;
		private System.IO.FileSystemWatcher fileSystemWatcher;
		private System.Windows.Forms.DataGridView GRID_Content;
		private System.Windows.Forms.DataGridViewImageColumn COL_Icon;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_Name;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_Size;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_Date;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_Ext;
		private System.Windows.Forms.StatusStrip STATUS_Main;
		private System.Windows.Forms.ToolStripStatusLabel STATUS_Msg;
		private System.Windows.Forms.Button SPLIT_Vert;
	}
}
