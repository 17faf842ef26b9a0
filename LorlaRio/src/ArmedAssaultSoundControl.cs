/*
 * A user control for building named sound profiles: the user lists the .wav and .ogg files of a
 * folder, copies chosen ones into a target list, plays files through the shell, and saves the
 * target list under the name typed in the combo box. All profiles are held in soundprofiles, read
 * from and written whole to LorlaRioConfig.SoundConfigFile with XmlSerializer. The combo box
 * mirrors the profile names, and a change of its selection refills the target list from the
 * matching profile. Paths that no longer exist are dropped from profiles, and the file is
 * rewritten. The Settings property passes the chosen profile name and the last source folder in
 * and out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LorlaRio
{
	public partial class ArmedAssaultSoundControl : UserControl
	{
		#region Properties

		/// <summary>
		/// The profiles in memory; the combo box items and the saved file are both built from this
		/// list.
		/// </summary>
		List<SoundProfile> soundprofiles=new List<SoundProfile>();

		/// <summary>
		/// Message texts are looked up by key in the LorlaRio.Messages resources.
		/// </summary>
		ResourceManager rm = new ResourceManager("LorlaRio.Messages", typeof(ArmedAssaultSoundControl).Assembly);

		#endregion

	    public ArmedAssaultSoundControl()
		{
			InitializeComponent();
			// Profiles are loaded first. SelectedItem is still null here, so the first profile, if
			// there is one, gets selected, and that fills the target list.
			LoadSoundList("");
			// The folder text comes from the Settings.Default binding set up in
			// InitializeComponent.
			ListSourceFiles(source_folder_tbox.Text, source_files_view);
	    }
		
		// Browse for audio folder
		private void cmdBrowse_Click(object sender, EventArgs e)
		{
			SoundBrowser.Description = rm.GetString("select_sound_path") + "(*.wav, *.ogg)";
			// The dialog starts in the current folder only if that folder exists.
			if (Directory.Exists(source_folder_tbox.Text))
				SoundBrowser.SelectedPath = source_folder_tbox.Text;

			if (SoundBrowser.ShowDialog() == DialogResult.OK)
			{
				source_folder_tbox.Text = SoundBrowser.SelectedPath;
				ListSourceFiles(SoundBrowser.SelectedPath,source_files_view);
			}
		}

		private DirectoryInfo sourcedir;
		/// <summary>
		/// The view is cleared first, so a path that does not exist leaves it empty. The .wav files
		/// are listed before the .ogg files. Tag holds the full path, which play and the profile
		/// save read back. The size column is length divided by 1000; for example, 2048 bytes shows
		/// as 2.048, with the current culture's decimal separator.
		/// </summary>
		private void ListSourceFiles(string path,ListView browser)
		{
			browser.Items.Clear();
			if (!Directory.Exists(path))
			{
				return;
			}

			List<FileInfo> fileinfos = new List<FileInfo>();
			// The sourcedir field keeps the folder that was listed last.
			sourcedir = new DirectoryInfo(path);
			fileinfos.AddRange(sourcedir.GetFiles("*.wav"));
			fileinfos.AddRange(sourcedir.GetFiles("*.ogg"));
			foreach (FileInfo file in fileinfos)
			{
				ListViewItem i = browser.Items.Add(file.Name);
				i.SubItems.Add(Convert.ToString(file.Length / 1000.0));
				i.SubItems.Add(file.Extension);
				i.Tag = file.FullName;
			}
			browser.Refresh();
		}

		private void source_folder_tbox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				ListSourceFiles(source_folder_tbox.Text, source_files_view);
		}

		private void add_to_target_Click(object sender, EventArgs e)
		{
			// Each selected source item is added as a copy, and nothing checks for duplicates, so
			// the same file can be added twice.
			foreach (ListViewItem i in source_files_view.SelectedItems)
				target_files_view.Items.Add((ListViewItem)i.Clone());
			target_files_view.Refresh();
		}

		private void remove_file_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem i in target_files_view.SelectedItems)
				target_files_view.Items.Remove(i);
			target_files_view.Refresh();
		}

		private void play_file_Click(object sender, EventArgs e)
		{
			play(source_files_view);
		}

		private void source_files_view_DoubleClick(object sender, EventArgs e)
		{
			play(source_files_view);
		}

		private void play_ingame_file_Click(object sender, EventArgs e)
		{
			play(target_files_view);
		}

		private void target_files_view_DoubleClick(object sender, System.EventArgs e)
		{
			play(target_files_view);
		}

		/// <summary>
		/// Each selected item's Tag path is passed to Process.Start, which opens it with the
		/// shell's associated player. The try wraps the whole loop, so the first failure shows the
		/// error and the remaining selections are not started.
		/// </summary>
		private void play(ListView browser)
		{
			try
			{
				foreach (int i in browser.SelectedIndices)
				{
					Process.Start((string)browser.Items[i].Tag);
				}
			}
			catch (Exception es)
			{
				MessageBox.Show(rm.GetString("no_sound_player") + ":\n" + es.Message, rm.GetString("no_sound_player_short"),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// save sound profile changes
		private void save_file_setting_Click(object sender, EventArgs e)
		{
			// A profile cannot be saved without a name.
			if(cmbSelection.Text=="")
			{
				MessageBox.Show(rm.GetString("enter_profile_name"), "", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			SoundProfile editSoundProfile = null;
			// is there already a with this name?
			foreach(SoundProfile soundprofile in soundprofiles)
			{
				// Names are matched exactly and case-sensitively. If the user declines to
				// overwrite, nothing is saved.
				if(cmbSelection.Text == soundprofile.name)
				{
					if(DialogResult.Yes == MessageBox.Show(rm.GetString("sound_prof_already_exists"), "", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						editSoundProfile = soundprofile; 
						break;
					}
					else
					{ return;}
				}
			}

			// A fresh profile replaces any existing one instead of being edited. It is appended at
			// the end, so overwriting A in A, B, C gives B, C, A.
			SoundProfile newSoundProfile = new SoundProfile();

			newSoundProfile.name = cmbSelection.Text;

			//files
			foreach (ListViewItem i in target_files_view.Items)
			{
				// Convert.ToString turns a null Tag into an empty string.
				newSoundProfile.files.Add(Convert.ToString(i.Tag));
			}

			if(editSoundProfile != null)
				// remove old sound profile
				soundprofiles.Remove(editSoundProfile);

			soundprofiles.Add(newSoundProfile);
			SaveSoundListToFile();
		  }

		private void SaveSoundListToFile()
		{
			// save settings finally
			XmlSerializer serializer = new XmlSerializer(typeof(List<SoundProfile>));
			// FileMode.Create truncates the file, so every save writes the complete list. The
			// combo box is then refilled from it.
			FileStream fsw = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Create);
			serializer.Serialize(fsw, soundprofiles);
			fsw.Close();
			RefreshcmbSelection();
		}

		public void ReloadSoundList()
		{
			LoadSoundList("");
		 }

		/// <summary>
		/// When defaultProfile is "", the earlier selection is kept if its name still exists;
		/// otherwise the first profile is selected.
		/// </summary>
		private void LoadSoundList(string defaultProfile)
		{
			// remember the currently selected profile
			object sel = cmbSelection.SelectedItem;
			XmlSerializer deserializer = new XmlSerializer(typeof(List<SoundProfile>));
			try
			{
				using (FileStream fsr = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Open, FileAccess.Read))
					soundprofiles = (List<SoundProfile>)deserializer.Deserialize(fsr);
				// With no profiles the combo box is emptied and the method returns, so
				// SelectedIndex = 0 below is never set on an empty list, where it would throw.
				if (soundprofiles.Count == 0)
				{
					RefreshcmbSelection();
					return;
				}
		  }
			catch (Exception ex)
			{
				// A missing or unreadable profile file, or XML that does not match, leaves an
				// empty profile list; an unreadable file is kept as .bak, so the next save does
				// not lose its profiles.
				if (File.Exists(LorlaRioConfig.SoundConfigFile))
					File.Copy(LorlaRioConfig.SoundConfigFile, LorlaRioConfig.SoundConfigFile + ".bak", true);
				Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "SoundControl: " + ex.Message);
				soundprofiles = new List<SoundProfile>();
				RefreshcmbSelection();
				return;
			}

			// Paths that no longer exist on disk are removed from the profiles, and the file is
			// rewritten through SaveSoundListToFile.
			List<string> toremovelist = new List<string>();
			foreach (SoundProfile soundprofile in soundprofiles)
			{
				foreach (string file in soundprofile.files)
				{
					if (!File.Exists(file))
					{
						toremovelist.Add(file);
					}
				}
				if (toremovelist.Count > 0)
				{
					foreach (string s in toremovelist)
						soundprofile.files.Remove(s);

					SaveSoundListToFile();
				}
			}
			RefreshcmbSelection();
			if (defaultProfile == "")
			{
				// got an active one?
				if (sel != null && cmbSelection.Items.Contains(sel))
				{
					cmbSelection.SelectedItem = sel;
				}
				else
				{
					// This line is reached only with at least one profile, because the empty case
					// returned earlier.
					cmbSelection.SelectedIndex = 0;
				}
			}
			else
			{
			   if (cmbSelection.Items.Contains(defaultProfile))
					cmbSelection.SelectedItem = defaultProfile;
				else
					cmbSelection.SelectedIndex = 0;
			}
		}

	   /// <summary>
	   /// The target list is rebuilt from the first profile whose name equals the combo text. Its
	   /// size column shows raw bytes, unlike the source list. Missing paths are removed and saved.
	   /// When no profile matches, the list stays empty.
	   /// </summary>
	   private void cmbSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			target_files_view.Items.Clear();
			List<string> toremovelist = new List<string>();
			foreach (SoundProfile soundprofile in soundprofiles)
			{
				if (soundprofile.name == cmbSelection.Text)
				{
					// and the sound files
					foreach (string file in soundprofile.files)
					{
					  if (File.Exists(file))
					  {
						FileInfo f = new FileInfo(file);
						ListViewItem i = target_files_view.Items.Add(f.Name);
						i.Tag = file;
						i.SubItems.Add(Convert.ToString(f.Length));
						i.SubItems.Add(f.Extension);
					}
					else
					{
						toremovelist.Add(file);
					}
				}
				if (toremovelist.Count > 0)
				{
					 foreach (string s in toremovelist)
						 soundprofile.files.Remove(s);

					 SaveSoundListToFile();
				  }
					target_files_view.Refresh();
				return;
				}
			}
			target_files_view.Refresh();
		}

		/// <summary>
		/// Items follow the order of soundprofiles, and a duplicate name appears as two items.
		/// </summary>
		private void RefreshcmbSelection()
		{
			// the selection survives the refill
			object sel = cmbSelection.SelectedItem;
			cmbSelection.Items.Clear();
			foreach (SoundProfile soundprofile in soundprofiles)
			{
				cmbSelection.Items.Add(soundprofile.name);
			}
			if (sel != null && cmbSelection.Items.Contains(sel))
				cmbSelection.SelectedItem = sel;
		}

		private void removeSoundProfile_Click(object sender, EventArgs e)
		{
			if (cmbSelection.Text == "")
			{
				MessageBox.Show(rm.GetString("no_file_selected"), "", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Profiles named like the combo text are removed. Then the selection and the target
			// list are cleared and the file is rewritten.
			for (int i = 0; i < soundprofiles.Count; i++)
			{
				if (soundprofiles[i].name == cmbSelection.Text)
					soundprofiles.RemoveAt(i);
			}
			cmbSelection.Text = "";
			target_files_view.Items.Clear();
			SaveSoundListToFile();
		}

		/// <summary>
		/// The getter leaves lastpath empty unless that folder exists. The setter does not list the
		/// folder's files again; pressing Return in the folder box or double-clicking it does that.
		/// </summary>
		public ArmedAssaultSoundProfile Settings
		{
			get
			{
				ArmedAssaultSoundProfile armedassaultsoundprofile = new ArmedAssaultSoundProfile();

				// finally save the current settings as last one
				armedassaultsoundprofile.Selection = cmbSelection.Text;
				armedassaultsoundprofile.lastpath = "";
				if(Directory.Exists(source_folder_tbox.Text))
					armedassaultsoundprofile.lastpath = source_folder_tbox.Text;
				
				return armedassaultsoundprofile;
			}
			set
			{
				 // load last settings directories
				cmbSelection.Text = value.Selection;
				source_folder_tbox.Text = "";
				if(Directory.Exists(value.lastpath))
					source_folder_tbox.Text = value.lastpath;
			}
		}

		/// <summary>
		/// Double-clicking the folder box lists the typed folder again.
		/// </summary>
		private void source_folder_tbox_DoubleClick(object sender, EventArgs e)
		{
			ListSourceFiles(source_folder_tbox.Text, source_files_view);
		}
	}
}
