using System;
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
			Root = Path.Combine(Path.GetTempPath(), "zExplorer-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			Thrown = null;
		}

		[TearDown]
		public void RemoveRoot()
		{
			Directory.Delete(Root, true);
			Assert.IsNull(Thrown);
		}

		[Test]
		public void StartOpensTheStoredFolderOrTheRoot()
		{
			using (Explorer Explorer = new Explorer(null))
			{
				Assert.AreEqual("\\", Explorer.Status);
				Assert.AreEqual("\\", BF.GetPath());
			}
			File.WriteAllText(Path.Combine(Root, "a.txt"), "a");
			File.WriteAllText(Path.Combine(Root, "b.dat"), "b");
			using (Explorer Explorer = new Explorer(Root))
			{
				Assert.AreEqual(Explorer.Win(Root), Explorer.Status);
				Assert.IsTrue(Explorer.Until(() => Explorer.Column(1).Count == 2));
				CollectionAssert.AreEqual(new[] { "a.txt", "b.dat" }, Explorer.Column(1));
			}
		}
	}
}
