// Stand-in for zbff.dll (the native folder tree control) and for the user32.dll calls of
// src/Win32/Api.cs, for Linux under Mono. The shim stubs/shim.c, built as stubs/bin/zbff.dll and
// stubs/bin/user32.dll, loads this assembly on its first call; Init hands it one delegate for each
// entry point. The tree is a Windows Forms TreeView over the real file system, with its folders
// written as on Windows ("\tmp\docs", the root being "\"), and it sends its parent the WM_COMMAND
// notifications of the real control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Stubs
{
	public static class ZbffStub
	{
		delegate void RegisterFn(string name, IntPtr fn);
		delegate int IntFn();
		delegate void SetPropertyFn(IntPtr hWnd, int item, int value);
		delegate IntPtr PathFn(IntPtr hWnd);
		delegate int HandleFn(IntPtr hWnd);
		delegate void RenameFn(IntPtr hWnd, int item, string folder);
		delegate int ResetFn(IntPtr hWnd, string text, int pidl, int expand);
		delegate int JumpFn(IntPtr hWnd, string folder);
		delegate IntPtr FolderFn(IntPtr hWnd, int item);
		delegate int FileFn(string file);
		delegate int MoveFn(string folder, string target);
		delegate IntPtr BrowserFn(uint exStyle, string folder, uint style, int x, int y, int w, int h, IntPtr parent, int id);
		delegate IntPtr DlgItemFn(IntPtr hWnd, int id);
		delegate int LongFn(IntPtr hWnd, int index);
		delegate int SetLongFn(IntPtr hWnd, int index, int value);
		delegate int MessageFn(IntPtr hWnd, int msg, int wParam, int lParam);
		delegate int TextFn(IntPtr hWnd, IntPtr text, int max);
		delegate int MoveWindowFn(IntPtr hWnd, int x, int y, int w, int h, int repaint);

		const int WM_COMMAND = 0x0111;
		const int TVM_EDITLABEL = 0x110E;
		const int TVM_GETEDITCONTROL = 0x110F;
		const int GWL_STYLE = -16;
		const int TVS_EDITLABELS = 0x0008;
		const int ID_ZBFF = 777;
		const int BFFN_PATH_VALID = 2033;
		const int BFFN_CLICK_PATH = 2034;
		const int BFFN_MENU_REQUEST = 2035;
		const int BFFN_TVLBLEND = 2037;
		const int BFFN_TVDRAGTO = 2038;

		// Kept alive for as long as the shim may call them.
		static Delegate[] entries;
		// Each folder node by its item number, which is never 0.
		static Dictionary<int, TreeNode> items = new Dictionary<int, TreeNode>();
		static int lastItem;
		// The text of the last path answer, which the control keeps until its next one.
		static IntPtr answer;

		public static void Init(IntPtr register)
		{
			if (entries == null)
			{
				entries = new Delegate[] {
					new IntFn(RegisterBFFClass), new SetPropertyFn(Bff_SetProperty), new PathFn(Bff_GetPath),
					new HandleFn(Bff_ClickPath), new RenameFn(Bff_RenameFolder), new ResetFn(Bff_Path),
					new JumpFn(Bff_JumpToPath), new FolderFn(Bff_ClickFolder), new FileFn(Bff_MoveToTray),
					new MoveFn(Bff_FolderMove), new BrowserFn(zBrowser), new DlgItemFn(GetDlgItem),
					new LongFn(GetWindowLong), new SetLongFn(SetWindowLong), new MessageFn(SendMessage),
					new HandleFn(GetWindowTextLength), new TextFn(GetWindowText), new MoveWindowFn(MoveWindow),
					new HandleFn(UpdateWindow), new HandleFn(GetCursorPos) };
			}
			RegisterFn Register = (RegisterFn)Marshal.GetDelegateForFunctionPointer(register, typeof(RegisterFn));
			foreach (Delegate Entry in entries)
			{
				Register(Entry.Method.Name, Marshal.GetFunctionPointerForDelegate(Entry));
			}
		}

		//----------------------------------------------------------------------
		// The control: a panel holding the tree view
		//----------------------------------------------------------------------
		class Browser : Panel
		{
			public TreeView Tree = new TreeView();
			public int Id;
			// Mono hides the label editor before AfterLabelEdit; it still holds the typed text.
			public bool LabelEnding;
			// Back, text, selected back and selected text, in the order of Bff_SetProperty.
			public Color[] Colours = { SystemColors.Window, SystemColors.WindowText, SystemColors.Highlight, SystemColors.HighlightText };

			public Browser(int id)
			{
				Id = id;
				Tree.Dock = DockStyle.Fill;
				Tree.HideSelection = false;
				Tree.AllowDrop = true;
				Tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
				Tree.DrawNode += OnDrawNode;
				Tree.BeforeExpand += delegate(object s, TreeViewCancelEventArgs e) { Fill(e.Node); };
				Tree.MouseUp += OnMouseUp;
				Tree.AfterLabelEdit += OnAfterLabelEdit;
				Tree.ItemDrag += delegate(object s, ItemDragEventArgs e) { Tree.DoDragDrop(e.Item, DragDropEffects.Move); };
				Tree.DragOver += delegate(object s, DragEventArgs e) { e.Effect = DragDropEffects.Move; };
				Tree.DragDrop += OnDragDrop;
				Controls.Add(Tree);
			}

			public void OnAfterSelect(object sender, TreeViewEventArgs e)
			{
				Notify(e.Action == TreeViewAction.Unknown ? BFFN_PATH_VALID : BFFN_CLICK_PATH, IntPtr.Zero);
			}

			void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
			{
				bool Selected = (e.State & TreeNodeStates.Selected) != 0;
				using (Brush Back = new SolidBrush(Colours[Selected ? 2 : 0]))
				{
					e.Graphics.FillRectangle(Back, e.Bounds);
				}
				TextRenderer.DrawText(e.Graphics, e.Node.Text, Tree.Font, e.Bounds, Colours[Selected ? 3 : 1]);
			}

			void OnMouseUp(object sender, MouseEventArgs e)
			{
				TreeNode Node = Tree.GetNodeAt(e.Location);
				if (e.Button == MouseButtons.Right && Node != null)
				{
					Tree.SelectedNode = Node;
					Notify(BFFN_MENU_REQUEST, IntPtr.Zero);
				}
			}

			// The parent reads the typed text from the editor while it still exists; the label
			// itself changes only through Bff_RenameFolder.
			void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
			{
				if (e.Label != null)
				{
					LabelEnding = true;
					Notify(BFFN_TVLBLEND, IntPtr.Zero);
					LabelEnding = false;
				}
				e.CancelEdit = true;
			}

			// lParam points to a DRAGFOLDER {dragged item, target item} for the time of the call.
			void OnDragDrop(object sender, DragEventArgs e)
			{
				TreeNode From = (TreeNode)e.Data.GetData(typeof(TreeNode));
				TreeNode To = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)));
				if (From != null && To != null && From != To)
				{
					IntPtr DragFolder = Marshal.AllocHGlobal(8);
					Marshal.WriteInt32(DragFolder, 0, (int)From.Tag);
					Marshal.WriteInt32(DragFolder, 4, (int)To.Tag);
					Notify(BFFN_TVDRAGTO, DragFolder);
					Marshal.FreeHGlobal(DragFolder);
				}
			}

			// WM_COMMAND with MAKELONG(id, code), through Mono's own message dispatch.
			public void Notify(int code, IntPtr lParam)
			{
				Assembly Forms = typeof(Control).Assembly;
				Type Msg = Forms.GetType("System.Windows.Forms.Msg");
				MethodInfo Send = Forms.GetType("System.Windows.Forms.XplatUI").GetMethod("SendMessage",
					BindingFlags.NonPublic | BindingFlags.Static, null,
					new Type[] { typeof(IntPtr), Msg, typeof(IntPtr), typeof(IntPtr) }, null);
				Send.Invoke(null, new object[] { Parent.Handle, Enum.ToObject(Msg, WM_COMMAND), (IntPtr)((code << 16) | Id), lParam });
			}
		}

		static TreeView Tree(IntPtr hWnd)
		{
			return Control.FromHandle(hWnd) as TreeView;
		}

		// "/tmp/docs/" and "\tmp\docs\" both give "\tmp\docs"; "" and "/" give "\".
		static string WinPath(string folder)
		{
			folder = (folder ?? "").Replace('/', '\\').TrimEnd('\\');
			return folder == "" ? "\\" : folder;
		}

		static string RealPath(string folder)
		{
			return WinPath(folder).Replace('\\', '/');
		}

		static string Label(string folder)
		{
			string Name = folder.Substring(folder.LastIndexOf('\\') + 1);
			return Name == "" ? folder : Name;
		}

		// A folder node gets a blank child until it is expanded, and Fill puts its folders there.
		static TreeNode AddFolder(TreeNodeCollection nodes, string folder)
		{
			TreeNode Node = nodes.Add(folder, Label(folder));
			Node.Tag = ++lastItem;
			items[lastItem] = Node;
			Node.Nodes.Add("");
			return Node;
		}

		static void Fill(TreeNode node)
		{
			if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
			{
				node.Nodes.Clear();
				try
				{
					string[] Folders = Directory.GetDirectories(RealPath(node.Name));
					Array.Sort(Folders, StringComparer.OrdinalIgnoreCase);
					foreach (string Folder in Folders)
					{
						AddFolder(node.Nodes, node.Name.TrimEnd('\\') + "\\" + Path.GetFileName(Folder));
					}
				}
				catch (Exception)
				{
					// An unreadable folder shows no subfolders.
				}
			}
		}

		static void Rename(TreeNode node, string oldFolder, string newFolder)
		{
			if (node.Tag != null)
			{
				node.Name = newFolder + node.Name.Substring(oldFolder.Length);
			}
			foreach (TreeNode Child in node.Nodes)
			{
				Rename(Child, oldFolder, newFolder);
			}
		}

		//----------------------------------------------------------------------
		// zbff.dll
		//----------------------------------------------------------------------
		static int RegisterBFFClass()
		{
			return 1;
		}

		static IntPtr zBrowser(uint exStyle, string folder, uint style, int x, int y, int w, int h, IntPtr parent, int id)
		{
			Control Owner = Control.FromHandle(parent);
			if (Owner == null)
			{
				return IntPtr.Zero;
			}
			Browser Zbff = new Browser(id);
			Zbff.Bounds = new Rectangle(x, y, w, h);
			Owner.Controls.Add(Zbff);
			Bff_Path(Zbff.Tree.Handle, "", 0, 1);
			Bff_JumpToPath(Zbff.Tree.Handle, folder);
			// The start folder is announced once the caller holds the handle, as a posted message
			// would be.
			Zbff.Tree.AfterSelect += Zbff.OnAfterSelect;
			Zbff.BeginInvoke((MethodInvoker)delegate { Zbff.Notify(BFFN_PATH_VALID, IntPtr.Zero); });
			return Zbff.Handle;
		}

		static void Bff_SetProperty(IntPtr hWnd, int item, int value)
		{
			Browser Zbff = Control.FromHandle(hWnd) as Browser;
			if (Zbff != null && item >= 1 && item <= 4)
			{
				Zbff.Colours[item - 1] = ColorTranslator.FromWin32(value);
				Zbff.Tree.BackColor = Zbff.Colours[0];
				Zbff.Tree.ForeColor = Zbff.Colours[1];
				Zbff.Tree.Invalidate();
			}
		}

		static IntPtr Answer(string text)
		{
			Marshal.FreeHGlobal(answer);
			answer = Marshal.StringToHGlobalAnsi(text);
			return answer;
		}

		static IntPtr Bff_GetPath(IntPtr hWnd)
		{
			TreeView TreeView = Tree(hWnd);
			return Answer(TreeView == null || TreeView.SelectedNode == null ? null : TreeView.SelectedNode.Name);
		}

		static int Bff_ClickPath(IntPtr hWnd)
		{
			TreeView TreeView = Tree(hWnd);
			return TreeView == null || TreeView.SelectedNode == null ? 0 : (int)TreeView.SelectedNode.Tag;
		}

		static IntPtr Bff_ClickFolder(IntPtr hWnd, int item)
		{
			TreeNode Node;
			return Answer(items.TryGetValue(item, out Node) ? Node.Name : null);
		}

		static void Bff_RenameFolder(IntPtr hWnd, int item, string folder)
		{
			TreeNode Node;
			if (items.TryGetValue(item, out Node))
			{
				folder = WinPath(folder);
				Rename(Node, Node.Name, folder);
				Node.Text = Label(folder);
			}
		}

		static int Bff_Path(IntPtr hWnd, string text, int pidl, int expand)
		{
			TreeView TreeView = Tree(hWnd);
			if (TreeView == null)
			{
				return 0;
			}
			TreeView.Nodes.Clear();
			items.Clear();
			TreeNode Root = AddFolder(TreeView.Nodes, WinPath(text));
			if (expand == 1)
			{
				Root.Expand();
			}
			return 1;
		}

		// Expands down to the folder, or as far as it exists, and selects it.
		static int Bff_JumpToPath(IntPtr hWnd, string folder)
		{
			TreeView TreeView = Tree(hWnd);
			if (TreeView == null || TreeView.Nodes.Count == 0)
			{
				return 0;
			}
			folder = WinPath(folder);
			TreeNode Node = TreeView.Nodes[0];
			while (Node != null && Node.Name != folder)
			{
				TreeNode Next = null;
				Node.Expand();
				foreach (TreeNode Child in Node.Nodes)
				{
					if (Child.Tag != null && (folder == Child.Name || folder.StartsWith(Child.Name + "\\", StringComparison.Ordinal)))
					{
						Next = Child;
					}
				}
				if (Next == null)
				{
					break;
				}
				Node = Next;
			}
			TreeView.SelectedNode = Node;
			return Node.Name == folder ? 1 : 0;
		}

		static int Bff_FolderMove(string folder, string target)
		{
			try
			{
				string Source = RealPath(folder);
				Directory.Move(Source, Path.Combine(RealPath(target), Path.GetFileName(Source)));
				return 0;
			}
			catch (Exception)
			{
				return 1;
			}
		}

		// The freedesktop.org trash of the user: the item goes to Trash/files, and a .trashinfo
		// in Trash/info tells where it came from.
		static int Bff_MoveToTray(string file)
		{
			string Source = RealPath(file);
			string Trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash");
			string Info = null, Target;
			try
			{
				Directory.CreateDirectory(Path.Combine(Trash, "files"));
				Directory.CreateDirectory(Path.Combine(Trash, "info"));
				// A name already in the trash gets a number: "old", "old.2", "old.3"...
				for (int i = 1; ; i++)
				{
					string Name = Path.GetFileName(Source) + (i == 1 ? "" : "." + i);
					Info = Path.Combine(Trash, "info/" + Name + ".trashinfo");
					Target = Path.Combine(Trash, "files/" + Name);
					if (!File.Exists(Info) && !File.Exists(Target) && !Directory.Exists(Target))
					{
						break;
					}
				}
				File.WriteAllText(Info, "[Trash Info]\nPath=" + Uri.EscapeUriString(Source)
					+ "\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\n");
				if (Directory.Exists(Source))
				{
					Directory.Move(Source, Target);
				}
				else
				{
					File.Move(Source, Target);
				}
				return 0;
			}
			catch (Exception)
			{
				// The .trashinfo of an item that could not be moved goes again.
				if (Info != null)
				{
					File.Delete(Info);
				}
				return 1;
			}
		}

		//----------------------------------------------------------------------
		// user32.dll
		//----------------------------------------------------------------------
		static IntPtr GetDlgItem(IntPtr hWnd, int id)
		{
			Browser Zbff = Control.FromHandle(hWnd) as Browser;
			return Zbff != null && id == ID_ZBFF ? Zbff.Tree.Handle : IntPtr.Zero;
		}

		static int GetWindowLong(IntPtr hWnd, int index)
		{
			TreeView TreeView = Tree(hWnd);
			return index == GWL_STYLE && TreeView != null && TreeView.LabelEdit ? TVS_EDITLABELS : 0;
		}

		static int SetWindowLong(IntPtr hWnd, int index, int value)
		{
			int Previous = GetWindowLong(hWnd, index);
			TreeView TreeView = Tree(hWnd);
			if (index == GWL_STYLE && TreeView != null)
			{
				TreeView.LabelEdit = (value & TVS_EDITLABELS) != 0;
			}
			return Previous;
		}

		static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			TreeView TreeView = Tree(hWnd);
			if (TreeView == null)
			{
				return 0;
			}
			if (msg == TVM_EDITLABEL && TreeView.LabelEdit && items.ContainsKey(lParam))
			{
				items[lParam].BeginEdit();
			}
			if (msg == TVM_EDITLABEL || msg == TVM_GETEDITCONTROL)
			{
				// The editor that Mono's tree view shows over a label.
				Control Editor = (Control)typeof(TreeView).GetField("edit_text_box",
					BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TreeView);
				return Editor != null && (Editor.Visible || ((Browser)TreeView.Parent).LabelEnding) ? (int)Editor.Handle : 0;
			}
			return 0;
		}

		static string WindowText(IntPtr hWnd)
		{
			Control Window = Control.FromHandle(hWnd);
			return Window == null ? "" : Window.Text;
		}

		// Lengths are counted in the UTF-8 bytes that Mono marshals.
		static int GetWindowTextLength(IntPtr hWnd)
		{
			return Encoding.UTF8.GetByteCount(WindowText(hWnd));
		}

		static int GetWindowText(IntPtr hWnd, IntPtr text, int max)
		{
			byte[] Bytes = Encoding.UTF8.GetBytes(WindowText(hWnd));
			int Length = Math.Min(Bytes.Length, max - 1);
			if (Length < 0)
			{
				return 0;
			}
			Marshal.Copy(Bytes, 0, text, Length);
			Marshal.WriteByte(text, Length, 0);
			return Length;
		}

		static int MoveWindow(IntPtr hWnd, int x, int y, int w, int h, int repaint)
		{
			Control Window = Control.FromHandle(hWnd);
			if (Window == null)
			{
				return 0;
			}
			Window.Bounds = new Rectangle(x, y, w, h);
			return 1;
		}

		static int UpdateWindow(IntPtr hWnd)
		{
			Control Window = Control.FromHandle(hWnd);
			if (Window == null)
			{
				return 0;
			}
			Window.Update();
			return 1;
		}

		static int GetCursorPos(IntPtr point)
		{
			Marshal.WriteInt32(point, 0, Cursor.Position.X);
			Marshal.WriteInt32(point, 4, Cursor.Position.Y);
			return 1;
		}
	}
}
