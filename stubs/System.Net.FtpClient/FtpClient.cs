// Stand-in for the System.Net.FtpClient library (no longer served by NuGet): the members the library
// and the Professional launcher call, handing the work to the served package FluentFTP.
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace System.Net.FtpClient
{
    /// <summary>
    /// How the data connection is made; the names are parsed from the FTPMode setting.
    /// </summary>
    public enum FtpDataConnectionType
    {
        AutoPassive,
        PASV,
        PASVEX,
        EPSV,
        AutoActive,
        PORT,
        EPRT
    }

    /// <summary>
    /// How TLS is used on the control connection.
    /// </summary>
    public enum FtpEncryptionMode
    {
        None,
        Implicit,
        Explicit
    }

    /// <summary>
    /// Error reported by the FTP client.
    /// </summary>
    public class FtpException : Exception
    {
        public FtpException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Trace output of the FTP client.
    /// </summary>
    public static class FtpTrace
    {
        public static void AddListener(TraceListener listener)
        {
            FluentFTP.FtpTrace.AddListener(listener);
        }
    }

    /// <summary>
    /// FTP client with the begin/end pairs the library waits on.
    /// </summary>
    public class FtpClient : IDisposable
    {
        private readonly FluentFTP.FtpClient _client = new FluentFTP.FtpClient();

        public string Host { get => _client.Host; set => _client.Host = value; }
        public int Port { get => _client.Port; set => _client.Port = value; }
        public NetworkCredential Credentials { get => _client.Credentials; set => _client.Credentials = value; }
        public int ConnectTimeout { get => _client.ConnectTimeout; set => _client.ConnectTimeout = value; }
        public int ReadTimeout { get => _client.ReadTimeout; set => _client.ReadTimeout = value; }
        public bool SocketKeepAlive { get => _client.SocketKeepAlive; set => _client.SocketKeepAlive = value; }
        public bool DataConnectionEncryption { get => _client.DataConnectionEncryption; set => _client.DataConnectionEncryption = value; }
        public bool IsConnected => _client.IsConnected;

        public FtpEncryptionMode EncryptionMode
        {
            get => (FtpEncryptionMode)Enum.Parse(typeof(FtpEncryptionMode), _client.EncryptionMode.ToString());
            set => _client.EncryptionMode = (FluentFTP.FtpEncryptionMode)Enum.Parse(typeof(FluentFTP.FtpEncryptionMode), value.ToString());
        }

        public FtpDataConnectionType DataConnectionType
        {
            get => (FtpDataConnectionType)Enum.Parse(typeof(FtpDataConnectionType), _client.DataConnectionType.ToString());
            set => _client.DataConnectionType = (FluentFTP.FtpDataConnectionType)Enum.Parse(typeof(FluentFTP.FtpDataConnectionType), value.ToString());
        }

        public IAsyncResult BeginConnect(AsyncCallback callback, object state)
        {
            return Begin(() => Run(() => { _client.Connect(); return true; }), callback, state);
        }

        public void EndConnect(IAsyncResult ar)
        {
            End<bool>(ar);
        }

        public IAsyncResult BeginOpenRead(string path, AsyncCallback callback, object state)
        {
            return Begin(() => Run(() => _client.OpenRead(path)), callback, state);
        }

        public Stream EndOpenRead(IAsyncResult ar)
        {
            return End<Stream>(ar);
        }

        public bool FileExists(string path) => Run(() => _client.FileExists(path));

        public long GetFileSize(string path) => Run(() => _client.GetFileSize(path));

        public DateTime GetModifiedTime(string path) => Run(() => _client.GetModifiedTime(path));

        public void Disconnect() => Run(() => { _client.Disconnect(); return true; });

        public void Dispose() => _client.Dispose();

        /// <summary>
        /// Runs a FluentFTP call and reports its FTP errors as this library's FtpException.
        /// </summary>
        private static T Run<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (FluentFTP.FtpException ex)
            {
                throw new FtpException(ex.Message, ex);
            }
        }

        private static IAsyncResult Begin<T>(Func<T> work, AsyncCallback callback, object state)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>(state);
            Task.Run(work).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    tcs.TrySetException(t.Exception.InnerExceptions);
                }
                else
                {
                    tcs.TrySetResult(t.Result);
                }
                callback?.Invoke(tcs.Task);
            });
            return tcs.Task;
        }

        private static T End<T>(IAsyncResult ar)
        {
            return ((Task<T>)ar).GetAwaiter().GetResult();
        }
    }
}
