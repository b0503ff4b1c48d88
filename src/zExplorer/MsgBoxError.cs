/*
 * Shows a modal error dialog: the constructor stores the title and message, and the Load handler
 * copies them into the caption and message area and sets the Ok button's localized text and OK
 * result.
 */
using System;
using System.Windows.Forms;

using Bff;

namespace zExplorer
{
	public partial class MsgBoxError : Form
	{
		public static string MsgTitle;
		public static string MsgText;

		public MsgBoxError(string TheTitle, string TheMessage)
		{
			// Stored before InitializeComponent so Load can read them; the fields are static, so
			// every instance shares the last values set.
			MsgTitle = TheTitle; MsgText  = TheMessage;
			InitializeComponent();
		}

		//----------------------------------------------------------------------
		// MsgBoxError load form
		//----------------------------------------------------------------------
		private void MSGBOX_Load(object sender, EventArgs e)
		{
			this.Text = MsgTitle;
			LIB_Info.Text = MsgText;
			BTN_Ok.Text = BF.BTN_Ok();
			BTN_Ok.DialogResult = DialogResult.OK;
		}

		//----------------------------------------------------------------------
		// Ok button clicked
		//   Close the form
		//----------------------------------------------------------------------
		private void BTN_Ok_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
