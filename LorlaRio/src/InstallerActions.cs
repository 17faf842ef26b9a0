/*
 * Adds an uninstall step that asks the user in a Yes/No dialog and, on Yes, deletes lorlaRio
 * folders under the roaming and local application-data paths. The constructor hooks the handlers
 * to the Installer events. The overrides only pass through to the base class, and base.Uninstall
 * is what raises AfterUninstall.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;

namespace LorlaRio
{
/// <summary>
/// RunInstaller(true) lets installer tools find and run this class.
/// </summary>
[System.ComponentModel.RunInstaller(true)]
public class InstallerActions : Installer
{

    public InstallerActions() 
    {
        AfterUninstall += new InstallEventHandler(this.InstallerActions_AfterUninstall);
        Committed += new InstallEventHandler(this.InstallerActions_Committed);
    }

    /// <summary>
    /// Empty handler, so a commit does nothing extra here.
    /// </summary>
    private void InstallerActions_Committed(object sender, InstallEventArgs e)
    {
    }
    
    // Runs after the uninstall: base.Uninstall raises it, and so does Mono's installutil, which calls no Uninstall override.
    private void InstallerActions_AfterUninstall(object sender, InstallEventArgs e)
    {
        try {
            if (MessageBox.Show("Shall all lorlaRio profiles be deleted?", "Delete profiles?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                string tIndent = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
                string tVarDest = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Parent.FullName;
                string tRelApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Substring(tIndent.Length);
                // Substring expects the local path to start with tIndent. If that path is shorter,
                // the exception goes to the outer catch and nothing is deleted.
                string tRelLocalApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Substring(tIndent.Length);
                // Each subfolder of tVarDest is tried. For "AppData" this gives
                // C:\Users\a\AppData\Roaming\lorlaRio.
                foreach (string profile in Directory.GetDirectories(tVarDest)) {
                    string profileName = profile;
                    // If the name can't be read, the full path is kept as the name.
                    try {
                        profileName = Path.GetFileName(profile);
                    } catch {
                    }
                    // Each deletion has its own try, so a failure on roaming data still lets the
                    // local folder be tried and the loop go on.
                    try {
                        string tAppDest = tVarDest + "\\" + profileName + tRelApplicationData + "\\lorlaRio";
                        if (Directory.Exists(tAppDest)) {
                            Directory.Delete(tAppDest, true);
                        }
                    } catch {
                    }
                    try {
                        string tAppLocalDest = tVarDest + "\\" + profileName + tRelLocalApplicationData + "\\lorlaRio";
                        if (Directory.Exists(tAppLocalDest)) {
                            Directory.Delete(tAppLocalDest, true);
                        }
                    } catch {
                    }
                }
            }
        } catch {
        }
    }

    /// <summary>
    /// Only forwards; base.Uninstall raises AfterUninstall, which does the profile cleanup.
    /// </summary>
    public override void Uninstall(IDictionary savedState)
    {
        base.Uninstall(savedState);
    }

    public override void Install(IDictionary stateSaver)
    {
        base.Install(stateSaver);
    }

    public override void Commit(IDictionary savedState)
    {
        base.Commit(savedState);
    }

    public override void Rollback(IDictionary savedState)
    {
        base.Rollback(savedState);
    }
}

}
