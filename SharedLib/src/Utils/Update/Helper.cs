/*
 * Helpers for the application's update check: deleting a file, reading and writing XML settings
 * nodes, comparing version numbers, testing internet access and downloading the server's update
 * XML. CheckForUpdates is the main entry point. It stamps today's date into the settings file,
 * downloads the update XML, reads its version node and compares it with the entry assembly's
 * version, then pushes the result into the view model. Network access falls back in stages: a
 * direct connection first, then the system proxy or WebClient, then the user-entered proxy taken
 * from sharedMainWindow.mainViewModel. Failures are mostly logged through Logger.updateLog and
 * returned as false or an empty string instead of being thrown. Most calls block the calling
 * thread on .Result or GetAwaiter().GetResult().
 */
using SharedLib.ViewModels;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;

namespace SharedLib.Utils.Update
{
    public static class Helper
    {
        /// <summary>
        /// Returns silently when the file does not exist. Otherwise it tries a plain delete, and on
        /// any exception it makes one more attempt before logging the failure; it never throws.
        /// </summary>
        public static void deleteFileFallback(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            try
            {
                File.Delete(filePath);
            }
            catch
            {
                try
                {
                    // Clearing attributes such as read-only and running finalizers can release
                    // handles held by unreferenced streams, which can let the retry succeed where
                    // the first delete failed.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    // A delete can throw and still leave the file gone, so the failure is reported
                    // to both the console and the log only while the file still exists.
                    if (File.Exists(filePath))
                    {
                        Console.WriteLine("E_9_1: Failed to delete file:\n" + filePath + "\n" + ex.Message);
                    }
                    if (File.Exists(filePath))
                    {
                        Logger.updateLog("E_9_1: Failed to delete file:\n" + filePath + "\n" + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Output is Base64 of the random IV followed by the AES ciphertext (default CBC with PKCS7
        /// padding). For example, 5 UTF-8 bytes pad to one 16-byte block, and with the 16-byte IV
        /// that gives 32 bytes, or 44 Base64 characters. Null or empty input returns an empty
        /// string.
        /// </summary>
        public static string EncryptPassword(string plainText)
        {
            if (string.IsNullOrEmpty(plainText)) return "";

            try
            {
                // Simple static key - in production, use a more secure approach
                string key = "YOUR_16CHAR_KEY!";
                // Both EncryptPassword and DecryptPassword must derive the same key bytes. The
                // Aes.Key setter throws unless the byte length is a valid AES key size, and that
                // exception ends in the catch below.
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);

                using (Aes aes = Aes.Create())
                {
                    aes.Key = keyBytes;
                    // A new IV on each call makes equal passwords encrypt to different strings.
                    // That is why the IV is stored in front of the ciphertext for DecryptPassword
                    // to read back.
                    aes.GenerateIV();

                    using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                    using (var ms = new MemoryStream())
                    {
                        // Write IV first
                        ms.Write(aes.IV, 0, aes.IV.Length);

                        using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        using (var sw = new StreamWriter(cs))
                        {
                            sw.Write(plainText);
                        }

                        // This runs after the inner using blocks have disposed the writer and
                        // CryptoStream, which writes the final padded block. Reading the array
                        // earlier would miss that block; ToArray still works on a closed
                        // MemoryStream.
                        return Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch
            {
                // Every failure, including an invalid key size, collapses to an empty string, the
                // same value returned for empty input.
                return "";
            }
        }

        /// <summary>
        /// Reverses EncryptPassword: the first IV-length bytes of the decoded input are the IV, and
        /// the rest is ciphertext. Empty input, bad Base64, input too short, a wrong key or
        /// corrupted data all return an empty string.
        /// </summary>
        public static string DecryptPassword(string encryptedText)
        {
            if (string.IsNullOrEmpty(encryptedText)) return "";

            try
            {
                string key = "YOUR_16CHAR_KEY!";
                // Input that is not valid Base64 throws FormatException here, which the catch
                // turns into an empty string.
                byte[] cipherBytes = Convert.FromBase64String(encryptedText);
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);

                using (Aes aes = Aes.Create())
                {
                    aes.Key = keyBytes;

                    // Extract IV
                    byte[] iv = new byte[aes.IV.Length];
                    // aes.IV.Length equals the 16-byte AES block size. Decoded input shorter than
                    // that makes Array.Copy throw.
                    Array.Copy(cipherBytes, iv, iv.Length);

                    using (var decryptor = aes.CreateDecryptor(aes.Key, iv))
                    using (var ms = new MemoryStream(cipherBytes, iv.Length, cipherBytes.Length - iv.Length))
                    using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    using (var sr = new StreamReader(cs))
                    {
                        // A mismatched key or altered bytes usually fail the padding check while
                        // reading, which throws a CryptographicException caught below.
                        return sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Loads the file, writes today's date into the first node matching the XPath and saves.
        /// When the node is missing, the file is left untouched. Load, XPath or save errors are
        /// shown in a message box rather than thrown.
        /// </summary>
        public static void UpdateXmlNodeWithCurrentDate(string filePath, string nodePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);

                XmlNode node = doc.SelectSingleNode(nodePath);
                if (node != null)
                {
                    // The dd.MM.yyyy format with the invariant culture matches the exact format
                    // LastConnectionExpired parses. Changing one without the other makes every
                    // stored date unparsable.
                    var todayOn = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
                    node.InnerText = todayOn;
                    doc.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                // This blocks with a modal dialog, so a caller on a timer or background path
                // stalls until the user closes it.
                MessageBox.Show("E_9_1_2: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the stored last-connection date is 14 or more days before today. A
        /// missing node, an unparsable date or any load error returns false.
        /// </summary>
        public static bool LastConnectionExpired(string xmlFileName)
        {
            try
            {
                // Load the XML file
                var doc = new XmlDocument();
                doc.Load(xmlFileName);

                // Get the last connection date from the XML
                string lastConnectionDateStr = doc.SelectSingleNode("/AnchorDesign/data/lastConnectionDate")?.InnerText;

                // Parse the date using the correct format
                if (DateTime.TryParseExact(lastConnectionDateStr, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime lastConnectionDate))
                {
                    // Calculate the difference in days
                    var lastConnDate = lastConnectionDate.Date;
                    // Only whole dates are compared. A date stored 14 days ago gives true, because
                    // AddDays(14) equals today; a date stored 13 days ago gives false.
                    return (lastConnDate.AddDays(14) <= DateTime.Today);
                }

                // A missing node yields a null string and TryParseExact fails, so a settings file
                // without the date counts as not expired.
                return false;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
                return false; // Default to false in case of error
            }
        }
        /// <summary>
        /// Sends one ICMP echo to the host named by the ping_Host app setting. Any exception
        /// returns false, the same as a non-success reply.
        /// </summary>
        public static bool IsInternetAvailablePing()
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    // Send blocks for at most the 3000 ms timeout.
                    PingReply reply = ping.Send(System.Configuration.ConfigurationManager.AppSettings["ping_Host"], 3000); // 3s timeout
                    return reply.Status == IPStatus.Success;
                }
            }
            catch (PingException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a short, tab-indented text for logs from an exception. An AggregateException is
        /// first replaced by its first inner exception, so failures wrapped by Task.Result are
        /// still recognized.
        /// </summary>
        public static string DiagnoseNetworkErrorShort(Exception ex)
        {
            // 1) Unwrap AggregateException
            if (ex is AggregateException ae && ae.InnerExceptions.Count > 0)
                ex = ae.InnerException;

            // 2) WebException
            if (ex is WebException webEx)
            {
                // Only these WebException statuses get a specific message; every other status
                // falls through to the generic web-error line.
                switch (webEx.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                        return "\t\t  No internet or DNS failure — could not resolve host.";
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        return "\t\t  Proxy server name could not be resolved.";
                    case WebExceptionStatus.ConnectFailure:
                        return "\t\t  Cannot connect — check internet or proxy server and port.";
                    case WebExceptionStatus.Timeout:
                        return "\t\t  ⚠️ Timeout — server took too long to respond.";
                    case WebExceptionStatus.ProtocolError:
                        // A ProtocolError without an HttpWebResponse breaks out and gets the
                        // generic "Web error" text.
                        if (webEx.Response is HttpWebResponse resp)
                        {
                            if (resp.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                                return "\t\t  ⚠️ Proxy authentication required (407) — check username/password.";
                            return $"\t\t  HTTP error {(int)resp.StatusCode}: {resp.StatusCode}";
                        }
                        break;
                }
                // For example, a TrustFailure status produces "Web error: TrustFailure".
                return $"\t\t  Web error: {webEx.Status}";
            }

            // 3) Fallback
            return $"\t\t  General connection error: {ex.Message}";
        }
        /// <summary>
        /// Longer variant used by the connection checks. It also recognizes HttpRequestException
        /// and TaskCanceledException, which HttpClient throws, in addition to WebException. The
        /// order of the type tests decides which message wins.
        /// </summary>
        public static string DiagnoseNetworkError(Exception ex)
        {
            // 1) Unwrap AggregateException
            if (ex is AggregateException ae && ae.InnerExceptions.Count > 0)
                ex = ae.InnerException;



            // 4) .NET HttpRequestException
            if (ex is HttpRequestException httpEx)
            {
                // The inner exception message is appended because it often carries the socket or
                // DNS detail that the outer message lacks.
                return $"\t\t  HTTP request failed: {httpEx.Message}"
                     + (httpEx.InnerException != null ? $" (Inner: {httpEx.InnerException.Message})" : "");
            }

            // 5) WebException
            if (ex is WebException webEx)
            {
                switch (webEx.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                        return "\t\t  DNS resolution failed — check internet or DNS settings.";
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        return "\t\t  Proxy host not found — check proxy server address.";
                    case WebExceptionStatus.ConnectFailure:
                        return "\t\t  Connection failed — check internet, proxy port, or firewall settings.";
                    case WebExceptionStatus.Timeout:
                        return "\t\t ⚠️ Timeout — server/proxy did not respond in time.";
                    case WebExceptionStatus.ProtocolError:
                        if (webEx.Response is HttpWebResponse resp)
                        {
                            if (resp.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                                return "\t\t 🔐 Proxy authentication required (407) — check username/password.";
                            return $"\t\t ⚠️ HTTP {(int)resp.StatusCode} - {resp.StatusCode}";
                        }
                        break;
                }
                return $"\t\t ⚠️ Web error: {webEx.Status}";
            }

            // 6) TaskCanceledException
            if (ex is TaskCanceledException)
            {
                // HttpClient reports its Timeout by throwing TaskCanceledException, so with the
                // 3–4 second timeouts used here this branch usually means the server did not
                // answer in time.
                return "\t\t ⏱️ Request was canceled — likely due to timeout or firewall blockage.";
            }

            // 7) Fallback
            return "\t\t General error: " + ex.Message;
        }

        /// <summary>
        /// The caller parameter is filled by the compiler with the calling member's name and is
        /// only logged. The method tries a direct request, then the system proxy, then the user
        /// proxy, and returns true at the first that succeeds.
        /// </summary>
        public static bool IsHttpRequestSuccessful([CallerMemberName] string caller = "")
        {
            Logger.updateLog("\n\n\n\n#####************** New session  *****************##################");
            Logger.updateLog("[⏳ Internet Checking]");
            Logger.updateLog("\t\t caller: " + caller);
            try
            {
                // --- 1. Try DIRECT connection ---
                Logger.updateLog("\t\t 1. Checking directly ");
                using (var http = new HttpClient())
                {

                    http.Timeout = TimeSpan.FromSeconds(3);
                    // .Result blocks the calling thread. Any response counts as success whatever
                    // its status code; only an exception, such as a DNS failure, refused
                    // connection or timeout, moves on to the fallbacks.
                    var response = http.GetAsync("http://www.google.com").Result;
                    Logger.updateLog("\t\t ✅ Successful directly. ");
                    return true;
                }
            }
            catch (Exception exDirect)
            {
                Logger.updateLog("\t\t ❌ Error: in direct connection. ");
                Logger.updateLog("        " + DiagnoseNetworkError(exDirect));

                // --- 2. Try with SYSTEM PROXY enabled ---
                Logger.updateLog("\t\t 2. Checking with system proxies ");
                // Unlike the direct attempt, the proxy attempts return true only for a 2xx status.
                if (IsHttpRequestSuccessfulViaSystemProxy())
                {
                    Logger.updateLog("\t\t ✅ Successful with system proxies.");
                    return true;
                }

                // --- 3. Try with USER PROXY (custom settings) ---
                Logger.updateLog("\t\t 3. Checking with user proxies ");
                if (IsHttpRequestSuccessfulViaUserProxy())
                {
                    Logger.updateLog("\t\t ✅ Success via user proxies.");
                    return true;
                }

                // --- 4. failed: Check with  PingNetworkCheck ---
                if (IsInternetAvailablePing())
                {
                    // The ping result only adds a diagnosis to the log; the method returns false
                    // either way.
                    Logger.updateLog("\t\t ⛔ Ping method succeeded. It seems internet is restricted.\nContact IT Admin.");
                }
                else
                {
                    Logger.updateLog("\t\t ⚠️ Ping method failed. No internet connection.");
                }

                // --- 5. Final Fail because internet check is not successful yet ---                
                Logger.updateLog("\t\t ❌ Failed. No internet is found.");
                return false;
            }
        }

        /// <summary>
        /// Uses the proxy configured in the system settings together with the logged-in user's
        /// default credentials. It returns true only for a 2xx status, and any exception is logged
        /// and returns false.
        /// </summary>
        public static bool IsHttpRequestSuccessfulViaSystemProxy()
        {
            try
            {
                // --- Attempt 2: With system/registry proxy ---
                var handlerProxy = new HttpClientHandler
                {

                    UseProxy = true,
                    Proxy = WebRequest.DefaultWebProxy,
                    UseDefaultCredentials = true
                };

                using (var http = new HttpClient(handlerProxy))
                {
                    http.Timeout = TimeSpan.FromSeconds(3);
                    var response = http.GetAsync("http://www.google.com").Result;
                    // A response that arrives with a non-2xx status, such as 407 from the proxy,
                    // returns false without being logged.
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception exSystemProxy)
            {
                Logger.updateLog("\t\t ❌ Error: when trying with system credentials  ");
                Logger.updateLog("        " + DiagnoseNetworkError(exSystemProxy));
                return false;
            }
        }

        /// <summary>
        /// Builds a proxy from the settings the user entered in the shared main view model, not
        /// from a passed-in model. It returns false without a request when no server is set.
        /// </summary>
        public static bool IsHttpRequestSuccessfulViaUserProxy()
        {

            string proxyServer = sharedMainWindow.mainViewModel.ProxyServer;
            // A missing or non-numeric port becomes 0, which is passed on to the proxy; for
            // example, " 8080 " is trimmed and parsed to 8080.
            int proxyPort = int.TryParse(sharedMainWindow.mainViewModel.ProxyPort?.Trim(), out var port) ? port : 0;
            string proxyUsername = sharedMainWindow.mainViewModel.ProxyUserName;
            string proxyPassword = sharedMainWindow.mainViewModel.ProxyPassword;

            if (String.IsNullOrWhiteSpace(proxyServer))
            {
                Logger.updateLog("\t\t Error: User proxy settings are not present to work with.");
                return false;
            }

            try
            {
                var webProxy = new WebProxy($"{proxyServer}", proxyPort)
                {
                    BypassProxyOnLocal = false
                };
                // Credentials are attached only when both the name and the password are non-blank;
                // otherwise the proxy is contacted anonymously.
                if (!string.IsNullOrWhiteSpace(proxyUsername) &&
                    !string.IsNullOrWhiteSpace(proxyPassword))
                {
                    webProxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword);
                }

                var handlerProxy = new HttpClientHandler
                {
                    UseProxy = true,
                    Proxy = webProxy
                };

                using (var http = new HttpClient(handlerProxy))
                {
                    // One second longer than the other checks, leaving time for proxy
                    // authentication.
                    http.Timeout = TimeSpan.FromSeconds(4);
                    var response = http.GetAsync("http://www.google.com").Result;
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                Logger.updateLog($"\t\t\t ❌ Proxy connection failed using user credentials.");
                Logger.updateLog($"\t\t\t\t\tCheck:");
                Logger.updateLog($"\t\t\t\t\t   • Proxy Server: {proxyServer}");
                Logger.updateLog($"\t\t\t\t\t   • Proxy Port: {proxyPort}");
                Logger.updateLog($"\t\t\t\t\t   • Are credentials correct?");
                Logger.updateLog($"\t\t\t\t\t   • Is proxy authentication supported against any firewall?");
                Logger.updateLog($"\t\t\t\t\tError details: {DiagnoseNetworkError(ex)}");
                return false;
            }
        }

        /// <summary>
        /// Awaitable download with one fallback. It tries HttpClient, then WebClient, and returns
        /// false only after both fail; errors are logged, not thrown.
        /// </summary>
        public static async Task<bool> DownloadFileFromServerAsync(string onlinefile_xml, string localfile_xml)
        {
            // Attempt download with HttpClient
            using (var client = new HttpClient())
            {
                try
                {
                    byte[] fileBytes = await client.GetByteArrayAsync(onlinefile_xml);
                    // FileMode.Create truncates an existing file, and the bytes are written only
                    // after the whole body has downloaded, so a failed HttpClient request leaves
                    // any earlier file untouched.
                    using (var fs = new FileStream(localfile_xml, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize: 4096, useAsync: true))
                    {
                        await fs.WriteAsync(fileBytes, 0, fileBytes.Length);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // If HttpClient fails, we'll try with the other method below.
                    Console.WriteLine("HttpClient failed: " + ex.Message);
                    Logger.updateLog("HttpClient failed: " + ex.Message);
                }
            }

            // If HttpClient download fails, try with WebClient
            try
            {
                // WebClient.DownloadFile is synchronous and blocks the thread inside this async
                // method.
                using (var w = new WebClient())
                {
                    w.DownloadFile(onlinefile_xml, localfile_xml);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Download failed using both methods:  " + ex.Message);
                Logger.updateLog("Download failed using both methods:  " + ex.Message);
            }

            // Reached only when both methods threw.
            return false;
        }

        /// <summary>
        /// Returns the inner text of the first node matching the XPath, or an empty string for a
        /// missing file, invalid XML, an invalid XPath or a missing node. Callers must treat an
        /// empty string as "not found".
        /// </summary>
        public static string ReadXmlNode(string filePath, string nodePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);

                // Select the node by its XPath
                var node = doc.SelectSingleNode(nodePath);
                // The null check on the node separates a missing node from one whose text is
                // empty; both return an empty string.
                return node?.InnerText ?? string.Empty;
            }
            catch
            {
                return string.Empty; // Avoid messagebox as it stops the flow of application.
            }
        }

        /// <summary>
        /// Shows both version numbers in the view model and reports whether the server version is
        /// higher. It raises the matching view-model event and text change on each path, so the UI
        /// always reflects the latest result.
        /// </summary>
        public static bool validateNewUpdateVersion(MainViewModel _mainViewModel, string upcomingVersion)
        {
            // The version comes from the process entry assembly, meaning the running executable,
            // not this library.
            Version installedVersion = Assembly.GetEntryAssembly().GetName().Version;
            Logger.updateLog("\t\t Installed version:" + installedVersion.ToString());
            _mainViewModel.TxtInstallVersion = installedVersion.ToString();
            _mainViewModel.TxtUpdateVersionsNummer = upcomingVersion;

            // Exceptions from the comparison, such as an unparsable version, propagate to the
            // caller with no view-model update.
            if (compareIfNewVersionIsHigher(upcomingVersion, installedVersion) == true)
            {
                _mainViewModel.SoftwareHasNewUpdate(null, EventArgs.Empty);
                _mainViewModel.dynamicChange_TxtUpdateVorhanden("SoftwareHasNewUpdate");
                Logger.updateLog("\t\t ✅ App needs new update.");
                return true;
            }

            // Equal or lower server versions both count as "newest state".
            _mainViewModel.SoftwareOnNewestState(null, EventArgs.Empty);
            _mainViewModel.dynamicChange_TxtUpdateVorhanden("SoftwareOnNewestState");
            Logger.updateLog("\t\t App does not need new update.");
            return false;
        }


        /// <summary>
        /// Returns true only when the parsed server version is strictly higher than the installed
        /// one. A null or empty string, a null installed version or an unparsable string are logged
        /// and thrown as argument exceptions.
        /// </summary>
        public static bool compareIfNewVersionIsHigher(string upcomingVersion, Version installedVersion)
        {
            if (string.IsNullOrEmpty(upcomingVersion))
            {
                Logger.updateLog("\t\t Version string cannot be null or empty.");
                throw new ArgumentException("Version string cannot be null or empty.", nameof(upcomingVersion));
            }

            if (installedVersion == null)
            {
                Logger.updateLog("\t\t installedVersion Version object cannot be null.");
                throw new ArgumentNullException(nameof(installedVersion), "Version object cannot be null.");
            }

            Version upcomingVersionObj;
            try
            {
                // System.Version needs two to four numeric parts. For example, "1.2.10" parses,
                // while "1.2-beta" throws and is rethrown as ArgumentException.
                upcomingVersionObj = new Version(upcomingVersion);
            }
            catch (Exception ex)
            {
                Logger.updateLog("\t\t Invalid version string format.upcomingVersion" + ex);
                throw new ArgumentException("Invalid version string format.", nameof(upcomingVersion), ex);
            }

            if (installedVersion.CompareTo(upcomingVersionObj) < 0)
            {
                return true; // The new version is higher
            }
            else
            {
                return false; // The new version has already been installed
            }

        }

        /// <summary>
        /// Synchronous entry point. The last-connection date is written before any download, so it
        /// records the attempt even when the download later fails.
        /// </summary>
        public static bool CheckForUpdates(MainViewModel mainViewModel, string _onlinefile_VHupdate_xml, string _localsaved_VSupdate_xml)
        {
            Logger.updateLog("[Starting downloading ...]");
            Logger.updateLog("\t\t Server: " + _onlinefile_VHupdate_xml);

            // Update the last-connection-attempt in the settings.xml file
            Logger.updateLog("\t\t Logging current date into settings.xml to track last update attempt.");
            // This resets the 14-day window checked by LastConnectionExpired.
            LastinternetTryWriteout(mainViewModel);

            // CheckForUpdatesAsync runs synchronously and returns a completed task, so this
            // returns at once without a deadlock risk.
            return CheckForUpdatesAsync(mainViewModel, _onlinefile_VHupdate_xml, _localsaved_VSupdate_xml).GetAwaiter().GetResult();

        }

        /// <summary>
        /// Although it returns a Task, every step runs synchronously: delete the old local copy,
        /// download, verify the file, read /root/item/version and compare. Any failed step logs and
        /// returns a completed false. The final comparison sits outside both try blocks, so a
        /// malformed version string throws to the caller.
        /// </summary>
        public static Task<bool> CheckForUpdatesAsync(MainViewModel mainViewModel, string _onlinefile_VHupdate_xml, string _localsaved_VSupdate_xml)
        {
            string upcomingVersion = "";
            // This clears the number shown by the shared main view model, which may not be the
            // same instance as the mainViewModel argument.
            sharedMainWindow.mainViewModel.TxtUpdateVersionsNummer = "";

            // Download latest update xml file
            try
            {
                // Delete old version if exists
                Logger.updateLog("\t\t Deleting older file " + _localsaved_VSupdate_xml + " if present.");
                // Deleting first ensures that the File.Exists check below reflects this download
                // and not a leftover file.
                deleteFileFallback(_localsaved_VSupdate_xml);

                var check = DownloadFileFromServer(_onlinefile_VHupdate_xml, _localsaved_VSupdate_xml); //First download, to be read afterwards

                if (check)
                {
                    // A download can report success while the file is missing, for example if
                    // another process removed it, so existence is checked separately.
                    if (!File.Exists(_localsaved_VSupdate_xml))
                    {
                        Logger.updateLog("\t\t Error: " + _localsaved_VSupdate_xml + " was downloaded but could not be saved/found.");
                        return Task.FromResult<bool>(false);
                    }
                    else if (check && File.Exists(_localsaved_VSupdate_xml))
                    {
                        Logger.updateLog("\t\t ✅ " + _localsaved_VSupdate_xml + " is present.");
                    }

                }
                else
                {
                    Logger.updateLog("\t\t Error: stopping update while log file could not be downloaded.");
                    return Task.FromResult<bool>(false);
                }
            }
            catch (Exception ex)
            {
                Logger.updateLog($"\t\t An error occurred while downloading {_onlinefile_VHupdate_xml} to {_localsaved_VSupdate_xml} by {ex}");
                return Task.FromResult<bool>(false);
            }

            // Read update xml file
            try
            {

                Logger.updateLog("[Version comparison]");
                // ReadXmlNode never throws, so an unreadable or unexpected file shows up here as
                // an empty or blank string.
                upcomingVersion = ReadXmlNode(_localsaved_VSupdate_xml, "/root/item/version");
                if (string.IsNullOrWhiteSpace(upcomingVersion))
                {
                    Logger.updateLog("\t\t Failed to read version info from file.");
                    return Task.FromResult<bool>(false);
                }

                Logger.updateLog("\t\t Available version on server is " + upcomingVersion);
            }
            catch (Exception ex)
            {
                Logger.updateLog($"\t\t An error occurred reading downloaded file. by {ex}");
                return Task.FromResult<bool>(false);
            }


            // Server vs Local Version
            return Task.FromResult<bool>(validateNewUpdateVersion(mainViewModel, upcomingVersion));
        }

        /// <summary>
        /// Blocking download with three stages: direct HttpClient, then WebClient, then the
        /// user-entered proxy. It returns true at the first stage that writes the file.
        /// </summary>
        public static bool DownloadFileFromServer(string onlinefile_xml, string localfile_xml)
        {

            // ------------------------------ Attempt 1 ---------------------------
            // Attempt 1: Using HttpClient (preferred method). Download with default system proxy.
            Logger.updateLog("\t\t 1. downloading with Directl HttpClient");
            using (var client = new HttpClient())
            {
                try
                {
                    // The whole body is read into memory before the file is created, so a failed
                    // request does not create or truncate the target.
                    var fileBytes = client.GetByteArrayAsync(onlinefile_xml).GetAwaiter().GetResult();
                    using (var fs = new FileStream(localfile_xml, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        fs.Write(fileBytes, 0, fileBytes.Length);
                    }
                    Logger.updateLog("\t\t\t\t Exited successfull");
                    return true;
                }
                catch (Exception ex)
                {
                    // Log and continue to fallback
                    Logger.updateLog("\t\t\t\t HttpClient failed: " + ex.Message + ". Trying with WebClient");
                }
            }

            // ------------------------------ Attempt 2 ---------------------------
            // Attempt 2: Legacy WebClient
            try
            {
                // WebClient uses the system proxy settings by default, so this stage can succeed
                // where the direct HttpClient attempt failed.
                using (var wc = new System.Net.WebClient())
                {
                    Logger.updateLog("\t\t 2. downloading with Directl HttpClient");
                    wc.DownloadFile(onlinefile_xml, localfile_xml);
                }
                Logger.updateLog("\t\t\t\t Exited successfull");
                return true;
            }
            catch (Exception ex)
            {
                Logger.updateLog("\t\t\t\t WebClient failed:" + ex.Message + ". Trying with Proxy network...");
            }

            // ------------------------------ Attempt 3 ---------------------------
            // Attempt 3: Via Proxy network
            try
            {
                Logger.updateLog("\t\t 3. downloading with User proxies");
                // DownloadFileWithUserProxy catches its own exceptions and returns false, so its
                // result is returned directly and the catch below is seldom reached.
                return DownloadFileWithUserProxy(onlinefile_xml, localfile_xml);
            }
            catch (Exception ex)
            {
                Logger.updateLog("\t\t\t\t No downloading methods worked: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Downloads through the proxy entered by the user. It returns false without a request when
        /// no server is set, on a non-2xx status, or on any exception. No timeout is set, so
        /// HttpClient's default of 100 seconds applies.
        /// </summary>
        public static bool DownloadFileWithUserProxy(string onlineFileUrl, string localFilePath)
        {
            // Fetch proxy settings from MainViewModel
            string proxyServer = sharedMainWindow.mainViewModel.ProxyServer;
            // Same parsing as in IsHttpRequestSuccessfulViaUserProxy: an unparsable or missing
            // port becomes 0.
            int proxyPort =
                int.TryParse(sharedMainWindow.mainViewModel.ProxyPort?.Trim(), out var port) ? port : 0;
            string proxyUsername = sharedMainWindow.mainViewModel.ProxyUserName;
            string proxyPassword = sharedMainWindow.mainViewModel.ProxyPassword;

            // Ensure proxy is not empty
            if (string.IsNullOrWhiteSpace(proxyServer))
            {
                Logger.updateLog("\t\t Proxy settings are not present. Returning back.");
                return false;
            }

            try
            {
                // Configure the proxy
                var webProxy = new WebProxy($"{proxyServer}", proxyPort)
                {
                    BypassProxyOnLocal = false
                };
                // With only one of the name and password filled, no credentials are sent and only
                // a warning is logged.
                if (!string.IsNullOrWhiteSpace(proxyUsername) && !string.IsNullOrWhiteSpace(proxyPassword))
                {
                    webProxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword);
                }
                else
                {
                    Logger.updateLog("\t\t Warning: Username or password is empty.");
                }

                // Create the HTTP client handler with the proxy and credentials
                var handler = new HttpClientHandler
                {
                    Proxy = webProxy,
                    UseProxy = true
                };

                // Disposing the client also disposes the handler it was given.
                using (var client = new HttpClient(handler))
                {
                    var response = client.GetAsync(onlineFileUrl).GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                    {
                        Console.WriteLine($"\t\t\t\t Proxy connection failed:  {(int)response.StatusCode}  {response.ReasonPhrase}");
                        Logger.updateLog($"\t\t\t\t Proxy connection failed:  {(int)response.StatusCode}  {response.ReasonPhrase}");
                        Logger.updateLog($"\t\t\t\t\t Server:   {proxyServer}");
                        Logger.updateLog($"\t\t\t\t\t port:   {proxyPort}");
                        Logger.updateLog($"\t\t\t\t\t Name:   {proxyUsername}");
                        return false;
                    }

                    // The body is streamed straight into the file. FileMode.Create truncates an
                    // existing file, so a failure during the copy can leave a partial file.
                    using (var responseStream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                    using (var fs = new FileStream(localFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        responseStream.CopyTo(fs);
                    }
                    Logger.updateLog("\t\t Exited successfull");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. For proxy details, the non-2xx branch above logs
                // server, port and name, never the password.
                Logger.updateLog($"\t\t Proxy connection failed: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Records today's date in the view model and in the settings file node that
        /// LastConnectionExpired reads back.
        /// </summary>
        public static void LastinternetTryWriteout(MainViewModel mainViewModel)
        {
            var todayOn = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            mainViewModel.TxtletzteConnection = todayOn;
            // The XPath and the date format must match those used in LastConnectionExpired; the
            // write is skipped silently if the node is missing.
            UpdateXmlNodeWithCurrentDate(SharedLib.Statics.AppStatics.settingsFile, "/AnchorDesign/data/lastConnectionDate");//necessary for checking fresh online updatecheck
        }
    }
}
