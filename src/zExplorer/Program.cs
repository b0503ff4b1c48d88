/*
 * Starts the application: the main form runs only when BF.RegisterBFFClass succeeds; otherwise an
 * error box is shown and Main returns.
 */
using System;
using System.Windows.Forms;

using Bff;

namespace zExplorer
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			if (BF.RegisterBFFClass())
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new MAIN_Form());
			}
			else
			{
				MessageBox.Show("zExplorer is unable to register zBff",
					            "Initialization Error",
					            MessageBoxButtons.OK,
					            MessageBoxIcon.Hand);
			}
		}
	}
}
