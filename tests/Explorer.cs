using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

using Bff;
using Win32;

namespace zExplorer.Tests
{
	//--------------------------------------------------------------------------
	// The program's MAIN_Form, shown with the stand-ins of stubs/, driven as the tree and a user
	// drive it
	//--------------------------------------------------------------------------
	public class Explorer : IDisposable
	{
		public const string Key = @"HKEY_LOCAL_MACHINE\SOFTWARE\zBff";
		public const int BFFN_CLICK_PATH = 2034;
		public const int BFFN_MENU_REQUEST = 2035;
		public const int BFFN_TVDRAGTO = 2038;
		const int TVM_GETEDITCONTROL = 0x110F;

		public MAIN_Form Form = new MAIN_Form();
		// The last box that Answer closed.
		public Form Box;

		// Opens the program on a stored folder (a real path), or with none.
		public Explorer(string Folder)
		{
			Registry.SetValue(Key, "DefaultPathName", Folder == null ? "" : Win(Folder) + "\\");
			Form.Show();
			Settle();
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}

		// The form of a real path that the tree gives: "/tmp/a" is "\tmp\a".
		public static string Win(string Folder)
		{
			return Folder.Replace('/', '\\');
		}

		public static T Field<T>(object Owner, string Name)
		{
			return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
		}

		public T Field<T>(string Name)
		{
			return Field<T>(Form, Name);
		}

		public static void Settle()
		{
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public static bool Until(Func<bool> Done)
		{
			for (DateTime End = DateTime.Now.AddSeconds(10); !Done() && DateTime.Now < End; )
			{
				Settle();
			}
			return Done();
		}

		public TreeView Tree
		{
			get { return (TreeView)Control.FromHandle(BF.GetTreeViewHandle()); }
		}

		public string Status
		{
			get { return Field<ToolStripStatusLabel>("STATUS_Msg").Text; }
		}

		public static string Stored
		{
			get { return (string)Registry.GetValue(Key, "DefaultPathName", null); }
		}

		// The grid's rows as "name | size | extension", in name order.
		public List<string> Rows()
		{
			List<string> Values = new List<string>();
			foreach (DataGridViewRow Row in Field<DataGridView>("GRID_Content").Rows)
			{
				Values.Add(Row.Cells[1].Value + " | " + Row.Cells[2].Value + " | " + Row.Cells[4].Value);
			}
			Values.Sort(StringComparer.Ordinal);
			return Values;
		}

		// A double-click on the grid's row of that file.
		public void Open(string Name)
		{
			DataGridView Grid = Field<DataGridView>("GRID_Content");
			foreach (DataGridViewRow Row in Grid.Rows)
			{
				if ((string)Row.Cells[1].Value == Name)
				{
					typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid,
						new object[] { new DataGridViewCellMouseEventArgs(1, Row.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
				}
			}
			Settle();
		}

		// Drags the splitter by Shift pixels with the mouse.
		public void DragSplitter(int Shift)
		{
			Button Splitter = Field<Button>("SPLIT_Vert");
			foreach (string Event in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
			{
				typeof(Control).GetMethod(Event, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Splitter,
					new object[] { new MouseEventArgs(MouseButtons.Left, 1, Event == "OnMouseDown" ? 0 : Shift, 5, 0) });
			}
			Settle();
		}

		// The tree's drop of one folder item onto another.
		public void Drag(int Folder, int Target)
		{
			BF.DRAGFOLDER Drop = new BF.DRAGFOLDER();
			Drop.Dragfolder = Folder;
			Drop.Targetfolder = Target;
			IntPtr LParam = Marshal.AllocHGlobal(Marshal.SizeOf(Drop));
			Marshal.StructureToPtr(Drop, LParam, false);
			Notify(BFFN_TVDRAGTO, LParam);
			Marshal.FreeHGlobal(LParam);
		}

		// Selects a folder by code, as the tree does when it is told to jump there.
		public void Select(string Folder)
		{
			BF.JumpToPath(BF.GetTreeViewHandle(), Win(Folder));
			Settle();
		}

		// A WM_COMMAND notification of the tree, as zbff.dll sends it.
		public void Notify(int Code, IntPtr LParam)
		{
			object[] Args = { Message.Create(Form.Handle, 0x0111, (IntPtr)((Code << 16) | BF.ID_ZBFF), LParam) };
			typeof(MAIN_Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, Args);
			Settle();
		}

		// A right-click on the selected folder: the folder menu that it opens, or null.
		public ContextMenuStrip OpenMenu()
		{
			ContextMenuStrip Menu = null;
			Notify(BFFN_MENU_REQUEST, IntPtr.Zero);
			foreach (WeakReference Strip in (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips",
				BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
			{
				ContextMenuStrip Shown = Strip.Target as ContextMenuStrip;
				if (Shown != null && Shown.Visible)
				{
					Menu = Shown;
				}
			}
			return Menu;
		}

		public void ClickMenu(int Item)
		{
			ContextMenuStrip Menu = OpenMenu();
			Menu.Items[Item].PerformClick();
			Menu.Close();
			Settle();
		}

		// Types a name in the open label editor and ends the edit.
		public void EditLabel(string Name)
		{
			IntPtr Editor = (IntPtr)Api.SendMessage(BF.GetTreeViewHandle(), TVM_GETEDITCONTROL, 0, 0);
			Control.FromHandle(Editor).Text = Name;
			Tree.SelectedNode.EndEdit(false);
			Settle();
		}

		// The next box that opens is closed with its button of that name.
		public void Answer(string Button)
		{
			System.Windows.Forms.Timer Clicker = new System.Windows.Forms.Timer();
			Clicker.Interval = 100;
			Clicker.Tick += delegate
			{
				foreach (Form Open in Application.OpenForms)
				{
					if (Open != Form && Open.Visible)
					{
						Clicker.Stop();
						Box = Open;
						Field<Button>(Open, Button).PerformClick();
						return;
					}
				}
			};
			Clicker.Start();
		}
	}
}
