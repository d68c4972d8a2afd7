// Stand-in for MyDownloader, an outside downloader library that no registry serves. It holds only
// what the database providers' Downloader window uses, and downloads for real over the
// framework's HTTP client, in one segment, resuming after a pause where the server allows it.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using MyDownloader.Core.FileIntegrity;

namespace MyDownloader.Core
{
    public class ResourceLocation
    {
        public string URL { get; set; }

        public static ResourceLocation FromURL(string url)
        {
            return new ResourceLocation { URL = url };
        }
    }

    public enum DownloaderState
    {
        NeedToPrepare,
        Working,
        Paused,
        Ended,
        EndedWithError
    }

    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(long received, long total)
        {
            Received = received;
            Total = total;
        }

        public long Received { get; private set; }

        /// <summary>The file's whole length, or -1 while the server has not told it.</summary>
        public long Total { get; private set; }
    }

    public class Downloader : INotifyPropertyChanged
    {
        private readonly ResourceLocation location;
        private readonly string localFile;

        /// <summary>Mirrors and segments are taken for the caller's sake: this stand-in uses one segment from location.</summary>
        public Downloader(ResourceLocation location, ResourceLocation[] mirrors, string localFile, int segments)
        {
            this.location = location;
            this.localFile = localFile;
            State = DownloaderState.NeedToPrepare;
        }

        public DownloaderState State { get; private set; }

        /// <summary>Percent received.</summary>
        public double Progress { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler DownloadFinished;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Start()
        {
            if (State != DownloaderState.Working)
            {
                State = DownloaderState.Working;
                new Thread(Download) { IsBackground = true }.Start();
            }
        }

        /// <summary>Stops after the block being received; Start goes on from there.</summary>
        public void Pause()
        {
            if (State == DownloaderState.Working)
            {
                State = DownloaderState.Paused;
            }
        }

        private void Download()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localFile)));
                long received = File.Exists(localFile) ? new FileInfo(localFile).Length : 0;
                var request = (HttpWebRequest)WebRequest.Create(location.URL);
                if (received > 0)
                {
                    request.AddRange(received);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                using (Stream body = response.GetResponseStream())
                using (var file = new FileStream(localFile, response.StatusCode == HttpStatusCode.PartialContent ? FileMode.Append : FileMode.Create))
                {
                    received = file.Position;
                    long total = response.ContentLength < 0 ? -1 : received + response.ContentLength;
                    var buffer = new byte[81920];
                    int read;
                    while (State == DownloaderState.Working && (read = body.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, read);
                        received += read;
                        Progress = total > 0 ? 100.0 * received / total : 0;
                        EventHandler<ProgressChangedEventArgs> progressChanged = ProgressChanged;
                        if (progressChanged != null)
                        {
                            progressChanged(this, new ProgressChangedEventArgs(received, total));
                        }
                    }
                    if (State != DownloaderState.Working)
                    {
                        return;
                    }
                    file.Close();
                    State = LengthCheck.Matches(localFile, total) ? DownloaderState.Ended : DownloaderState.EndedWithError;
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                State = DownloaderState.EndedWithError;
            }
            EventHandler finished = DownloadFinished;
            if (State == DownloaderState.Ended && finished != null)
            {
                finished(this, EventArgs.Empty);
            }
        }
    }

    public class DownloadManager
    {
        private static readonly DownloadManager instance = new DownloadManager();

        public static DownloadManager Instance
        {
            get { return instance; }
        }

        /// <summary>Starts the download now when autoStart is set; else its Start does.</summary>
        public void Add(Downloader downloader, bool autoStart)
        {
            if (autoStart)
            {
                downloader.Start();
            }
        }

        /// <summary>Stops the download; the manager keeps no list to take it from.</summary>
        public void RemoveDownload(Downloader downloader)
        {
            downloader.Pause();
        }
    }
}

namespace MyDownloader.Core.FileIntegrity
{
    public static class LengthCheck
    {
        /// <summary>Whether the file has the length the server announced (-1: none announced).</summary>
        public static bool Matches(string file, long expectedLength)
        {
            return expectedLength < 0 || new FileInfo(file).Length == expectedLength;
        }
    }
}

namespace MyDownloader.Extension.Protocols
{
    /// <summary>Readies the framework's HTTP client for the servers of today: TLS 1.2 on HTTPS.</summary>
    public class HttpFtpProtocolExtension
    {
        public HttpFtpProtocolExtension()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
