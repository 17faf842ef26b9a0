/*
 * Builds a settings page in code: a group box holding a text box for an executable path, a "..."
 * browse button and a text box for command-line parameters. The Settings property copies both
 * texts into a new ExternalApplicationProfile on each get, and writes them back into the boxes on
 * set, so the page keeps no profile object of its own. The browse button changes the path box only
 * when the open-file dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRio
{
	/// <summary>
	/// Settings panel for the external application started before the game.
	/// </summary>
	public class ExternalApplicationControl : UserControl
	{
		private GroupBox groupBox1 = new GroupBox();
		private Label label1 = new Label();
		private TextBox path_tbox = new TextBox();
		private Button path_select = new Button();
		private Label label2 = new Label();
		private TextBox parameters_tbox = new TextBox();
		private OpenFileDialog openFileDialog = new OpenFileDialog();

		public ExternalApplicationControl()
		{
			// sizes first: anchored controls keep their distances to the parent's size at the time they are added
			this.Size = new Size(432, 300);
			groupBox1.Location = new Point(3, 3);
			groupBox1.Size = new Size(426, 125);
			label1.Location = new Point(10, 25);
			label1.Size = new Size(300, 15);
			label1.Text = "Executable";
			path_tbox.Location = new Point(10, 43);
			path_tbox.Size = new Size(370, 20);
			// Anchored left and right, the box widens with the group box, while the button
			// anchored only to the right moves along with that edge.
			path_tbox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			path_select.Location = new Point(386, 41);
			path_select.Size = new Size(30, 23);
			path_select.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			path_select.Text = "...";
			path_select.Click += new EventHandler(path_select_Click);
			label2.Location = new Point(10, 73);
			label2.Size = new Size(300, 15);
			label2.Text = "Parameters";
			parameters_tbox.Location = new Point(10, 91);
			parameters_tbox.Size = new Size(406, 20);
			parameters_tbox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			groupBox1.Controls.AddRange(new Control[] { label1, path_tbox, path_select, label2, parameters_tbox });
			groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			groupBox1.Text = "External application";
			openFileDialog.Filter = "Executables|*.exe;*.bat;*.cmd|All files|*.*";
			this.Controls.Add(groupBox1);
		}

		public ExternalApplicationProfile Settings
		{
			get
			{
				// Each get builds a fresh profile, so changing the returned object does not change
				// the page.
				ExternalApplicationProfile settings = new ExternalApplicationProfile();
				settings.ExternalApplicationExecutable = path_tbox.Text;
				settings.Parameters = parameters_tbox.Text;
				return settings;
			}
			set
			{
				// The value must not be null; its two strings are copied straight into the boxes.
				path_tbox.Text = value.ExternalApplicationExecutable;
				parameters_tbox.Text = value.Parameters;
			}
		}

		private void path_select_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				path_tbox.Text = openFileDialog.FileName;
			}
		}
	}
}
