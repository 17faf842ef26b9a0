/*
 * Binds the game's startup switches and player data to a profile object, and keeps a saved list of
 * squad XML URLs together with their member nicknames. The Settings property copies every control
 * into an ArmedAssaultProfile and back. Both directions pass the squad URL to CheckSquads, which
 * adds and saves any URL not yet listed. Saving rewrites the squad file, rebuilds the squadmembers
 * dictionary by downloading each URL, and refills the squad combo box, so any call that saves also
 * makes network requests. Face images come from the configured face folder and can be previewed,
 * copied in, opened with another program or deleted, with the picture box Tag holding the full
 * path of the shown face.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LorlaRio
{
	/// <summary>
	/// A control for editing the game's startup parameters and player data.
	/// </summary>
	public partial class ArmedAssaultGameControl : UserControl
    {
        /// <summary>
        /// Access startup parameter
        /// </summary>
        public ArmedAssaultProfile Settings
        {
            get
            {
                // Startup-Params
                ArmedAssaultProfile p = new ArmedAssaultProfile();

                p.NoSplash = param_nosplash.Checked;
                p.Window = param_windowstart.Checked;

                p.ResolutionActive = param_res.Checked;
                p.ResolutionX = "";
                p.ResolutionY = "";
                // The combo text must use " x " with spaces as the separator: "1024 x 768" splits
                // into "1024" and "768", while "1024x768" gives one piece and leaves both sizes
                // empty.
                string[] ResSizes = Regex.Split(param_res_cbox.Text, " x ");
                if (ResSizes.Length == 2)
                {
                    p.ResolutionX = ResSizes[0];
                    p.ResolutionY = ResSizes[1];
                }

                p.LimitMemoryActive = param_memory.Checked;
                p.LimitMemory = param_memory_cbox.Text;

                p.ArmaConfigActive = param_ofp_cfg.Checked;
                p.ArmaConfig = param_ofp_cfg_name.Text;

                p.InitCommandActive = param_init.Checked;
                p.InitCommand = param_init_cmd.Text;

                p.IslandPreloadActive = param_island.Checked;
                p.IslandPreload = param_island_cbox.Text;

                p.OtherParamsActive = param_userdef.Checked;
                p.OtherParams = param_userdef_txt.Text;

                //Player data
                p.PlayerName = equip_plname.Text;
                p.Face = equip_face.Text;
                p.Squad = equip_xml.Text;

                // The squad text is stored in p before this call, so a combo box refresh inside
                // CheckSquads does not change the returned value. An empty squad text is added
                // here and then removed again by SaveSquadsToFile, so every read with no squad
                // repeats the save and the downloads.
                CheckSquads(p.Squad);
                return p;
            }

            set
            {
                // Setting Checked raises the CheckedChanged handlers below only when the value
                // actually changes, and those handlers enable or disable the matching input
                // fields.
                param_nosplash.Checked = value.NoSplash;
                param_windowstart.Checked = value.Window;

                param_res.Checked = value.ResolutionActive;
                // The combo text is built only when both sizes are non-empty and is cleared
                // otherwise, matching the getter's split on " x ".
                if ((value.ResolutionX != "") && (value.ResolutionY != ""))
                {
                    param_res_cbox.Text = value.ResolutionX + " x " + value.ResolutionY;
                }
                else
                {
                    param_res_cbox.Text = "";
                }

                param_memory.Checked = value.LimitMemoryActive;
                param_memory_cbox.Text = value.LimitMemory;

                param_ofp_cfg.Checked = value.ArmaConfigActive;
                param_ofp_cfg_name.Text = value.ArmaConfig;

                param_init.Checked = value.InitCommandActive;
                param_init_cmd.Text = value.InitCommand;

                param_island.Checked = value.IslandPreloadActive;
                param_island_cbox.Text = value.IslandPreload;

                param_userdef.Checked = value.OtherParamsActive;
                param_userdef_txt.Text = value.OtherParams;

                //Player data
                equip_plname.Text = value.PlayerName;
                equip_face.Text = value.Face;

                equip_xml.Text = value.Squad;
                // If the URL is new, the save inside CheckSquads rebuilds the combo box and
                // selects an index, which can replace the text set on the line above.
                CheckSquads(value.Squad);
            }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		public ArmedAssaultGameControl()
		{
			// InitializeComponent must run first, because every step below reads or fills controls
			// it creates.
			InitializeComponent();

            // Load Squads from config
            LoadSquadsFromFile();
            bool needToSave = false;
            // Merges URLs from the program configuration into those loaded from the squad file and
            // skips any already present, so the list holds each URL once, as
            // GenerateSquadMemberList requires.
            foreach (string url in LorlaRioConfig.Arma.Squads)
            {
                if(!squadxmls.Contains(url))
                {
                    squadxmls.Add(url);
                    needToSave = true;
                }
            }
            // SaveSquadsToFile already rebuilds the member list, so only the no-change path builds
            // it here; either way each listed URL is downloaded once during construction.
            if (needToSave)
            {
                SaveSquadsToFile();
            }
            else
            {
                // Generate Squad/Member dictionary
                GenerateSquadMemberList();
            }

            // Player Name
            equip_plname.Text = LorlaRioConfig.Arma.LastPlayerName;
            // Known profile names become the drop-down choices, while the last used name is only
            // typed into the text. The squad list is shown after this, because it selects squads
            // by that name.
            equip_plname.Items.AddRange(LorlaRioConfig.Arma.PlayerProfiles);

            // Faces
            equip_face_fill();
            
            // Squad
            ShowSquads();
		}

        #region Params

        /// <summary>
        /// Each of these CheckedChanged handlers enables its check box's input only while the box
        /// is checked. The Settings getter still copies the field text whatever the check state.
        /// </summary>
        private void param_res_CheckedChanged(object sender, EventArgs e)
        {
            if (param_res.CheckState == CheckState.Checked)
            {
                param_res_cbox.Enabled = true;
            }
            else
            {
                param_res_cbox.Enabled = false;
            }
        }

        private void param_ofp_cfg_CheckedChanged(object sender, EventArgs e)
        {
            if (param_ofp_cfg.CheckState == CheckState.Checked)
            {
                param_ofp_cfg_name.Enabled = true;
                param_ofp_cfg_browse.Enabled = true;
            }
            else
            {
                param_ofp_cfg_name.Enabled = false;
                param_ofp_cfg_browse.Enabled = false;
            }
        }

        private void param_memory_CheckedChanged(object sender, EventArgs e)
        {
            if (param_memory.CheckState == CheckState.Checked)
            {
                param_memory_cbox.Enabled = true;
            }
            else
            {
                param_memory_cbox.Enabled = false;
            }
        }

        private void param_init_CheckedChanged(object sender, EventArgs e)
        {
            if (param_init.CheckState == CheckState.Checked)
            {
                param_init_cmd.Enabled = true;
            }
            else
            {
                param_init_cmd.Enabled = false;
            }
        }

        private void param_island_CheckedChanged(object sender, EventArgs e)
        {
            if (param_island.CheckState == CheckState.Checked)
            {
                param_island_cbox.Enabled = true;
            }
            else
            {
                param_island_cbox.Enabled = false;
            }
        }

        private void param_userdef_CheckedChanged(object sender, EventArgs e)
        {
            if (param_userdef.CheckState == CheckState.Checked)
            {
                param_userdef_txt.Enabled = true;
            }
            else
            {
                param_userdef_txt.Enabled = false;
            }
        }

        /// <summary>
        /// The chosen path is used only when the dialog ends with OK; cancelling keeps the current
        /// text.
        /// </summary>
        private void param_ofp_cfg_browse_Click(object sender, EventArgs e)
        {
            if (openCFG_File.ShowDialog() == DialogResult.OK)
                param_ofp_cfg_name.Text = openCFG_File.FileName;
        }

        #endregion

        #region SQUAD Funcs

        /// <summary>
        /// Any failure, such as a missing file or XML that does not describe a list of strings,
        /// leaves an empty list and logs a warning instead of throwing.
        /// </summary>
        private void LoadSquadsFromFile()
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(List<string>));

            try
            {
                // To read the file, create a FileStream.
                using (FileStream fileStream = new FileStream(LorlaRioConfig.Squadsfile, FileMode.Open, FileAccess.Read))
                {
                    // Call the Deserialize method and cast to the object type.
                    squadxmls = (List<string>)deserializer.Deserialize(fileStream);
                }
            }
            catch (Exception e)
            {
                squadxmls = new List<string>();
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControl: " + e.Message);
            }
        }
        /// <summary>
        /// FileMode.Create replaces any existing squad file with the current list.
        /// </summary>
        private void SaveSquadsToFile()
        {
            XmlSerializer writer = new XmlSerializer(typeof(List<string>));

            FileStream file = new FileStream(LorlaRioConfig.Squadsfile, FileMode.Create);
            // Remove drops only the first empty entry, which keeps a blank URL added by
            // CheckSquads out of the file.
            squadxmls.Remove("");
            writer.Serialize(file, squadxmls);

            file.Close();

            // The member dictionary and the combo box are rebuilt after every save, which
            // downloads every listed URL again.
            GenerateSquadMemberList();
            ShowSquads();
        }
        /// <summary>
        /// Adds and saves a URL only when it is not yet listed; a known URL causes no save and no
        /// download.
        /// </summary>
        private void CheckSquads(string unknownSquad)
        {
            if (!squadxmls.Contains(unknownSquad))
            {
                squadxmls.Add(unknownSquad);
                SaveSquadsToFile();
            }
        }
        /// <summary>
        /// Lists only squads whose downloaded member list contains the exact player name text, then
        /// adds a blank entry. A count above one therefore means at least one squad matched, and
        /// the first match is selected.
        /// </summary>
        private void ShowValidSquads()
        {
            equip_xml.Items.Clear();
            foreach (string s in squadmembers.Keys)
            {
                if (squadmembers[s].Contains(equip_plname.Text))
                {
                    equip_xml.Items.Add(s);
                }
            }
            equip_xml.Items.Add("");
            
            if (equip_xml.Items.Count > 1)
            {
                equip_xml.Enabled = true;
                equip_xml.SelectedIndex = 0;
            }
            else
            {
                // With no match only the text is cleared; the enabled state is left as it was.
                equip_xml.Text = "";                
            }
        }
        /// <summary>
        /// Puts a blank entry first and then every URL, selects the first URL, and then moves the
        /// selection to a squad that lists the player; if several do, the last one enumerated wins.
        /// Example: URLs A and B with the player only in B give the items "", A, B and select index
        /// 2.
        /// </summary>
        private void ShowAllSquads()
        {
            equip_xml.Items.Clear();
            equip_xml.Items.Add("");
            equip_xml.Items.AddRange(squadxmls.ToArray());

            if (equip_xml.Items.Count > 1)
            {
                equip_xml.SelectedIndex = 1;

                foreach (string s in squadmembers.Keys)
                {
                    if (squadmembers[s].Contains(equip_plname.Text))
                    {
                        equip_xml.SelectedIndex = equip_xml.Items.IndexOf(s);
                    }                    
                }
            }
        }
        private void ShowSquads()
        {
            // The menu item flips its own check mark on each click, so this choice follows the
            // user's last toggle.
            if (!showALLSquadUrlsToolStripMenuItem.Checked)
            {
                ShowValidSquads();                
            }
            else
            {
                ShowAllSquads();
            }
        }
        /// <summary>
        /// Clears and refills the URL-to-nicknames dictionary. Dictionary.Add throws on a repeated
        /// key, so squadxmls must hold each URL once. A URL whose download fails yields an empty
        /// string and so an empty member list.
        /// </summary>
        private void GenerateSquadMemberList()
        {
            string squadXML = "";

            squadmembers.Clear();

            foreach (string squad in squadxmls)
            {
                squadmembers.Add(squad, new List<string>());
                squadXML = GetSquadXML(squad);
                // The pattern needs a member tag with a numeric id followed directly by nick; for
                // <member id="7" nick="Foo"> the group captures Foo. The greedy group runs to the
                // last "\">" on that line, since . stops at line ends.
                MatchCollection members = Regex.Matches(squadXML, "<member id=\"[0-9]*\" nick=\"(?<member>.*)\">");
                foreach (Match m in members)
                {
                    squadmembers[squad].Add(m.Groups["member"].Value);
                }
            }
        }
        /// <summary>
        /// Downloads the URL synchronously and returns the body decoded as UTF-8, or returns an
        /// empty string and logs a warning on any error.
        /// </summary>
        private static string GetSquadXML(string squad_url)
        {
            try
            {
                StringBuilder txt = new StringBuilder();
                byte[] ReadBuf = new byte[8192];

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(squad_url);
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                Stream strm = resp.GetResponseStream();

                // A single Decoder keeps its state between chunks, so a multi-byte UTF-8 character
                // split across two 8192-byte reads is still joined into one character.
                Decoder utf8 = Encoding.UTF8.GetDecoder();
                char[] strBuff = null;
                int Count = 0;

                do
                {
                    Count = strm.Read(ReadBuf, 0, ReadBuf.Length);

                    if (Count != 0)
                    {
                        // The buffer is sized for each chunk from the decoder's count, and only
                        // the characters actually produced are appended.
                        strBuff = new char[utf8.GetCharCount(ReadBuf, 0, Count)];
                        txt.Append(strBuff, 0, utf8.GetChars(ReadBuf, 0, Count, strBuff, 0));
                    }
                }
                while (Count > 0); // Ende des Streams ist erreicht
                resp.Close();

                return txt.ToString();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControl: Can't get Squad.xml (" + squad_url +")\n" + e.Message);
                return "";
            }
        }
        #endregion
        #region Squad-Context-Menu
        /// <summary>
        /// A different player can match different squads, so the squad list is rebuilt.
        /// </summary>
        private void equip_plname_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSquads();
        }
        #endregion
        #region Faces
        private void equip_face_DropDown(object sender, EventArgs e)
        {
            // equip_face_fill always adds a blank entry, so fewer than two items means no face
            // files are listed, and a hint naming the face folder is shown instead.
            if (equip_face.Items.Count < 2)
            {
                // The resource text must contain at least three parts separated by ';', otherwise
                // indexing msg throws.
                string[] msg = rm.GetString("arma_face_tip").Split(';');
                MessageBox.Show(msg[0] + "\n" + msg[1] + "\n" + msg[2] + "\n" + LorlaRioConfig.FacePath, rm.GetString("arma_face_tip_short"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void equip_face_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank selection restores the default picture and the hint tool tip.
            if (equip_face.Text == "")
            {
                equip_face_pic.Image = equip_face_pic.InitialImage;
                face_tooltip.SetToolTip(equip_face_pic, rm.GetString("arma_face_tip_2"));
            }
            else
            {
                string msg = "";
                try
                {
                    // The shown copy needs neither the file nor its stream, which are closed here.
                    using (FileStream fs = new FileStream(LorlaRioConfig.FacePath + "\\" + equip_face.Text, FileMode.Open))
                    using (Image face = Image.FromStream(fs))
                        equip_face_pic.Image = new Bitmap(face);

                    // Tag holds the full path of the shown face for the delete and external edit
                    // commands. It is set only after the image has loaded, so after a failed load
                    // it keeps its previous value.
                    equip_face_pic.Tag = (LorlaRioConfig.FacePath + Path.DirectorySeparatorChar + equip_face.Text);
                    
                    // show size information as tool-tip
                    msg = "\n" + equip_face_pic.Image.PhysicalDimension.ToString();
                    System.IO.FileInfo fi = new System.IO.FileInfo((string)equip_face_pic.Tag);
                    // "###" prints the length without grouping, for example 2048 as "2048", and
                    // prints nothing for a zero-byte file.
                    msg = msg + "\n" + fi.Length.ToString("###") + " byte";
                    msg = msg + "\n" + fi.FullName;
                    face_tooltip.SetToolTip(equip_face_pic, msg);
                }
                catch (Exception e1)
                {
                    // On failure the default picture is shown, and the tool tip is left unchanged.
                    Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControl: Can't load Face-File (" + LorlaRioConfig.FacePath + "\\" + equip_face.Text + "); System_msg: " + e1);
                    equip_face_pic.Image = equip_face_pic.InitialImage;
                }
            }
        }
        private void equip_face_KeyDown(object sender, KeyEventArgs e)
        {
            // Del Key
            if(e.KeyCode.Equals(Keys.Delete))
            {
                DeleteCurFaceFile();
            }
        }

        private void DeleteCurFaceFile()
        {
            // A null or empty Tag means no face is loaded, so nothing is deleted.
            if ((string)equip_face_pic.Tag == "" || equip_face_pic.Tag == null)
            {
                // No Face Selected, do nothing
            }
            else
            {
                // show confirmation-message
                if (MessageBox.Show(rm.GetString("delete_file_start") + " '" + equip_face_pic.Tag + "' " + rm.GetString("delete_file_end"), rm.GetString("delete_file_short"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // The picture is reset before the file is deleted and the face list is
                        // refilled, so no stale preview remains.
                        equip_face_pic.Image = equip_face_pic.InitialImage;
                        File.Delete((string)equip_face_pic.Tag);
                        // Clearing Tag keeps a later delete from acting on the removed path.
                        equip_face_pic.Tag = "";
                        equip_face_fill();
                    }
                    catch (Exception e1)
                    {
                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "GameControle: Cant delete old face (" + equip_face_pic.Tag + ") - System: " + e1);
                    }
                }
                else
                {
                    // Declining the confirmation clears the face selection text.
                    equip_face.Text = "";
                }
            }
        }
        #endregion
        #region Context-meu
        /// <summary>
        /// Rebuilds the face list from the configured faces with a blank entry last, then clears
        /// the selection and the picture; Tag is left unchanged.
        /// </summary>
        private void equip_face_fill()
        {
            equip_face.Items.Clear();
            equip_face.Items.AddRange(LorlaRioConfig.Arma.Faces);
            equip_face.Items.Add("");
            equip_face.Text = "";
            equip_face_pic.Image = equip_face_pic.InitialImage;
        }
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteCurFaceFile();
        }
        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies each selected file into the face folder under its own name. An existing file
            // is overwritten only after the user agrees, with No as the default button, and a file
            // that fails to copy is logged without stopping the others.
            if (openFaceFile.ShowDialog() == DialogResult.OK)
            {
                foreach (string FaceFile in openFaceFile.FileNames)
                {
                    try
                    {
                        // Check if File already exists
                        if (File.Exists(LorlaRioConfig.FacePath + "\\" + Path.GetFileName(FaceFile)))
                        {
                            if (MessageBox.Show("File " + LorlaRioConfig.FacePath + "\\" + Path.GetFileName(FaceFile) + " already exists!\n\n overwrite it?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                continue;
                            }
                        }

                        // Copy the file and showAllfaces agin
                        File.Copy(FaceFile, LorlaRioConfig.FacePath + "\\" + Path.GetFileName(FaceFile), true);
                    }
                    catch (Exception e1)
                    {
                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "GameControle: Cant add new face (" + Path.GetFileName(FaceFile) + ") - System: " + e1);
                    }
                }

                // The list is refilled once after all copies, whether or not any of them
                // succeeded.
                equip_face_fill();
            }
        }
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a null Tag stops here; any other value is passed as the path to the Windows
            // "Open with" dialog through rundll32.
            if (equip_face_pic.Tag == null)
            {
                MessageBox.Show("No image selected or path not found!\nReselect image and try again.", "File not found", MessageBoxButtons.OK);
                return;
            }

            try
            {
                Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + equip_face_pic.Tag);
            }
            catch (Exception e1)
            {
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControle: Faild showing face-image in external program. System:" + e1.Message);
            }
        }        
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Sample Code
        /// <summary>
        /// Launches the game with the profile of the enclosing ProfileEditorForm, which must be the
        /// fifth parent up; any other nesting makes the cast throw.
        /// </summary>
        private void cmdLaunch_Click(object sender, EventArgs e)
        {
            Launcher.LaunchArmA(((ProfileEditorForm)this.Parent.Parent.Parent.Parent.Parent).Settings);            
        }
        private void showInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Texts of four characters or fewer are ignored, and longer ones are handed to the
                // shell, which opens a URL in the default browser.
                if (equip_xml.Text.Length > 4)
                {
                    Process.Start(equip_xml.Text);
                }
            }
            catch (Exception e1)
            {
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "GameControl: You are trying to open a Squad.xml via System\nWe've got an Error: " + e1.Message);
            }
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passing true keeps the copied text on the clipboard after the program exits.
            Clipboard.SetDataObject(equip_xml.Text, true);
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Pasted text is not added to the saved list until Enter is pressed in the box.
            equip_xml.Text = Clipboard.GetText();
        }
        private void equip_xml_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter adds a new non-empty URL and saves, which downloads all squads again; a blank
            // text or one already listed is ignored.
            if (e.KeyCode.Equals(Keys.Return))
            {
                if (!squadxmls.Contains(equip_xml.Text) && equip_xml.Text != "")
                {
                    squadxmls.Add(equip_xml.Text);
                    SaveSquadsToFile();
                    ShowSquads();
                }
            }
        }
        /// <summary>
        /// By the time Click is raised, CheckOnClick has already flipped Checked, so ShowSquads
        /// sees the new state.
        /// </summary>
        private void showALLSquadUrlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSquads();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Only a URL that is in the list can be removed, and only after a confirmation that
            // defaults to No.
            if (squadxmls.Contains(equip_xml.Text))
            {
                if (MessageBox.Show("Do you want to remove a squad's url from list?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    squadxmls.Remove(equip_xml.Text);
                    SaveSquadsToFile();
                    ShowSquads();
                }
            }
        }
        #endregion

        /// <summary>
        /// The delete item is enabled only while a face name is selected.
        /// </summary>
        private void cMenuFace_Opening(object sender, CancelEventArgs e)
        {
            // Disable Delete-Face-Button if no Face is selected
            if (equip_face.Text == "")
            {
                deleteToolStripMenuItem.Enabled = false;
            }
            else
            {
                deleteToolStripMenuItem.Enabled = true;
            }
        }
	}
}
