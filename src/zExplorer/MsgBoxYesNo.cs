/*
 * Shows a two-button question box: the constructor stores a title and message, and on load they
 * fill the caption and label, BF supplies the button texts, and each button gets its DialogResult.
 */
using System;
using System.Windows.Forms;

using Bff;

namespace zExplorer
{
	public partial class MsgBoxYesNo : Form
	{
		private string MsgTitle;
		private string MsgText;

		public MsgBoxYesNo(string TheTitle, string TheMessage)
		{
			// Stored until the form loads, when they go onto the controls that InitializeComponent
			// creates.
			MsgTitle = TheTitle; MsgText  = TheMessage;
			InitializeComponent();
		}

		//----------------------------------------------------------------------
		// MsgBoxYesNo load form
		//----------------------------------------------------------------------
		private void MSGBOX_Load(object sender, EventArgs e)
		{
			this.Text = MsgTitle;
			LIB_Info.Text = MsgText;
			BTN_Yes.Text = BF.BTN_Yes();
			BTN_No.Text = BF.BTN_No();
			// ShowDialog then returns the answer of the button that closes the box.
			BTN_Yes.DialogResult = DialogResult.Yes;
			BTN_No.DialogResult = DialogResult.No;
		}
	}
}
