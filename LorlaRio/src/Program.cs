using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LorlaRio
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(params string[] args)
		{
			bool nosplash = false; // skips the custom splashscreen - developing is faster that way
			bool nostyle = false; // if windows is before xp this is needed

			if (Properties.Settings.Default.UpgradeSettings)
			{
				Properties.Settings.Default.Upgrade();
				Properties.Settings.Default.UpgradeSettings = false;
				Properties.Settings.Default.Save();
				try
				{ // remove .msi auto downloaded by goTs
					string[] updatePackages = Directory.GetFiles(LorlaRioConfig.LauncherPath, "lorlaRio-*.msi", SearchOption.TopDirectoryOnly);
					foreach (string s in updatePackages)
					{
						File.Delete(s);
					}
				}
				catch { }
				
			}
			// evaluates for correct command arguments
			for (int i = 0; i < args.Length; i++)
			{ // see if there is a custom cmd argument with "-nosplash"
				if (args[i].ToLower() == "-nosplash")
				{
					nosplash = true;
				}
				// see if there is a custom cmd argument with "-english"
				if (args[i].ToLower() == "-english")
				{
					// Makes sure that we start with the english language.
					Thread.CurrentThread.CurrentUICulture =
					new System.Globalization.CultureInfo("");
				}
				// see if there is a custom cmd argument with "-chinese"
				if (args[i].ToLower() == "-chinese")
				{
					// Makes sure that we start with the chinese language.
					Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
				}
				// see if there is a custom cmd argument with "-nostyle"
				if (args[i].ToLower() == "-nostyle")
				{
					nostyle = true;
				}
				if (args[i].ToLower() == "-autoupdate")
				{
					ProfileEditorForm.AutoUpdate();
				}
			}
			
			if (nostyle == false)
			{
				Application.EnableVisualStyles();
			}
			Application.SetCompatibleTextRenderingDefault(false);

			// basic necessary setup before mainloop if start
			if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "lorlaRio"))
			{
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "lorlaRio");
			}


			LorlaRioConfig.LogSwitch.Level = TraceLevel.Warning;
			using (FileStream fs = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "lorlaRio" + Path.DirectorySeparatorChar + "lorlaRio.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
			{
				using (TextWriterTraceListener tr = new TextWriterTraceListener(fs))
				{
					Trace.Listeners.Add(tr);
					Trace.AutoFlush = true;
					Trace.WriteLine(DateTime.Now.ToString() + "\t Starting lorlaRio");

					// start app
					if (nosplash)
					{ // start without splash
						Application.Run(new ProfileEditorForm());
					}
					else
					{ // start with splash
						Application.Run(new dlgSplash());
					}
					tr.Close();
				}

			}

		}
	}
}
