/*
 * A user control that keeps named sound profiles, each a list of sound file paths, in the XML file
 * at LorlaRioConfig.SoundConfigFile. The left view lists .wav and .ogg files from a chosen folder,
 * and selected entries can be copied into the right view. The save button stores the right view
 * under the name typed in the combo box. Choosing a profile fills the right view from the shared
 * soundprofiles list, which loading, saving and deleting all work on, and each save rewrites the
 * whole file and refills the combo box. Playback hands each file path to the operating system.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorlaRio
{
    public partial class ArmedAssault2SoundControl : UserControl
    {
        // stores all sound profiles from sounds.xml
        List<SoundProfile> soundprofiles = new List<SoundProfile>();
        /// <summary>
        /// Looks up user-facing text by key, such as "select_sound_path", from the
        /// LorlaRio.Messages resources of this assembly.
        /// </summary>
        ResourceManager rm = new ResourceManager("LorlaRio.Messages", typeof(ArmedAssault2SoundControl).Assembly);
        /// <summary>
        /// Holds the folder last listed by ListSourceFiles; it is set only when that folder exists.
        /// </summary>
        DirectoryInfo sourcedir;
        
        public ArmedAssault2SoundControl()
        {
            // This has to run first because LoadSoundList and ListSourceFiles use the combo box
            // and list views it creates, and the folder box text comes from the bound
            // SoundfileSourceFolder setting.
            InitializeComponent();

            // load sound lists
            LoadSoundList("");

            // refresh file lists
            ListSourceFiles(this.source_folder_tbox.Text, this.source_files_view);
        }

        // manual sound path selection
        void cmdBrowse_Click(object sender, EventArgs e)
        {
            // The description joins localized text with a hint about file types; the dialog itself
            // only picks a folder.
            SoundBrowser.Description = rm.GetString("select_sound_path") + "(*.wav, *.ogg)";

            // The dialog starts in the current folder only if that folder exists, so a stale or
            // mistyped path is not passed to it.
            if (Directory.Exists(this.source_folder_tbox.Text))
                    SoundBrowser.SelectedPath = this.source_folder_tbox.Text;

            if ( DialogResult.OK == SoundBrowser.ShowDialog() )
            {
                // The OnPropertyChanged binding also writes this path back into the
                // SoundfileSourceFolder setting.
                source_folder_tbox.Text = SoundBrowser.SelectedPath;
                ListSourceFiles(SoundBrowser.SelectedPath, source_files_view);
            }
        }

        // populate source file view with all .ogg and .wav files from a given path
        void ListSourceFiles(string path, ListView browser)
        {
            // The view is cleared before the existence check, so a missing path leaves it empty
            // rather than showing the previous folder's files.
            browser.Items.Clear();

            if (!Directory.Exists(path))
                return;

            List<FileInfo> sounds = new List<FileInfo>();
            sourcedir = new DirectoryInfo(path);
            // The two GetFiles calls place all .wav files before any .ogg files, and neither
            // searches subfolders.
            sounds.AddRange(sourcedir.GetFiles("*.wav"));
            sounds.AddRange(sourcedir.GetFiles("*.ogg"));


            foreach (FileInfo fi in sounds)
            {
                ListViewItem lvi = browser.Items.Add(fi.Name);
                // The size column shows Length divided by 1000.0, so a 2048-byte file shows as
                // 2.048.
                lvi.SubItems.Add(Convert.ToString(fi.Length / 1000.0));
                lvi.SubItems.Add(fi.Extension);
                // Tag keeps the full path; play and save_file_setting_Click read it rather than
                // the displayed name.
                lvi.Tag = fi.FullName;
            }
            
            browser.Refresh();
        }

        void source_folder_tbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return reloads the list for whatever path has been typed.
            if (e.KeyCode == Keys.Return)
            {
                ListSourceFiles(this.source_folder_tbox.Text, source_files_view);
            }
        }

        void add_to_target_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in source_files_view.SelectedItems)
            {
                // Clone copies text, subitems and Tag, so the file can appear in both views;
                // adding the same selection twice adds it twice.
                target_files_view.Items.Add((ListViewItem) lvi.Clone());
            }
            target_files_view.Refresh();
        }

        void remove_file_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in target_files_view.SelectedItems)
            {
                // Only the view changes here; the stored profile stays the same until the save
                // button is clicked.
                target_files_view.Items.Remove(lvi);
            }
            target_files_view.Refresh();
        }

        void play_file_Click(object sender, EventArgs e)
        {
            play(source_files_view);
        }

        void source_files_view_DoubleClick(object sender, EventArgs e)
        {
            play(source_files_view);
        }

        void play_ingame_file_Click(object sender, EventArgs e)
        {
            play(target_files_view);
        }


        void target_files_view_DoubleClick(object sender, EventArgs e)
        {
            play(target_files_view);
        }

        

        void play(ListView browser)
        {
            try
            {
                // Process.Start with a file path opens the file in the application the system
                // associates with its extension; the first failure ends the loop and shows one
                // message.
                foreach (int i in browser.SelectedIndices)
                    Process.Start((string)browser.Items[i].Tag);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(rm.GetString("no_sound_player") + ":\n" + ex.Message, rm.GetString("no_sound_player_short"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void save_file_setting_Click(object sender, EventArgs e)
        {
            // An empty profile name stops the save with a warning.
            if (cmbSelection.Text == "")
            {
                MessageBox.Show(rm.GetString("enter_profile_name"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SoundProfile existingsp = null;
            // A matching name asks whether to overwrite: No leaves everything unchanged, and Yes
            // marks the old profile for replacement.
            foreach (SoundProfile sp in soundprofiles)
            {
                if (cmbSelection.Text == sp.name)
                {
                    if (DialogResult.Yes == MessageBox.Show(rm.GetString("sound_prof_already_exists"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ))
                    {
                        existingsp = sp;
                        break;
                    }
                    else
                        return;
                }
            }
            
            // The new profile is built from every item in the target view, in view order, not only
            // from the selected ones.
            SoundProfile newsp = new SoundProfile();
            newsp.name = cmbSelection.Text;

            foreach (ListViewItem lvi in target_files_view.Items)
            {
                newsp.files.Add(Convert.ToString(lvi.Tag));
            }

            // The old profile is removed and the new one appended, so an overwritten profile moves
            // to the end of the list and of the combo box.
            if ( existingsp != null )
                soundprofiles.Remove(existingsp);

            soundprofiles.Add(newsp);

            SaveSoundListToFile();
        }

        // save the current soundlist
        void SaveSoundListToFile()
        {
            XmlSerializer xmlseri = new XmlSerializer(typeof(List <SoundProfile>));
            // FileMode.Create truncates any existing file, so the file holds exactly the current
            // list.
            FileStream fs = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Create);
            xmlseri.Serialize(fs, soundprofiles);
            fs.Close();

            // The combo box is refilled after each save so that new or deleted profiles show up in
            // it.
            RefreshcmbSelection();
        }

        // called by the control panel to reload sound plugin on profile change
        public void ReloadSoundList()
        {
            // Passing "" keeps the current selection if the reloaded file still contains it.
            LoadSoundList("");
        }

        // load the soundlist from xml and clean up removed files
        void LoadSoundList(string defaultProfile)
        {
            // The selection is saved before the reload so the same profile can be selected again
            // afterwards.
            object oldSelectedItem = cmbSelection.SelectedItem;
            XmlSerializer xmlseri = new XmlSerializer(typeof(List<SoundProfile>));

            // if xml file exist, read them
            try
            {
                using (FileStream fs = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Open, FileAccess.Read))
                    soundprofiles = (List<SoundProfile>)xmlseri.Deserialize(fs);

                // An empty profile list empties the combo box and returns, which keeps
                // SelectedIndex = 0 below from running against an empty combo box.
                if (soundprofiles.Count == 0)
                {
                    RefreshcmbSelection();
                    return;
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable sounds.xml is treated as having no profiles; an
                // unreadable one is kept as .bak, so the next save does not lose its profiles.
                if (File.Exists(LorlaRioConfig.SoundConfigFile))
                    File.Copy(LorlaRioConfig.SoundConfigFile, LorlaRioConfig.SoundConfigFile + ".bak", true);
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "SoundControl: " + ex.Message);
                soundprofiles = new List<SoundProfile>();
                RefreshcmbSelection();
                return;
            }

            // store files that are missing
            List<string> missingfiles = new List<string>();
            // Paths whose files no longer exist are removed from the profiles, and the file is
            // written again.
            foreach (SoundProfile sp in soundprofiles)
            {
                foreach (string file in sp.files)
                {
                    if (!File.Exists(file))
                        missingfiles.Add(file);
                }
                // if any missing files, kill references in profiles and save new xmlfile
                if (missingfiles.Count > 0)
                {
                    foreach (string file in missingfiles)
                    {
                        sp.files.Remove(file);
                    }                
                    SaveSoundListToFile();
                }
            }
            RefreshcmbSelection();
            // An empty defaultProfile means keep the previous selection if it still exists. Setting
            // the selection fires SelectedIndexChanged, which fills the target view.
            if (defaultProfile == "")
            {
                if (oldSelectedItem != null && cmbSelection.Items.Contains(oldSelectedItem))
                    cmbSelection.SelectedItem = oldSelectedItem;
                else
                    cmbSelection.SelectedIndex = 0;
            }
            else
            {
                // A named defaultProfile is used when the combo box has it; otherwise the first
                // profile is chosen, and soundprofiles is known to be non-empty at this point.
                if (cmbSelection.Items.Contains(defaultProfile))
                    cmbSelection.SelectedItem = defaultProfile;
                else
                    cmbSelection.SelectedIndex = 0;
            }
        }

        void cmbSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            target_files_view.Items.Clear();
            List<string> missingfiles = new List<string>();

            foreach (SoundProfile sp in soundprofiles)
            {
                // The first profile whose name equals the combo text fills the view; if no profile
                // matches, the view stays empty.
                if (sp.name == cmbSelection.Text)
                {
                    foreach (string file in sp.files)
                    {
                        if (File.Exists(file))
                        {
                            FileInfo fi = new FileInfo(file);

                            ListViewItem lvi = target_files_view.Items.Add(fi.Name);
                            lvi.Tag = file;
                            // This column holds the raw byte count, unlike the value divided by
                            // 1000 in the source view.
                            lvi.SubItems.Add(Convert.ToString(fi.Length));
                            lvi.SubItems.Add(fi.Extension);
                        }
                        else
                            missingfiles.Add(file);
                    }
                    // Missing paths are removed only after the loop over sp.files, because
                    // removing from a list during foreach throws.
                    if (missingfiles.Count > 0)
                    {
                        foreach (string file in missingfiles)
                        {
                            sp.files.Remove(file);
                        }
                        SaveSoundListToFile();
                    }
                    target_files_view.Refresh();
                    return;
                }
            }
            target_files_view.Refresh();
        }

        // refresh the cmbSelection with stored profiles
        private void RefreshcmbSelection()
        {
            // the selection survives the refill
            object oldSelectedItem = cmbSelection.SelectedItem;
            // The list is rebuilt from soundprofiles in list order, one entry for each profile
            // name.
            cmbSelection.Items.Clear();
            foreach (SoundProfile sp in soundprofiles)            
                cmbSelection.Items.Add(sp.name);            
            if (oldSelectedItem != null && cmbSelection.Items.Contains(oldSelectedItem))
                cmbSelection.SelectedItem = oldSelectedItem;
        }

        private void removeSoundProfile_Click(object sender, EventArgs e)
        {
            if (cmbSelection.Text == "")
            {
                MessageBox.Show(rm.GetString("no_file_selected"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Profiles whose name equals the combo text are taken out of the list before the file
            // is rewritten.
            for (int i = 0; i < this.soundprofiles.Count; ++i)
            {
                if (this.soundprofiles[i].name == cmbSelection.Text)
                    soundprofiles.RemoveAt(i);
            }

            // Clearing the text and the target view leaves no profile on display after the
            // deletion.
            cmbSelection.Text = "";
            target_files_view.Items.Clear();
            SaveSoundListToFile();
        }
        /// <summary>
        /// The getter captures the current profile name and folder, giving an empty lastpath when
        /// the folder no longer exists; the setter restores both but does not list the folder's
        /// files.
        /// </summary>
        public ArmedAssaultSoundProfile Settings
        {
            get
            {
                ArmedAssaultSoundProfile s = new ArmedAssaultSoundProfile();
                s.Selection = this.cmbSelection.Text;
                s.lastpath = "";

                if (Directory.Exists(source_folder_tbox.Text))
                    s.lastpath = source_folder_tbox.Text ;

                return s;
            }
            set
            {
                cmbSelection.Text = value.Selection;

                // The box is cleared first, so a saved folder that no longer exists leaves it
                // empty instead of keeping the old text.
                this.source_folder_tbox.Text = "";
                if (Directory.Exists(value.lastpath))
                    source_folder_tbox.Text = value.lastpath;
            }
        }

        private void source_folder_tbox_DoubleClick(object sender, EventArgs e)
        {
            // A double-click lists the files in whatever path is in the box.
            ListSourceFiles(source_folder_tbox.Text, source_files_view);
        }
    }
}
