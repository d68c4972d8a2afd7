/*
 * Downloads an executable into a ServerInstall folder under AppContext.ExecPath, choosing the x64
 * or x86 URL by operating-system bitness, and shows the progress in a modal window. The
 * constructor builds the downloader, hooks its progress and finish events, registers it with
 * DownloadManager and binds the window to it. Operate_Click starts or pauses the download. When
 * the download finishes, the file is run, and the dialog closes with a true result once that
 * process exits. CreateDownloader shows the dialog on the UI thread and reports that result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MyDownloader.Core;
using MyDownloader.Core.FileIntegrity;
using MyDownloader.Extension;
using System.IO;
using MyDownloader.Extension.Protocols;
using System.Diagnostics;
using System.Threading;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.DBProviders
{
    /// <summary>
    /// Interaction logic for Downloader.xaml
    /// </summary>
    public partial class Downloader : BaseWindow
    {
        private MyDownloader.Core.Downloader _downloader;
        private string fileName = string.Empty;
        
        public Downloader()
        {
            InitializeComponent();

            ResourceLocation rl = null;

            if (Environment.Is64BitOperatingSystem)
            {
                rl = ResourceLocation.FromURL("https://download.microsoft.com/download/9/4/8/948966AB-52CA-40F1-8051-0216481065E6/SQLEXPR_x64_CHS.exe");
                fileName = "SQLEXPR_x64_CHS.exe";
            }
            else
            {
                rl = ResourceLocation.FromURL("https://download.microsoft.com/download/9/4/8/948966AB-52CA-40F1-8051-0216481065E6/SQLEXPR_x86_CHS.exe");
                fileName = "SQLEXPR_x86_CHS.exe";
            }

            new HttpFtpProtocolExtension();

            fileName = Path.Combine(AppContext.ExecPath, "ServerInstall", fileName);
            // Any copy already at the target path is deleted before the downloader is created for
            // that path.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            _downloader = new MyDownloader.Core.Downloader(rl, null, fileName, 1);
            _downloader.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_downloader_ProgressChanged);
            _downloader.DownloadFinished += new EventHandler(_downloader_DownloadFinished);
            DownloadManager.Instance.Add(_downloader, false);
            // XAML bindings read the downloader's properties, and the progress handler raises
            // their change notifications.
            DataContext = _downloader;
        }

        /// <summary>
        /// Redirected output is read to the end before WaitForExit, so this handler blocks until
        /// the program exits. DialogResult is set through Dispatcher.Invoke because this event may
        /// be raised off the UI thread.
        /// </summary>
        void _downloader_DownloadFinished(object sender, EventArgs e)
        {
           ProcessStartInfo startInfo = new ProcessStartInfo(fileName);
		   startInfo.RedirectStandardInput = true;
		   startInfo.RedirectStandardOutput = true;
		   startInfo.UseShellExecute = false;
		   using(System.Diagnostics.Process process = new System.Diagnostics.Process())
		   {
		      process.StartInfo = startInfo;
		      process.Start();
		      process.StandardOutput.ReadToEnd();
		      process.WaitForExit();
		   }			
		   Dispatcher.Invoke(new Action(() => this.DialogResult = true));
        }
        protected override void OnClosed(EventArgs e)
        {
            // Handlers are unhooked and the download is removed, so a closed window gets no
            // further events.
            _downloader.ProgressChanged -= _downloader_ProgressChanged;
            _downloader.DownloadFinished -= _downloader_DownloadFinished;
            DownloadManager.Instance.RemoveDownload(_downloader);
            base.OnClosed(e);
        }

        /// <summary>
        /// Throttles Rate notifications. Counting from 0, the 51st event finds count at 50, raises
        /// Rate and resets; after that, Rate is raised every 50 events (101st, 151st, ...), while
        /// Progress is raised on every event.
        /// </summary>
        private int count = 0;
        void _downloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _downloader.OnPropertyChanged("Progress");
            if (count >= 50)
            {
                _downloader.OnPropertyChanged("Rate");
                count = 0;
            }
            count++;

        }

        public static bool CreateDownloader()
        {
            // Off the UI thread, the method re-invokes itself synchronously on the dispatcher and
            // returns that call's result.
            if (Application.Current.Dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                Downloader downloader = new Downloader();
                downloader.Owner = Application.Current.GetActiveWindow();
                bool installed = false;
                // True only when the dialog closed with DialogResult true, which the finish
                // handler sets after the downloaded program exits.
                if (downloader.ShowDialog() == true)
                {
                    installed = true;
                }
                downloader = null;
                return installed;
            }
            else
            {
                return Application.Current.Dispatcher.Invoke(new Func<bool>(CreateDownloader));
            }
        }

        private void Operate_Click(object sender, RoutedEventArgs e)
        {
            // Paused and NeedToPrepare both start the download and relabel the button Pause.
            // Working pauses it, and any other state leaves everything unchanged.
            switch (_downloader.State)
            {
                case DownloaderState.Paused:
                    _downloader.Start();
                    operate.Content = lang.Pause;
                    break;
                case DownloaderState.NeedToPrepare:
                    _downloader.Start();
                    operate.Content = lang.Pause;
                    break;
                case DownloaderState.Working:
                    _downloader.Pause();
                    operate.Content = lang.Continue;
                    break;
            }     
        }
    }
}
