/*
 * Wraps a native folder-tree control from zbff.dll with its message ids, property ids and entry
 * points, and adds helpers that find the tree view and copy its ANSI text into managed strings.
 * Those helpers rely on the shared static CtrlHandle, which must be set to the host window before
 * GetTreeViewHandle, GetPath or GetTreeViewFolder is called. UI strings are chosen on each call:
 * French when the current region is FR, English otherwise. File-system helpers probe a folder name
 * and rename a folder.
 */
using System;
using System.Runtime.InteropServices;

namespace Bff
{
	internal class BF
	{
		public struct DRAGFOLDER
		{
			public int Dragfolder;
			public int Targetfolder;
		}

		private const string zBff = "zbff.dll";
		/// <summary>
		/// Child window id that GetTreeViewHandle looks up inside the window held in CtrlHandle.
		/// </summary>
		public const int ID_ZBFF = 777;

		public const int WM_USER = 0x0400;

		/// <summary>
		/// The ids sit above WM_USER so they stay clear of system messages; for example, Bff_Path
		/// is 0x0400 + 1002 = 2026.
		/// </summary>
		public const int Bff_Path = WM_USER + 1002;
		public const int Bff_JumpToPath = WM_USER + 1004;
		public const int Bff_Ready = WM_USER + 1009;
		public const int Bff_SelChange = WM_USER + 1010;
		public const int Bff_RightClick = WM_USER + 1011;
		public const int Bff_BeginLabelEdit = WM_USER + 1012;
		public const int Bff_EndLabelEdit = WM_USER + 1013;
		public const int Bff_MoveFolder = WM_USER + 1014;
		public const int Bff_PrivateMessage = WM_USER + 1015;

		/// <summary>
		/// Property ids passed as Item to SetProperty.
		/// </summary>
		public const int Bff_ColorBackTreeView = 1;
		public const int Bff_ColorTextTreeView = 2;
		public const int Bff_ColorBackSelected = 3;
		public const int Bff_ColorTextSelected = 4;

		public const string Bff_RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\zBff";
		public const string Bff_RegistryPath = "DefaultPathName";

		/// <summary>
		/// Host window shared by every tree-view helper below; it stays IntPtr.Zero until a caller
		/// sets it.
		/// </summary>
		private static IntPtr ctrlhandle = IntPtr.Zero;
		public static IntPtr CtrlHandle
		{
			get{return ctrlhandle;}
			set{ctrlhandle = value;}
		}
		#region DLL Imports
		[DllImport(BF.zBff, EntryPoint = "RegisterBFFClass")]
		public static extern bool RegisterBFFClass();

		[DllImport(BF.zBff, EntryPoint = "Bff_SetProperty")]
		public static extern void SetProperty(IntPtr hWnd, int Item, int value);

		// The control keeps the text that Bff_GetPath and Bff_ClickFolder return, so the callers
		// copy it and never free it.
		[DllImport(BF.zBff, EntryPoint = "Bff_GetPath")]
		public static extern IntPtr Bff_GetPath(
			IntPtr hWnd);

		/// <summary>
		/// The int it returns is the item id that GetTreeViewFolder passes on to ClickFolder.
		/// </summary>
		[DllImport(BF.zBff, EntryPoint = "Bff_ClickPath")]
		public static extern int ClickPath(
			IntPtr hTreeView);

		[DllImport(BF.zBff, EntryPoint = "Bff_RenameFolder")]
		public static extern void RenameFolder(
			IntPtr hWnd, 
			int Item,
			string zFolder);

		[DllImport(BF.zBff, EntryPoint = "Bff_Path")]
		public static extern int ResetPath(
			IntPtr hTreeView, 
			string PathAsText,
			int PathAsPIDL, 
			int ExpandItem);

		[DllImport(BF.zBff, EntryPoint = "Bff_JumpToPath")]
		public static extern int JumpToPath(
			IntPtr hTreeView, 
			string sFolderName);

		[DllImport(BF.zBff, EntryPoint = "Bff_ClickFolder")]
		public static extern IntPtr ClickFolder(
			IntPtr hTreeView,
			int	FolderItem);

		[DllImport(BF.zBff, EntryPoint = "Bff_MoveToTray")]
		public static extern int MoveToTray(
			string sFile);

		[DllImport(BF.zBff, EntryPoint = "Bff_FolderMove")]
		public static extern int FolderMove(
			string sDragfolder, 
			string sTargetfolder);

		[DllImport(BF.zBff, EntryPoint = "zBrowser")]
		public static extern IntPtr zBrowser(
			uint ExStyle, 
			string zDefaultPathName,
			uint Style, 
			int x, 
			int y, 
			int w, 
			int h, 
			IntPtr parent,
			int ID);
		#endregion

		/// <summary>
		/// Only the region name is checked, so a French-speaking user whose region is BE or CA gets
		/// English text.
		/// </summary>
		public static bool IsFR()
		{
			bool bFrench = false;
			if(System.Globalization.RegionInfo.CurrentRegion.Name == "FR")
			{
				bFrench = true;
			}
			return bFrench;
		}
		public static string NewFolder()
		{
			string sText = "New folder";
			if(IsFR())
			{
				sText = "Nouveau dossier";
			}
			return sText;
		}
		public static string DeleteFolderMsg()
		{
			// The '@' marks where the folder name goes; this method leaves it in place.
			string sText = "Do you really want to remove the folder '@' and send its whole "
				+ "content to tray?";
			if(IsFR())
			{
				sText = "Voulez-vous vraiment supprimer le dossier '@' et envoyer "
					+"l'ensemble de son contenu dans la corbeille ?";
			}
			return sText;
		}
		public static string DeleteFolderCaption()
		{
			string sText = "Remove folder confirmation";
			if(IsFR())
			{
				sText = "Confirmation de la suppression du dossier";
			}
			return sText;
		}

		public static string ErrorCaption()
		{
			string sText = "Error";
			if(IsFR())
			{
				sText = "Erreur";
			}
			return sText;
		}
		public static string NoFileAssociationMsg()
		{
			string sText = "There is no program association for the file '@'.";
			if(IsFR())
			{
				sText = "Il n'y a pas d'application associée au fichier '@'.";
			}
			return sText;
		}
		public static string MenuItemCreate()
		{
			string sText = "Create new folder";
			if(IsFR())
			{
				sText = "Créer un Nouveau dossier";
			}
			return sText;
		}
		public static string MenuItemRename()
		{
			string sText = "Rename this folder";
			if(IsFR())
			{
				sText = "Renommer le dossier";
			}
			return sText;
		}
		public static string MenuItemDelete()
		{
			string sText = "Delete this folder";
			if(IsFR())
			{
				sText = "Supprimer le dossier";
			}
			return sText;
		}
		public static string BTN_Yes()
		{
			string sText = "Yes";
			if(IsFR())
			{
				sText = "Oui";
			}
			return sText;
		}
		public static string BTN_No()
		{
			string sText = "No";
			if(IsFR())
			{
				sText = "Non";
			}
			return sText;
		}
		public static string BTN_Ok()
		{
			string sText = "Ok";
			if(IsFR())
			{
				sText = "Ok";
			}
			return sText;
		}
		public static IntPtr GetTreeViewHandle()
		{
			// Looks up child id 777 in the host window, so the result depends on CtrlHandle having
			// been set.
			return Win32.Api.GetDlgItem(BF.CtrlHandle, BF.ID_ZBFF);
		}
		public static string GetPath()
		{
			// The ANSI text the control owns is copied into a new managed string.
			return Marshal.PtrToStringAnsi(Bff_GetPath(GetTreeViewHandle()));
		}
		/// <summary>
		/// Checks a name by creating it as a real folder under the temp path. The name is valid
		/// only if it holds no separator, no folder of that name already exists there, and Create
		/// does not throw. For example, "Docs" leads to temp\Docs being created and then deleted,
		/// which returns true.
		/// </summary>
		public static bool IsValidName(string sNameToCheck)
		{
			// Create folder into temporary path
			string sPath = System.IO.Path.GetTempPath() + sNameToCheck;
			bool isValid = true;
			try
			{
				System.IO.DirectoryInfo DI = new System.IO.DirectoryInfo(sPath);
				// A folder name holds no separator; the probe would create nested folders for it.
				if(sNameToCheck.IndexOfAny(new char[] {'\\', '/'}) > -1 || DI.Exists)
				{
					isValid = false;
					// Returning here skips the delete, so an existing folder of that name is left
					// alone.
					return isValid;
				}
				DI.Create();
			}
			catch
			{
				isValid = false;
			}
			if(isValid)
			{
				// do not forget clean up
				System.IO.Directory.Delete(sPath);
			}
			return isValid;
		}
		/// <summary>
		/// Any exception from Move, such as a target that already exists, becomes false.
		/// </summary>
		public static bool RenameFolder(string sOldName, string sNewName)
		{
			bool Success = true;
			try
			{
				System.IO.Directory.Move(sOldName, sNewName);
			}
			catch
			{
				Success = false;
			}
			return Success;
		}
		public static string GetTreeViewFolder(int FolderItem)
		{
			// An item of 0 means the item that ClickPath reports for the tree view is used
			// instead.
			if(FolderItem == 0)
			{
				FolderItem = ClickPath(GetTreeViewHandle());
			}
			return Marshal.PtrToStringAnsi(ClickFolder(GetTreeViewHandle(),FolderItem));
		}
	}
}
