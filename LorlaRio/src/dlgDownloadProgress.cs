/*
 * Downloads one URL to a local file in the background, showing progress in a bar and a byte
 * counter, and closes itself when the transfer ends. The constructor starts the download right
 * away; WebClient then raises progress and completion events that update the controls and set
 * DialogResult. The Abort button, closing the form and disposing each call CancelAsync, which ends
 * in the completion handler with a cancelled result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

namespace LorlaRio
{
	/// <summary>
	/// Zusammenfassung für dlgDownloadProgress.
	/// </summary>
	public class dlgDownloadProgress : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Net.WebClient webclient = new System.Net.WebClient();
		private System.Windows.Forms.ProgressBar progressBarDownload;
		private System.Windows.Forms.Button cmdAbort;
		private System.Windows.Forms.Label lblSize;

		public dlgDownloadProgress(string downloadurl, string localfile)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			
			webclient.DownloadFileCompleted +=new AsyncCompletedEventHandler(DownloadCompleted);
			webclient.DownloadProgressChanged +=new DownloadProgressChangedEventHandler(DownloadProgressCallback);
			// The configured update URL goes out as the Referer header of the request.
			webclient.Headers.Add("Referer", LorlaRioConfig.AutoUpdateURL);
			webclient.DownloadFileAsync(new Uri(downloadurl), localfile);
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				webclient.CancelAsync();
				webclient.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// A download still running when the dialog is closed is cancelled.
			webclient.CancelAsync();
			base.OnFormClosed(e);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgDownloadProgress));
			this.progressBarDownload = new System.Windows.Forms.ProgressBar();
			this.cmdAbort = new System.Windows.Forms.Button();
			this.lblSize = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBarDownload
			// 
			this.progressBarDownload.AccessibleDescription = null;
			this.progressBarDownload.AccessibleName = null;
			resources.ApplyResources(this.progressBarDownload, "progressBarDownload");
			this.progressBarDownload.BackgroundImage = null;
			this.progressBarDownload.Font = null;
			this.progressBarDownload.Name = "progressBarDownload";
			this.progressBarDownload.Step = 1;
			// 
			// cmdAbort
			// 
			this.cmdAbort.AccessibleDescription = null;
			this.cmdAbort.AccessibleName = null;
			resources.ApplyResources(this.cmdAbort, "cmdAbort");
			this.cmdAbort.BackgroundImage = null;
			this.cmdAbort.Font = null;
			this.cmdAbort.Name = "cmdAbort";
			this.cmdAbort.UseVisualStyleBackColor = true;
			this.cmdAbort.Click += new System.EventHandler(this.cmdAbort_Click);
			// 
			// lblSize
			// 
			this.lblSize.AccessibleDescription = null;
			this.lblSize.AccessibleName = null;
			resources.ApplyResources(this.lblSize, "lblSize");
			this.lblSize.Font = null;
			this.lblSize.Name = "lblSize";
			// 
			// dlgDownloadProgress
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.cmdAbort);
			this.Controls.Add(this.progressBarDownload);
			this.Font = null;
			this.Name = "dlgDownloadProgress";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void cmdAbort_Click(object sender, System.EventArgs e)
		{
			webclient.CancelAsync();
		}

		private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
		{
			progressBarDownload.Value = e.ProgressPercentage;
			// TotalBytesToReceive is -1 when the server sends no length, giving text such as
			// "512/-1 Bytes".
			lblSize.Text = e.BytesReceived + @"/" + e.TotalBytesToReceive + @" Bytes";
		}
		private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// Cancellation and network errors both give Abort, so callers should only use the
			// local file on OK.
			if (e.Cancelled || e.Error != null)
			{
				DialogResult = DialogResult.Abort;
				Close();
                return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
