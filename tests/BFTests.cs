using System;
using System.IO;
using NUnit.Framework;

using Bff;

namespace zExplorer.Tests
{
	//--------------------------------------------------------------------------
	// The folder rules of BF that the rename, create and move jobs rest on
	//--------------------------------------------------------------------------
	[TestFixture]
	public class BFTests
	{
		[Test]
		public void IsValidNameAcceptsOnlyFreeNamesTheFileSystemTakes()
		{
			string sName = "zExplorer-valid-" + Guid.NewGuid().ToString("N");
			Assert.IsTrue(BF.IsValidName(sName));
			// The probe folder is removed again.
			Assert.IsFalse(Directory.Exists(Path.GetTempPath() + sName));

			Directory.CreateDirectory(Path.GetTempPath() + sName);
			try
			{
				Assert.IsFalse(BF.IsValidName(sName));
				Assert.IsTrue(Directory.Exists(Path.GetTempPath() + sName));
			}
			finally
			{
				Directory.Delete(Path.GetTempPath() + sName);
			}
			// No file system takes a NUL in a name.
			Assert.IsFalse(BF.IsValidName("bad\0name"));
			// A separator would make the probe nest folders, and none is left behind.
			Assert.IsFalse(BF.IsValidName(sName + "\\sub"));
			Assert.IsFalse(Directory.Exists(Path.GetTempPath() + sName));
		}

		[Test]
		public void RenameFolderMovesOrAnswersFalse()
		{
			string sRoot = Path.Combine(Path.GetTempPath(), "zExplorer-rename-" + Guid.NewGuid().ToString("N"));
			string sOld = Path.Combine(sRoot, "old");
			string sNew = Path.Combine(sRoot, "new");
			Directory.CreateDirectory(sOld);
			File.WriteAllText(Path.Combine(sOld, "a.txt"), "a");
			try
			{
				Assert.IsTrue(BF.RenameFolder(sOld, sNew));
				Assert.IsFalse(Directory.Exists(sOld));
				Assert.IsTrue(File.Exists(Path.Combine(sNew, "a.txt")));
				// The source is gone now.
				Assert.IsFalse(BF.RenameFolder(sOld, Path.Combine(sRoot, "other")));
				// The target is taken.
				Directory.CreateDirectory(sOld);
				Assert.IsFalse(BF.RenameFolder(sOld, sNew));
				Assert.IsTrue(Directory.Exists(sOld));
			}
			finally
			{
				Directory.Delete(sRoot, true);
			}
		}
	}
}
