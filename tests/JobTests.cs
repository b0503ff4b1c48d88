/*
 * Runs each job of the program from end to end. Every test makes a fresh folder under the temp
 * path and opens MAIN_Form through Explorer on a stored start folder. It then drives the tree
 * notifications, menus, grid and boxes, and checks the file system, the stored setting, the status
 * text and the tree. SetUp and TearDown bracket each test with that folder and with Thrown, which
 * the fixture-wide thread exception handler fills, so a fault inside a notification fails the test
 * that caused it. A box is answered by arming Explorer.Answer before the call that shows it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

using Bff;

namespace zExplorer.Tests
{
	//--------------------------------------------------------------------------
	// The jobs of the program, each run through MAIN_Form and the stand-ins
	//--------------------------------------------------------------------------
	[TestFixture]
	public class JobTests
	{
		string Root;
		/// <summary>
		/// Read when the fixture object is built, before any test opens a file, so TearDown can put
		/// the current directory back.
		/// </summary>
		string Home = Environment.CurrentDirectory;
		Exception Thrown;

		[TestFixtureSetUp]
		public void CatchThreadExceptions()
		{
			// A fault in a notification that the tree sends is shown here, not in a dialog.
			Application.ThreadException += delegate(object s, System.Threading.ThreadExceptionEventArgs e) { Thrown = e.Exception; };
		}

		[SetUp]
		public void MakeRoot()
		{
			// A GUID in "N" form gives 32 hex digits, so each test gets its own folder and
			// leftovers of a failed run never clash.
			Root = Path.Combine(Path.GetTempPath(), "zExplorer-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			// Cleared for each test, while the handler that sets it is added only once for the
			// whole fixture.
			Thrown = null;
		}

		[TearDown]
		public void RemoveRoot()
		{
			// Opening a file makes its folder the current one.
			Environment.CurrentDirectory = Home;
			Directory.Delete(Root, true);
			// Checked after the delete, so a caught fault fails the test without leaving its
			// folder behind.
			Assert.IsNull(Thrown);
		}

		[Test]
		public void StartOpensTheStoredFolderOrTheRoot()
		{
			using (Explorer Explorer = new Explorer(null))
			{
				// With an empty stored folder the program starts at the root, which the tree
				// writes as "\".
				Assert.AreEqual("\\", Explorer.Status);
				Assert.AreEqual("\\", BF.GetPath());
			}
			File.WriteAllText(Path.Combine(Root, "a.txt"), "a");
			File.WriteAllText(Path.Combine(Root, "b.dat"), "b");
			using (Explorer Explorer = new Explorer(Root))
			{
				Assert.AreEqual(Explorer.Win(Root), Explorer.Status);
				// The grid fills only after the start folder is announced by a call the tree
				// queues with BeginInvoke, so the rows are awaited for up to ten seconds.
				Assert.IsTrue(Explorer.Until(() => Explorer.Rows().Count == 2));
				// One-byte files show as 1 Kb, and the extension column drops the dot.
				CollectionAssert.AreEqual(new[] { "a.txt | 1 Kb | txt", "b.dat | 1 Kb | dat" }, Explorer.Rows());
			}
		}

		[Test]
		public void BrowseListsTheFilesAndStoresOnlyAUsersSelection()
		{
			string Docs = Path.Combine(Root, "docs");
			Directory.CreateDirectory(Path.Combine(Docs, "sub"));
			File.WriteAllBytes(Path.Combine(Docs, "empty.dat"), new byte[0]);
			File.WriteAllBytes(Path.Combine(Docs, "Small.TXT"), new byte[500]);
			File.WriteAllBytes(Path.Combine(Docs, "big.tar.gz"), new byte[1536]);
			File.WriteAllBytes(Path.Combine(Docs, "README"), new byte[1024]);
			using (Explorer Explorer = new Explorer(Root))
			{
				// JumpToPath selects with no user action, so the tree reports a valid path rather
				// than a click.
				Explorer.Select(Docs);
				// The expected sizes fix the rounding: 0 bytes gives 0 Kb, 500 gives 1, and both
				// 1024 and 1536 give 2. Extensions are lower-cased and taken after the last dot,
				// "sub" gives no row, and Rows sorts ordinally, capitals first.
				CollectionAssert.AreEqual(new[] { "README | 2 Kb | ", "Small.TXT | 1 Kb | txt", "big.tar.gz | 2 Kb | gz", "empty.dat | 0 Kb | dat" },
					Explorer.Rows());
				// A selection by code stores nothing.
				Assert.AreEqual(Explorer.Win(Root) + "\\", Explorer.Stored);
				Assert.AreEqual(Explorer.Win(Root), Explorer.Status);
				Image Shown = (Image)Explorer.Field<DataGridView>("GRID_Content").Rows[0].Cells[0].Value;
				// Sent straight to WndProc, as if the user had clicked the selected folder.
				Explorer.Notify(Explorer.BFFN_CLICK_PATH, IntPtr.Zero);
				// The refresh releases the icons of the rows that it replaces.
				Assert.Throws<ArgumentException>(() => { int Width = Shown.Width; });
				// A user's selection is stored with a trailing backslash, while the status shows
				// it without one.
				Assert.AreEqual(Explorer.Win(Docs) + "\\", Explorer.Stored);
				Assert.AreEqual(Explorer.Win(Docs), Explorer.Status);
			}
		}

		[Test]
		public void OpenStartsTheFileOrTellsThereIsNoAssociation()
		{
			// The script runs in the folder that is shown.
			File.WriteAllText(Path.Combine(Root, "run.sh"), "#!/bin/sh\ntouch ran\n");
			// Made executable so that opening it runs it; the script writes "ran" into the current
			// directory.
			Process.Start("chmod", "+x " + Path.Combine(Root, "run.sh")).WaitForExit();
			File.WriteAllText(Path.Combine(Root, "note.txt"), "n");
			using (Explorer Explorer = new Explorer(Root))
			{
				Explorer.Open("run.sh");
				// The started process runs on its own, so its file is awaited.
				Assert.IsTrue(Explorer.Until(() => File.Exists(Path.Combine(Root, "ran"))));
				// Armed before the call that shows the box, since the timer clicks in the first
				// other visible form; Box then holds that form for the check below.
				Explorer.Answer("BTN_Ok");
				Explorer.Open("note.txt");
				// The message names the file in capitals.
				StringAssert.Contains("'NOTE.TXT'", Explorer.Field<Button>(Explorer.Box, "LIB_Info").Text);
			}
		}

		[Test]
		public void CreateMakesNewFolderAndNamesItAsTyped()
		{
			string Docs = Path.Combine(Root, "docs");
			string Created = Path.Combine(Docs, "New folder");
			string Named = Path.Combine(Docs, "zExplorer Reports");
			Directory.CreateDirectory(Docs);
			using (Explorer Explorer = new Explorer(Docs))
			{
				// Item 0 is the create entry: the new folder is made, selected and opened for
				// label editing.
				Explorer.ClickMenu(0);
				Assert.IsTrue(Directory.Exists(Created));
				Assert.AreEqual(Explorer.Win(Created), BF.GetPath());
				Assert.IsTrue(Explorer.Tree.SelectedNode.IsEditing);
				// EditLabel puts the text in the tree's editor and ends the edit; the folder is
				// then renamed on disk and in the tree, and the created name is gone.
				Explorer.EditLabel("zExplorer Reports");
				Assert.IsFalse(Directory.Exists(Created));
				Assert.IsTrue(Directory.Exists(Named));
				Assert.AreEqual("zExplorer Reports", Explorer.Tree.SelectedNode.Text);
				// An existing "New folder" is not reused: nothing is selected or edited.
				Directory.CreateDirectory(Path.Combine(Named, "New folder"));
				Explorer.ClickMenu(0);
				Assert.AreEqual(Explorer.Win(Named), BF.GetPath());
				Assert.IsFalse(Explorer.Tree.SelectedNode.IsEditing);
			}
		}

		[Test]
		public void RenameTakesOnlyAFreeName()
		{
			string Old = Path.Combine(Root, "old");
			string Taken = Path.Combine(Root, "taken");
			string Renamed = Path.Combine(Root, "zExplorer Renamed");
			Directory.CreateDirectory(Old);
			Directory.CreateDirectory(Taken);
			using (Explorer Explorer = new Explorer(Old))
			{
				Explorer.ClickMenu(1);
				// Leading and trailing blanks are trimmed from the typed name.
				Explorer.EditLabel(" zExplorer Renamed ");
				CollectionAssert.AreEquivalent(new[] { Renamed, Taken }, Directory.GetDirectories(Root));
				Assert.AreEqual("zExplorer Renamed", Explorer.Tree.SelectedNode.Text);
				Assert.AreEqual(Explorer.Win(Renamed), BF.GetPath());
				Assert.AreEqual(Explorer.Win(Renamed), Explorer.Win(Explorer.Stored));
				Assert.AreEqual(Explorer.Win(Renamed), Explorer.Status);
				// A blank name, a taken one, and one that differs from a taken name only in case
				// each leave both folders and the label unchanged.
				foreach (string Name in new[] { "  ", "taken", "TAKEN" })
				{
					Explorer.ClickMenu(1);
					Explorer.EditLabel(Name);
					CollectionAssert.AreEquivalent(new[] { Renamed, Taken }, Directory.GetDirectories(Root));
					Assert.AreEqual("zExplorer Renamed", Explorer.Tree.SelectedNode.Text);
				}
			}
		}

		[Test]
		public void DeleteAsksThenMovesTheFolderToTheTrash()
		{
			string Old = Path.Combine(Root, "old");
			string Data = Path.Combine(Root, "data");
			Directory.CreateDirectory(Old);
			File.WriteAllText(Path.Combine(Old, "f.txt"), "f");
			// The stub's trash lies under LocalApplicationData, which on Linux follows this
			// variable, so the trash is made inside Root and removed with it.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Data);
			using (Explorer Explorer = new Explorer(Old))
			{
				// The first confirmation is refused, so the folder and the selection stay.
				Explorer.Answer("BTN_No");
				Explorer.ClickMenu(2);
				Assert.IsTrue(File.Exists(Path.Combine(Old, "f.txt")));
				Assert.AreEqual(Explorer.Win(Old), BF.GetPath());
				Explorer.Answer("BTN_Yes");
				Explorer.ClickMenu(2);
				Assert.IsFalse(Directory.Exists(Old));
				Assert.IsTrue(File.Exists(Path.Combine(Data, "Trash/files/old/f.txt")));
				// After the move to the trash, the parent folder is selected.
				Assert.AreEqual(Explorer.Win(Root), BF.GetPath());
			}
		}

		[Test]
		public void MoveDropsAFolderIntoAnotherOrLeavesTheTree()
		{
			string Source = Path.Combine(Root, "src");
			string Target = Path.Combine(Root, "dst");
			string Moved = Path.Combine(Target, "src");
			Directory.CreateDirectory(Source);
			Directory.CreateDirectory(Target);
			File.WriteAllText(Path.Combine(Source, "f.txt"), "f");
			using (Explorer Explorer = new Explorer(Source))
			{
				// ClickPath gives the item number of the selected node, which is what the drop
				// notification carries.
				int SourceItem = BF.ClickPath(BF.GetTreeViewHandle());
				Explorer.Select(Target);
				Explorer.Drag(SourceItem, BF.ClickPath(BF.GetTreeViewHandle()));
				Assert.IsTrue(File.Exists(Path.Combine(Moved, "f.txt")));
				Assert.IsFalse(Directory.Exists(Source));
				Assert.AreEqual(Explorer.Win(Moved), BF.GetPath());
				// A folder can't go inside itself.
				int MovedItem = BF.ClickPath(BF.GetTreeViewHandle());
				Explorer.Select(Target);
				// Dropping dst onto its own child dst\src is refused: the folders stay as they
				// are, and dst stays selected.
				Explorer.Drag(BF.ClickPath(BF.GetTreeViewHandle()), MovedItem);
				Assert.IsTrue(Directory.Exists(Moved));
				Assert.AreEqual(Explorer.Win(Target), BF.GetPath());
			}
		}

		[Test]
		public void SplitterResizesBothPanesAndKeepsThemInside()
		{
			using (Explorer Explorer = new Explorer(Root))
			{
				Panel Tree = Explorer.Field<Panel>("ZBFF_Container");
				DataGridView Grid = Explorer.Field<DataGridView>("GRID_Content");
				Button Splitter = Explorer.Field<Button>("SPLIT_Vert");
				int TreeWidth = Tree.Width, GridWidth = Grid.Width, GridLeft = Grid.Left;
				// Mouse down at x 0, then move and up at x 30, relative to the splitter.
				Explorer.DragSplitter(30);
				Assert.AreEqual(TreeWidth + 30, Tree.Width);
				Assert.AreEqual(GridWidth - 30, Grid.Width);
				Assert.AreEqual(GridLeft + 30, Grid.Left);
				// The tree control follows the width of its container.
				Assert.AreEqual(Tree.Width, Control.FromHandle(BF.CtrlHandle).Width);
				// The tree stays wider than 80 pixels.
				Explorer.DragSplitter(80 - Splitter.Left);
				// That drag would have brought the splitter to x 80, so the width from the first
				// drag stays.
				Assert.AreEqual(TreeWidth + 30, Tree.Width);
				// A window narrower than the tree keeps the splitter inside.
				Explorer.Form.ClientSize = new Size(150, 300);
				Explorer.Settle();
				// At 150 pixels wide, the splitter sits flush with the right edge and the tree
				// control shrinks to the splitter's left.
				Assert.AreEqual(Explorer.Form.ClientSize.Width - Splitter.Width, Splitter.Left);
				Assert.AreEqual(Splitter.Left, Control.FromHandle(BF.CtrlHandle).Width);
			}
		}

		// Run once as it is and once with LANG=fr_FR.UTF-8 (Makefile).
		[Test]
		public void TextsFollowTheRegion()
		{
			// Set by the run itself, so the test checks the texts of whichever language the run
			// uses.
			bool French = (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("fr_FR");
			string Old = Path.Combine(Root, "old");
			Directory.CreateDirectory(Old);
			File.WriteAllText(Path.Combine(Old, "note.txt"), "n");
			using (Explorer Explorer = new Explorer(Old))
			{
				ContextMenuStrip Menu = Explorer.OpenMenu();
				CollectionAssert.AreEqual(French
					? new[] { "Créer un Nouveau dossier", "Renommer le dossier", "Supprimer le dossier" }
					: new[] { "Create new folder", "Rename this folder", "Delete this folder" },
					new[] { Menu.Items[0].Text, Menu.Items[1].Text, Menu.Items[2].Text });
				// OpenMenu leaves the menu shown, so it is closed before ClickMenu opens it again.
				Menu.Close();
				Explorer.Answer("BTN_No");
				Explorer.ClickMenu(2);
				// The title and the message follow the same region, and the folder name appears in
				// capitals.
				Assert.AreEqual(French ? "Confirmation de la suppression du dossier" : "Remove folder confirmation", Explorer.Box.Text);
				StringAssert.StartsWith(French ? "Voulez-vous vraiment supprimer le dossier 'OLD'" : "Do you really want to remove the folder 'OLD'",
					Explorer.Field<Label>(Explorer.Box, "LIB_Info").Text);
				Assert.AreEqual(French ? "Oui" : "Yes", Explorer.Field<Button>(Explorer.Box, "BTN_Yes").Text);
				Assert.AreEqual(French ? "Non" : "No", Explorer.Field<Button>(Explorer.Box, "BTN_No").Text);
				Explorer.Answer("BTN_Ok");
				Explorer.Open("note.txt");
				Assert.AreEqual(French ? "Erreur" : "Error", Explorer.Box.Text);
				StringAssert.StartsWith(French ? "Il n'y a pas d'application associée" : "There is no program association",
					Explorer.Field<Button>(Explorer.Box, "LIB_Info").Text);
			}
		}
	}
}
