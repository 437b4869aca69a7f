using System.IO;
using System.Net;

namespace SharedLib.Utils.Update
{
    /// <summary>
    /// Download by HttpWebRequest, the Updater's last way, through the proxy set here if any.
    /// errorCode keeps the message of the last failure, e.g. "(407) Proxy Authentication Required".
    /// </summary>
    public static class Downloads
    {
        public static string errorCode = "";
        public static string proxyServer;
        public static int proxyPort;
        public static string proxyUserName;
        public static string proxyPassword;

        /// <summary>
        /// Saves the file under the name it has in the address into the folder; a failure is
        /// thrown after errorCode is set.
        /// </summary>
        public static bool DownloadFile(string url, string ordner)
        {
            errorCode = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (!string.IsNullOrWhiteSpace(proxyServer))
            {
                request.Proxy = new WebProxy(proxyServer, proxyPort) { Credentials = new NetworkCredential(proxyUserName, proxyPassword) };
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                using (Stream quelle = response.GetResponseStream())
                using (FileStream ziel = File.Create(Path.Combine(ordner, Path.GetFileName(request.RequestUri.LocalPath))))
                {
                    quelle.CopyTo(ziel);
                }
                return true;
            }
            catch (WebException ex)
            {
                errorCode = ex.Message;
                throw;
            }
        }
    }
}
