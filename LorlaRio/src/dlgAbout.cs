/*
 * Builds a fixed-size about dialog in code that shows the launcher name and the version of the
 * executing assembly. OK closes the dialog with DialogResult.OK, and Enter presses OK because it
 * is the accept button.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LorlaRio
{
	/// <summary>
	/// About dialog: program name and version.
	/// </summary>
	public class dlgAbout : Form
	{
		public dlgAbout()
		{
			Label lblInfo = new Label();
			Button cmdOK = new Button();
			lblInfo.Location = new Point(12, 12);
			lblInfo.Size = new Size(260, 40);
			lblInfo.Text = "lorlaRio Launcher\nVersion " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
			cmdOK.Location = new Point(197, 60);
			cmdOK.Size = new Size(75, 23);
			cmdOK.Text = "OK";
			cmdOK.DialogResult = DialogResult.OK;
			this.AcceptButton = cmdOK;
			this.ClientSize = new Size(284, 95);
			this.Controls.Add(lblInfo);
			this.Controls.Add(cmdOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
		}
	}
}
