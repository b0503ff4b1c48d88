using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Resources;

using Win32;
using Bff;

namespace zExplorer
{
	//==========================================================================
	// Main Form
	//==========================================================================
	public partial class MAIN_Form : Form
	{
		/// <summary>
		/// Registry.GetValue returns null when the zBff key is missing and "" when only the value
		/// is missing, so either can reach BF.zBrowser.
		/// </summary>
		private string zDefaultPathName = "";

		// Windows messages and styles
		private const int WM_COMMAND = 0x0111;
		private const int TVM_EDITLABEL = 0x110E;
		private const int TVM_GETEDITCONTROL = 0x110F;
		private const int GWL_STYLE = -16;
		private const int TVS_EDITLABELS = 0x0008;

		// zBff notifications
		private const int BFFN_PATH_VALID = 2033;
		private const int BFFN_CLICK_PATH = 2034;
		private const int BFFN_MENU_REQUEST = 2035;
		private const int BFFN_TVLBLEND = 2037;
		private const int BFFN_TVDRAGTO = 2038;

		// zBff properties
		private const int BFPR_TBK_COLOR = 1;
		private const int BFPR_TXT_COLOR = 2;
		private const int BFPR_SEL_COLOR = 3;
		private const int BFPR_SEL_TXT_COLOR = 4;

		//----------------------------------------------------------------------
		// Init. form
		//----------------------------------------------------------------------
		public MAIN_Form()
		{
			InitializeComponent();
		}

		//----------------------------------------------------------------------
		// Establish the default path
		//----------------------------------------------------------------------
		private void MAIN_Form_Load(object sender, EventArgs e)
		{
			// Get the last known path
			zDefaultPathName = (string)Microsoft.Win32.Registry.GetValue(BF.Bff_RegistryKey,
																	 BF.Bff_RegistryPath,
																	 "");
			// Initial setup for zBff navigation control
			BF.CtrlHandle = BF.zBrowser(0x00020000u,
								     zDefaultPathName,
								     0x50000000u,
								     ZBFF_Container.Location.X,
								     ZBFF_Container.Location.Y,
								     ZBFF_Container.Width,
								     ZBFF_Container.Height,
								     this.Handle,
								     BF.ID_ZBFF);
			// Update and set zBff colors
			BF.SetProperty(BF.CtrlHandle, BFPR_TBK_COLOR,     Api.RGB(255, 255, 255));
			BF.SetProperty(BF.CtrlHandle, BFPR_TXT_COLOR,     Api.RGB(  0,   0,   0));
			// Same 178,180,191 as the grid's SelectionBackColor, so both panes highlight alike.
			BF.SetProperty(BF.CtrlHandle, BFPR_SEL_COLOR,     Api.RGB(178, 180, 191));
			BF.SetProperty(BF.CtrlHandle, BFPR_SEL_TXT_COLOR, Api.RGB(0,     0,   0));
			UpdateStatusMessage();
		}

		//----------------------------------------------------------------------
		// Resize the zBff navigation container
		//----------------------------------------------------------------------
		private void ZBFF_Resize(object sender, EventArgs e)
		{
			// ZBFF_Container is hidden and only supplies the bounds. The zBff window is a child of
			// the form, so it has to be moved to the container's rectangle on every resize.
			Api.MoveWindow(BF.CtrlHandle,
						   ZBFF_Container.Location.X,
						   ZBFF_Container.Location.Y,
						   ZBFF_Container.Width,
						   ZBFF_Container.Height,
						   true);
		}

		//----------------------------------------------------------------------
		// Jump to the started folder path
		//----------------------------------------------------------------------
		private void InitTreeViewFolder(string sFolderName)
		{
			IntPtr Tvh = BF.GetTreeViewHandle();
			BF.ResetPath(Tvh, "", 0, 1);
			// Called after a folder is created, moved or deleted, with the path to select.
			BF.JumpToPath(Tvh, sFolderName);
		}

		//----------------------------------------------------------------------
		// Complete the path
		//----------------------------------------------------------------------
		//   Use: Complete or set current folder name with a terminating back
		//        slash.
		//----------------------------------------------------------------------
		private string CompletePath(string UsePath)
		{
			// Leaves exactly one trailing backslash: "C:\Temp" and "C:\Temp\\" both give
			// "C:\Temp\", and "C:\" stays "C:\".
			return UsePath.TrimEnd('\\') + "\\";
		}

		//----------------------------------------------------------------------
		// Update registry and status bar
		//----------------------------------------------------------------------
		private bool UpdateRegistry(string Usepath)
		{
			bool Done = false;

			//Update the default registry PathName key
			Microsoft.Win32.Registry.SetValue(BF.Bff_RegistryKey,
												   BF.Bff_RegistryPath,
												   Usepath);

			// The value is read back so that true means the registry holds exactly Usepath; the
			// status bar is refreshed only then.
			if (Usepath == (string)Microsoft.Win32.Registry.GetValue(BF.Bff_RegistryKey,
													                        BF.Bff_RegistryPath,
					                                                ""))
			{
				UpdateStatusMessage();
				Done = true;
			}
			return Done;
		}

		//----------------------------------------------------------------------
		// Handle the zBff notifications
		//----------------------------------------------------------------------
		protected override unsafe void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_COMMAND:
				// BF.ID_ZBFF is the control ID passed last to BF.zBrowser in MAIN_Form_Load. The low
				// word of WParam must match it, and the high word carries the BFFN_ notification code.
				// Other WM_COMMAND messages go straight to base.WndProc.
				if (Api.LoWrd((uint)m.WParam.ToInt32()) == BF.ID_ZBFF)
				{
					// Get the command type
					bool bUpdateTable = false;
					int BffCommand = Api.HiWrd((uint)m.WParam.ToInt32());
					switch (BffCommand)
					{
						case BFFN_PATH_VALID:		// Move to a new path
							bUpdateTable = true;
							break;
						case BFFN_CLICK_PATH:		// Select the path
							bUpdateTable = true;
							break;
						case BFFN_MENU_REQUEST:		// Main menu item selection
							string MenuName = BF.GetPath();
							// A drive root such as "C:\" is 3 characters long, so no folder menu
							// opens on a root.
							if (CompletePath(MenuName).Length > 3)
							{
								ShowTreeViewContextMenu(); // Display the path context menu
							}
							break;
						case BFFN_TVLBLEND:			// Label edit ended
							IntPtr Tvh = BF.GetTreeViewHandle();
							// Get the handle of the edit control
							IntPtr EditHandle = (IntPtr)Api.SendMessage(Tvh, TVM_GETEDITCONTROL, 0, 0);
							if (EditHandle != IntPtr.Zero)
							{
								string NewName = Api.GetWindowText(EditHandle).Trim();
								// A label that is blank after trimming leaves the folder
								// unchanged.
								if (NewName.Length > 0)
								{
									string OrgName = NewName;
									if (BF.IsValidName(NewName))
									{
										// The lowercased name is used only for the existence test.
										// The rename itself uses OrgName, with the casing as
										// typed.
										NewName = NewName.ToLower();
										string FdName = BF.GetTreeViewFolder(0);
										string ParentName = CompletePath(Path.GetDirectoryName(FdName));
										NewName = ParentName + NewName;
										// If the name is already taken nothing is renamed, but the
										// editing style is still cleared below.
										if (!Directory.Exists(NewName))
										{
											OrgName = ParentName + OrgName;
											if (BF.RenameFolder(FdName, OrgName))
											{
												// Get the new selection path
												int iFolder = BF.ClickPath(Tvh);
												// And update the detail list
												BF.RenameFolder(Tvh, iFolder, OrgName);
												// The renamed folder becomes the remembered path;
												// the status bar shows the tree's new path.
												UpdateRegistry(OrgName);
											}
										}
									}
								}
							}
							// Clear the label editing style again, so that a plain click starts no edit
							Api.SetWindowLong(Tvh, GWL_STYLE, Api.GetWindowLong(Tvh, GWL_STYLE) & ~TVS_EDITLABELS);
							break;
						case BFFN_TVDRAGTO:			// Drag item to target
							// For BFFN_TVDRAGTO, LParam points to a BF.DRAGFOLDER naming the
							// dragged item and the target item.
							BF.DRAGFOLDER* pDts = (BF.DRAGFOLDER*)m.LParam.ToPointer();
							string SrcName = BF.GetTreeViewFolder(pDts->Dragfolder);
							string DstName = BF.GetTreeViewFolder(pDts->Targetfolder);
							// Only a zero result counts as a move; any other value leaves the tree
							// where it was.
							if (BF.FolderMove(SrcName, DstName) == 0)
							{
								// The folder keeps its own name under the target, so moving
								// "C:\A\B" onto "C:\D" selects "C:\D\B".
								string NewPath = CompletePath(DstName) + Path.GetFileName(SrcName);
								// Jump to new folder
								InitTreeViewFolder(NewPath);
							}
							break;
					}
					// Update the table content
					if (bUpdateTable)
					{
						UpdateTable(BffCommand);
					}
				}
				break;
			}
			// Runs for every message, handled zBff notifications included, so default form
			// processing is never skipped.
			base.WndProc(ref m);
		}

		//----------------------------------------------------------------------
		// Open the file
		//----------------------------------------------------------------------
		private void GRID_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex is -1 on the column header, which opens nothing.
			if (e.RowIndex > -1)
			{
				// Open the file
				string CurrentPath = BF.GetPath();
				// Cells[1] is COL_Name, the second column in the designer's AddRange. Reordering
				// the columns changes what is opened here and named in the error text.
				string FilePathName = CompletePath(CurrentPath) + (string)GRID_Content.Rows[e.RowIndex].Cells[1].Value;
				if (File.Exists(FilePathName))
				{
					try
					{
						// The launched program inherits this folder as its working directory, and
						// the change stays for the rest of this process.
						Directory.SetCurrentDirectory(CurrentPath);
						Process.Start(FilePathName);
					}
					catch
					{
						// The extension is not associated to any application
						string MessageText = BF.NoFileAssociationMsg().Replace("@", ((string)GRID_Content.Rows[e.RowIndex].Cells[1].Value).ToUpper());
						// Any exception from the two calls above lands here; the "@" in the
						// message is replaced by the file name in upper case.
						Form NoFileAssociationForm = new MsgBoxError(BF.ErrorCaption(), MessageText);
						NoFileAssociationForm.ShowDialog(this);
						NoFileAssociationForm.Dispose();
					}
				}
			}
		}

		//----------------------------------------------------------------------
		// Manage file size
		//----------------------------------------------------------------------
		private string FormatSize(long fSize)
		{
			// Round file size at 1Kb
			if (fSize > 0)
			{
				// Zero stays 0; any other size becomes size / 1024 + 1 in whole units, e.g. 500 ->
				// 1, 1024 -> 2, 1536 -> 2. "N0" then groups thousands in the current culture.
				fSize = (fSize + 1024) / 1024;
			}
			return fSize.ToString("N0");
		}

		//----------------------------------------------------------------------
		// Manage file date
		//----------------------------------------------------------------------
		private string FormatDate(DateTime fDate)
		{
			return fDate.ToShortDateString();
		}

		//----------------------------------------------------------------------
		// Clear the table rows
		//----------------------------------------------------------------------
		private void ClearFolderContent()
		{
			// Clear the DataGridview, releasing the icon bitmap of each row
			foreach (DataGridViewRow Row in GRID_Content.Rows)
			{
				((Image)Row.Cells[0].Value).Dispose();
			}
			GRID_Content.Rows.Clear();
		}

		//----------------------------------------------------------------------
		// Update the DataGridview content
		//----------------------------------------------------------------------
		//   Clear the current DataGridview values then reload the content
		//   from the actual selected path.
		//----------------------------------------------------------------------
		private void UpdateTable(int BffCommand)
		{
			// Get the current path
			string CurrentPath = BF.GetPath();
			// Clear the displayed content
			ClearFolderContent();
			// Check if the specified path is valid
			if (CurrentPath != null)
			{
				// Parse each selected folder file, add each file name to the DataGridview
				CurrentPath = CompletePath(CurrentPath);
				string fName, fExt, fPath;
				string FileSep = ".";

				int FileCount = 0;
				// GetFiles returns full paths, whose form differs between systems (Mono gives
				// "\tmp\docs\/a.txt" for "\tmp\docs\"); only the file name is kept below.
				foreach (string fFile in Directory.GetFiles(CurrentPath))
				{
					FileCount ++;
					// Retrieve the file name with its extension
					fName = Path.GetFileName(fFile);
					// Get the file extension
					int iFileSep = fName.LastIndexOf(FileSep);
					fExt = ""; // Assume No extension
					if (iFileSep > -1)
					{
						// The extension is the text after the last dot, lowercased and without the
						// dot: "Photo.JPG" -> "jpg", "a.tar.gz" -> "gz", "README" -> "".
						fExt = fName.Substring(iFileSep, fName.Length - iFileSep).ToLower().TrimStart('.');
					}
					// Get the file information
					fPath = CurrentPath + fName;
					FileInfo Finf = new FileInfo(fPath);
					// Retrieve the file associated icon; the row keeps only its bitmap
					Icon fIcon = Icon.ExtractAssociatedIcon(fPath);
					Bitmap iBmap = fIcon.ToBitmap();
					fIcon.Dispose();
					// Add the row fields
					GRID_Content.Rows.Add(iBmap,
										  (fName),
										  (FormatSize(Finf.Length) + " Kb"),
					                      (FormatDate(Finf.LastWriteTime)),
					                      (fExt));
				}

				// Update registry
				if (BffCommand == BFFN_CLICK_PATH)
				{
					// Only an explicit click stores the folder; BFFN_PATH_VALID refreshes the list
					// without touching the registry. The stored path ends with a backslash.
					UpdateRegistry(CurrentPath);
				}

			}
		}

		//----------------------------------------------------------------------
		// Display a context menu for jump to path item
		//----------------------------------------------------------------------
		ContextMenuStrip cMenu;	// The last menu shown, released when the next one is made

		private void ShowTreeViewContextMenu()
		{
			if (cMenu != null)
			{
				cMenu.Dispose();
			}
			// Create the context menu
			cMenu = new ContextMenuStrip();
			// Add the menu items
			cMenu.Items.Add(BF.MenuItemCreate(), null, new EventHandler(OnNewFolder));
			cMenu.Items.Add(BF.MenuItemRename(), null, new EventHandler(OnRenameFolder));
			cMenu.Items.Add(BF.MenuItemDelete(), null, new EventHandler(OnDeleteFolder));
			// Get the point where to display the menu
			System.Drawing.Point wrkArea = new System.Drawing.Point();
			// GetCursorPos gives screen coordinates, which ContextMenuStrip.Show(Point) expects.
			Api.GetCursorPos(ref wrkArea);
			// Show the context menu
			cMenu.Show(wrkArea);
		}

		//----------------------------------------------------------------------
		// Create a new folder from the current selected one (in the tv)
		//----------------------------------------------------------------------
		private void OnNewFolder(object sender, EventArgs e)
		{
			// Get the full path name of the new folder
			string FolderName = CompletePath(BF.GetTreeViewFolder(0)) + BF.NewFolder();
			// Create the new folder then, if it were created, edit its name
			bool bCreated = true;
			DirectoryInfo dInfo = new DirectoryInfo(FolderName);
			try
			{
				if (dInfo.Exists)
				{
					// An existing folder with that name is not reused, so nothing is selected or
					// edited.
					bCreated = false;
				}
				else
				{
					dInfo.Create();
				}
			}
			catch
			{
				// Any failure to create the folder is swallowed and likewise skips selection and
				// editing.
				bCreated = false;
			}
			if (bCreated)
			{
				// Order matters: select the new folder, refresh the list and registry, then open
				// the label editor on it. The typed name then arrives as BFFN_TVLBLEND.
				InitTreeViewFolder(FolderName);
				UpdateTable(BFFN_CLICK_PATH);
				IntPtr Tvh = BF.GetTreeViewHandle();
				// A tree view starts label editing only with TVS_EDITLABELS set, so the style goes
				// on before TVM_EDITLABEL is sent for the selected item.
				Api.SetWindowLong(Tvh, GWL_STYLE, Api.GetWindowLong(Tvh, GWL_STYLE) | TVS_EDITLABELS);
				Api.SendMessage(Tvh, TVM_EDITLABEL, 0, BF.ClickPath(Tvh));
			}
		}

		//----------------------------------------------------------------------
		// Rename the current selected folder
		//----------------------------------------------------------------------		
		private void OnRenameFolder(object sender, EventArgs e)
		{
			IntPtr Tvh = BF.GetTreeViewHandle();
			// Same style step as in OnNewFolder; the edited label is handled under BFFN_TVLBLEND
			// in WndProc.
			Api.SetWindowLong(Tvh, GWL_STYLE, Api.GetWindowLong(Tvh, GWL_STYLE) | TVS_EDITLABELS);
			Api.SendMessage(Tvh, TVM_EDITLABEL, 0, BF.ClickPath(Tvh));
		}

		//----------------------------------------------------------------------
		// Delete the current selected folder
		//----------------------------------------------------------------------
		private void OnDeleteFolder(object sender, EventArgs e)
		{
			string FolderName = BF.GetTreeViewFolder(0);
			// "@" in the message text is replaced by the folder name in upper case.
			string MessageText = BF.DeleteFolderMsg().Replace("@", Path.GetFileName(FolderName).ToUpper());
			Form DeleteFolderForm = new MsgBoxYesNo(BF.DeleteFolderCaption(), MessageText);
			if (DeleteFolderForm.ShowDialog(this) == DialogResult.Yes)
			{
				// Move the path to the recycle bin
				BF.MoveToTray(FolderName);
				// Get the previous folder and jump to it
				FolderName = FolderName.Substring(0, FolderName.LastIndexOf("\\"));
				// The parent is found by cutting at the last backslash: "C:\A\B" -> "C:\A".
				InitTreeViewFolder(FolderName);
			}
			// Disposed whatever the answer.
			DeleteFolderForm.Dispose();
		}
		//----------------------------------------------------------------------
		// Splitters
		//----------------------------------------------------------------------
		bool SplitVertMoving;	// Persist the vertical splitter mouse down
		int xSplitVert;			// Manage vertical split: Gravity coordinates
		int ySplitVert;

		private void SPLIT_Vert_MouseDown(object sender, MouseEventArgs e)
		{
			SplitVertMoving = true;
			xSplitVert = e.X;
			ySplitVert = e.Y;
		}

		private void SPLIT_Vert_MouseMove(object sender, MouseEventArgs e)
		{
			if (SplitVertMoving)
			{
				// Vertical motion alone moves nothing.
				if (e.X != xSplitVert)
				{
					// Move the vertical splitter
					Rectangle rcClient = this.ClientRectangle;
					// The tree pane must stay wider than 80 pixels, and the splitter must stay
					// inside the client area.
					if (SPLIT_Vert.Location.X + e.X > 80)
					{
						if (SPLIT_Vert.Location.X + e.X <= rcClient.Right - SPLIT_Vert.Width)
						{
							// e.X is measured from the splitter's left edge and used as the shift.
							// The tree widens by it, the splitter and grid move by it, and the
							// grid narrows by it, so the three stay side by side.
							ZBFF_Container.Width += e.X;
							SPLIT_Vert.Location = new Point(SPLIT_Vert.Location.X + e.X, 0);
							GRID_Content.Location = new Point(GRID_Content.Location.X + e.X, 0);
							GRID_Content.Width = GRID_Content.Width - e.X;
							Api.UpdateWindow(GRID_Content.Handle);
							Api.UpdateWindow(BF.GetTreeViewHandle());
						}
					}
				}
				xSplitVert = e.X;
				ySplitVert = e.Y;
			}
		}

		private void SPLIT_Vert_MouseUp(object sender, MouseEventArgs e)
		{
			SplitVertMoving = false;
			xSplitVert = 0;
			ySplitVert = 0;
		}

		private void ZBFF_Restore(object sender, EventArgs e)
		{
			// Restore to the minimal size
			Rectangle NewRect = this.ClientRectangle;
			int xTVW = NewRect.Right - SPLIT_Vert.Width;
			// Runs on every form resize but acts only when the splitter has fallen outside the
			// client area. The tree then fills the width, the grid collapses to zero width at the
			// right edge, and heights stop above the status bar.
			if (SPLIT_Vert.Location.X > xTVW)
			{
				int yTVH = NewRect.Bottom - STATUS_Main.Height;
				// Fit the tree, the splitter and the grid to the client area
				ZBFF_Container.Width = xTVW;
				ZBFF_Container.Height = yTVH;
				SPLIT_Vert.Location = new Point(xTVW, 0);
				SPLIT_Vert.Height = yTVH;
				GRID_Content.Location = new Point(NewRect.Right, 0);
				GRID_Content.Width = 0;
				GRID_Content.Height = yTVH;
				Api.UpdateWindow(BF.GetTreeViewHandle());
			}
		}

		//----------------------------------------------------------------------
		// Update the status bar with the current selected path
		//----------------------------------------------------------------------
		private void UpdateStatusMessage()
		{
			STATUS_Msg.Text = BF.GetPath();
		}
	}
}

namespace zExplorer.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The ResourceManager is created on first use and then reused.
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("zExplorer.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// A null culture makes resource lookups use the current UI culture.
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Bitmap corbeille
		{
			get
			{
				object obj = ResourceManager.GetObject("corbeille", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap error
		{
			get
			{
				object obj = ResourceManager.GetObject("error", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap VERT_SPLIT
		{
			get
			{
				object obj = ResourceManager.GetObject("VERT_SPLIT", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
