/*
 * A WPF window that compares the installed version with the one offered for update and, on
 * request, downloads and starts the installer. The constructor sizes the window from the shared
 * view model's percentage scale, fills the version labels and picks the prompt text through
 * versionvalidity. StartUpdater_Click tries three download routes in turn: a plain WebClient, a
 * WebClient with a proxy, and a static HttpWebRequest-based helper. The WebClient routes report
 * back through the webClient and downloadCompletion fields and the completion handler, which on
 * success checks the file size and hands install path, process name, process id and proxy settings
 * to the installer. Closing either button path or unloading the window cancels a running WebClient
 * download.
 */
using SharedLib.Statics;
using SharedLib.Utils.Update;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SharedLib.SharedViews
{

    public partial class Updater : Window
    {

        /// <summary>
        /// Static so that the static RunInstaller can read it. It is set from
        /// Configuration.runningExeLocation at the start of every StartUpdater_Click, before any
        /// download begins.
        /// </summary>
        public static string InstallationPath;
        /// <summary>
        /// Row item added to the version history ListView: one version string paired with its
        /// change text.
        /// </summary>
        public class UpdatesClass
        {
            public string Version { get; set; }
            public string changes { get; set; }
        }

        /// <summary>
        /// Static coercion callback of ScaleValueUpdateProperty. It forwards to the virtual
        /// instance overload when the object is an Updater, and returns any other object's value
        /// unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            Updater control = o as Updater;
            if (control != null)
            {
                return control.OnCoerceScaleValue((double)value);
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Static change callback that forwards old and new values to the instance overload; the
        /// cast to double holds because the property is registered with type double.
        /// </summary>
        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            Updater control = o as Updater;
            if (control != null)
            {
                control.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Provides derived classes an opportunity to handle changes to the ScaleValue property.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            // NaN falls back to the neutral scale 1.0. Any other value below 0.1 is raised to 0.1,
            // so 0.05 becomes 0.1 while 1.25 passes unchanged.
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Provides derived classes an opportunity to handle changes to the ScaleValue property.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Default scale is 1.0. Every set runs through OnCoerceScaleValue before
        /// OnScaleValueChanged sees the result.
        /// </summary>
        public static readonly DependencyProperty ScaleValueUpdateProperty = DependencyProperty.Register("ScaleValueUpdate", typeof(double), typeof(Updater), new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));
        public double ScaleValueUpdate
        {
            get { return (double)GetValue(ScaleValueUpdateProperty); }
            set { SetValue(ScaleValueUpdateProperty, value); }
        }

        /// <summary>
        /// The DataContext is assigned before InitializeComponent, so bindings created from the
        /// markup already see the shared view model.
        /// </summary>
        public Updater()
        {
            Logger.updateLog("[Update window is launched. Rest will be done by events.]", true, false);
            this.DataContext = sharedMainWindow.mainViewModel;
            InitializeComponent();
            // UserSkalierung is a percentage. At 125 the window is 280 × 125 / 100 = 350 high, its
            // minimum width is 750, and the scale becomes 1.25.
            this.Height = 280 * sharedMainWindow.mainViewModel.UserSkalierung / 100d;
            this.MinWidth = 600 * sharedMainWindow.mainViewModel.UserSkalierung / 100d;
            // Goes through the static coercion overload, so the same NaN and 0.1 lower bound rules
            // apply whenever updateWindow is an Updater.
            ScaleValueUpdate = (double)OnCoerceScaleValue(updateWindow, sharedMainWindow.mainViewModel.UserSkalierung / 100d);

            Logger.updateLog("\t\t updating Updater GUI", true, false);

            // Appends to the label text the markup already holds, so the localized prefix stays in
            // front of the version number.
            lblCurrentVersion.Text = lblCurrentVersion.Text + " " + sharedMainWindow.mainViewModel.TxtInstallVersion;
            lblAvailableVersion.Text = lblAvailableVersion.Text + " " + sharedMainWindow.mainViewModel.TxtUpdateVersionsNummer;
            lblStatus.Visibility = Visibility.Collapsed;
            PBar.Visibility = Visibility.Collapsed;
            lblDownloadUF.Visibility = Visibility.Collapsed;
            // Rows 6 to 8 hold the progress area and start with zero height; StartUpdater_Click
            // switches them to Auto when a download begins.
            grid6.Height = new GridLength(0);
            grid7.Height = new GridLength(0);
            grid8.Height = new GridLength(0);
            grid10.Height = new GridLength(225);

            try
            {

                // An update is offered only when the published version is strictly greater than
                // the installed one; versionvalidity also writes its own error text into
                // lblAvailableVersion.
                if (versionvalidity(sharedMainWindow.mainViewModel.TxtInstallVersion, sharedMainWindow.mainViewModel.TxtUpdateVersionsNummer))
                {
                    UpdateYesNo.Text = Application.Current.FindResource("Eine_neue_Version_ist_verfuegbar.").ToString();
                    // Once the user has chosen "close window" in an earlier Updater (see
                    // UpdateCloseWindow_Click), that button stays hidden and the shorter install
                    // question is shown.
                    if (sharedMainWindow.mainViewModel.OnceUpdateClose)
                    {
                        UpdateCloseWindow.Visibility = Visibility.Collapsed;
                        UpdateInstall.Text = Application.Current.FindResource("Moechten_Sie_das_verfuegbare_Update_installieren?").ToString();
                    }
                    else
                    {
                        UpdateInstall.Text = Application.Current.FindResource("Moechten_Sie_das_verfuegbare_Update_jetzt_oder_beim_Beenden_der_Software_installieren?").ToString();
                    }
                }
                else
                {
                    // No newer version: both action buttons are hidden, so the window only
                    // informs.
                    UpdateYesNo.Text = Application.Current.FindResource("Kein_Update_verfuegbar.").ToString();
                    UpdateInstall.Text = "";
                    UpdateCloseWindow.Visibility = Visibility.Collapsed;
                    StartUpdater.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                // Any failure while comparing or loading the resource strings falls back to the
                // same "no update" layout, with a retry hint in the available-version label.
                Logger.updateLog("\t\t Error in accessing and showing different versions.", true, false);
                lblAvailableVersion.Text = "Not found. Try again";
                UpdateYesNo.Text = Application.Current.FindResource("Kein_Update_verfuegbar.").ToString();
                UpdateInstall.Text = "";
                UpdateCloseWindow.Visibility = Visibility.Collapsed;
                StartUpdater.Visibility = Visibility.Collapsed;
            }
        }

        // check if the new publised version on server is greater than the installed version
        public bool versionvalidity(string version1, string version2)
        {
            try
            {
                // A null on either side counts as "no update" instead of throwing.
                if (version1 == null || version2 == null)
                {
                    lblAvailableVersion.Text = "Error: update version is null";
                    return false;
                }
                // System.Version compares component by component, so installed "1.2.3" against
                // published "1.10.0" gives true, because 10 > 2 in the second part.
                Version v1 = new Version(version1);
                Version v2 = new Version(version2);

                if (v2 > v1)
                {
                    return true;
                }
                else { return false; }
            }
            catch (FormatException ex)
            {
                // Only FormatException is caught here; any other exception from parsing reaches
                // the caller, which in the constructor is its general catch.
                lblAvailableVersion.Text = "Error: Invalid update version format in xml file. " + version2;
                return false;
            }
        }

        /// <summary>
        /// The client of the most recent WebClient attempt; the proxy attempt replaces it, and
        /// OnUnloaded only cancels this latest one.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// Created fresh before each WebClient attempt and completed by
        /// UponWbcClientDownloadFileCompleted. A faulted task makes the await throw and moves
        /// control to the next fallback.
        /// </summary>
        private TaskCompletionSource<object> downloadCompletion;

        /// <summary>
        /// All three buttons are disabled for the whole download. Only the error branch of the
        /// WebClient completion handler enables them again.
        /// </summary>
        public async void StartUpdater_Click(object sender, RoutedEventArgs e)
        {
            // set the UI for progress bar, small reality check for paths and then...
            grid6.Height = new GridLength(2, GridUnitType.Auto);
            // GridUnitType.Auto ignores the numeric value, so the 2 has no effect and the rows
            // size to their content.
            grid7.Height = new GridLength(2, GridUnitType.Auto);
            grid8.Height = new GridLength(2, GridUnitType.Auto);
            grid10.Height = new GridLength(120);
            this.Height = 420 * sharedMainWindow.mainViewModel.UserSkalierung / 100d;
            lblStatus.Visibility = Visibility.Visible;
            PBar.Visibility = Visibility.Visible;
            lblDownloadUF.Visibility = Visibility.Visible;
            StartUpdater.IsEnabled = false;
            UpdateCloseWindow.IsEnabled = false;
            btnCancel.IsEnabled = false;
            // Captured here because RunInstaller is static and reads InstallationPath after the
            // download completes.
            InstallationPath = Configuration.runningExeLocation;
            string localSetupExe = AppStatics.localsaved_setup_exe;
            string onlineSetupExe = AppStatics.onlinefile_setup_exe;

            Logger.updateLog("[⏳ Downloading App.exe]", true, false);
            Logger.updateLog("\t\t Cleaning if older data " + localSetupExe + " is present.", true, false);
            // Clearing an earlier setup file matters for the legacy fallback, which downloads only
            // when the file at localSetupExe does not exist.
            Helper.deleteFileFallback(localSetupExe);

            // downloading proper file part
            try
            {
                Logger.updateLog("\t\t 1.Begining with WebClient without proxies.", true, false);
                downloadCompletion = new TaskCompletionSource<object>();
                DownloadWebclientNormal(localSetupExe, onlineSetupExe);
                // Completes normally on success and on cancellation. It throws when the completion
                // handler reports an error, or earlier if DownloadWebclientNormal throws
                // synchronously, for example on a malformed URL.
                await downloadCompletion.Task;


            }
            catch (Exception ext)
            {
                Logger.updateLog("\t\t\t Direct download failed. " + ext.Message, true, false);
                try
                {
                    Logger.updateLog("\t\t 2. Begining with WebClient using proxies.", true, false);
                    // Re-disabled because the failed first attempt's error branch enabled the
                    // buttons again.
                    StartUpdater.IsEnabled = false;
                    downloadCompletion = new TaskCompletionSource<object>();
                    DownloadWebclientProxy(localSetupExe, onlineSetupExe);
                    await downloadCompletion.Task;


                }
                catch (Exception exxx)
                {
                    Logger.updateLog("\t\t\t Download with proxies failed. " + exxx.Message, true, false);
                    try
                    {

                        Logger.updateLog("\t\t 2. Begining DownloadHttpWebRequest appraoch for downloading files. ", true, false);
                        // The legacy route runs synchronously on the UI thread, and handles its
                        // own proxy retry and installer start.
                        DownloadHttpWebRequest_legacy(AppStatics.onlinefile_VHupdate_xml, localSetupExe, onlineSetupExe);
                    }
                    catch (Exception ex2)
                    {
                        Logger.updateLog("\t\t\t Downloading with HttpWeb_legacy failed. " + ex2.Message, true, false);
                    }

                }


            }

        }


        /// <summary>
        /// Fire-and-forget start: the outcome reaches StartUpdater_Click only through the
        /// DownloadFileCompleted handler and downloadCompletion.
        /// </summary>
        private void DownloadWebclientNormal(string filePath, string fileUrl)
        {
            var uri = new Uri(fileUrl);
            webClient = new WebClient();
            webClient.DownloadProgressChanged += ChangingProgressBar_WebCleintProgress;
            webClient.DownloadFileCompleted += UponWbcClientDownloadFileCompleted;
            // The target path travels with the client as a query entry so the progress handler can
            // read it back from the sender.
            webClient.QueryString.Add("file", filePath); // used in both handlers
            webClient.DownloadFileAsync(uri, filePath);

        }

        private void DownloadWebclientProxy(string filePath, string fileUrl)
        {


            // Get required proxy data
            if (string.IsNullOrWhiteSpace(sharedMainWindow.mainViewModel.ProxyServer))
            {
                // ProxySettings is opened with Show, which returns at once, so the proxy values
                // read below are those present now, not what the user enters.
                Logger.updateLog("\t\t\t Proxy not configured. Opening Dialogue.", true, false);
                // if proxies are not settup, show dialogue to go to configure them.
                ProxySettings pS = new ProxySettings();
                pS.Show();
            }

            string proxyHost = sharedMainWindow.mainViewModel.ProxyServer;
            // A missing or non-numeric port becomes 0 instead of throwing.
            int proxyPort = int.TryParse(sharedMainWindow.mainViewModel.ProxyPort?.Trim(), out int port) ? port : 0;
            string username = sharedMainWindow.mainViewModel.ProxyUserName;
            string password = sharedMainWindow.mainViewModel.ProxyPassword;
            var uri = new Uri(fileUrl);
            webClient = new WebClient();


            var proxy = new WebProxy(proxyHost, proxyPort)
            {
                // Ensure proxy is also used for local addresses
                BypassProxyOnLocal = false
            };
            // Credentials are attached only when both user name and password are non-blank;
            // otherwise the proxy is used anonymously.
            if (!string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(password))
            {
                proxy.Credentials = new NetworkCredential(username, password);
            }

            webClient.Proxy = proxy;

            // Event handlers
            webClient.DownloadProgressChanged -= ChangingProgressBar_WebCleintProgress;
            webClient.DownloadProgressChanged += ChangingProgressBar_WebCleintProgress;

            webClient.DownloadFileCompleted -= UponWbcClientDownloadFileCompleted;
            webClient.DownloadFileCompleted += UponWbcClientDownloadFileCompleted;

            // Pass filePath via QueryString for tracking
            webClient.QueryString.Clear();
            webClient.QueryString.Add("file", filePath);

            webClient.DownloadFileAsync(uri, filePath);



        }



        /// <summary>
        /// Shared by both WebClient routes. The percentage maps directly onto PBar's value, and at
        /// 100 the status text switches to the finished message.
        /// </summary>
        private void ChangingProgressBar_WebCleintProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            var wc = (WebClient)sender;
            var filePath = wc.QueryString["file"];
            long bytes = e.BytesReceived;
            long totalBytes = e.TotalBytesToReceive;

            PBar.Value = e.ProgressPercentage;
            lblStatus.Content = string.Format("Processing... {0}%", e.ProgressPercentage);
            if (e.ProgressPercentage == 100)
                lblStatus.Content = String.Format($"✅ Download finished");
        }

        /// <summary>
        /// Static, so it can touch the window only through shared statics. Success is detected by
        /// Downloads.DownloadFile returning true; a false result simply ends without a message.
        /// </summary>
        private static void DownloadHttpWebRequest_legacy(string versionHistoryUrl, string exePath, string exeUrl)
        {

            string datePath = AppStatics.dateispeichernpfad;

            try
            {
                // Skipped entirely when a file already exists at exePath, so nothing is downloaded
                // or installed in that case.
                if (!File.Exists(exePath))
                {
                    if (Downloads.DownloadFile(exeUrl, datePath))
                    {
                        Logger.updateLog("\t\t ✅ Download succeeded with HttpWebRequest.", true, false);
                        CheckUpdateexeFileSize();
                        RunInstaller();
                    }
                }
            }

            catch (Exception ex)
            {
                // 407 is HTTP's "Proxy Authentication Required". Only that case retries with the
                // view model's proxy settings copied into Downloads' static fields; every other
                // error is only logged and shown.
                if (Downloads.errorCode.Contains("407"))
                {
                    if (sharedMainWindow.mainViewModel.ProxyServer == "")
                    {
                        ProxySettings pS = new ProxySettings();
                        pS.Show();
                    }
                    Downloads.proxyServer = sharedMainWindow.mainViewModel.ProxyServer;
                    // Convert.ToInt32 throws on a non-numeric port. That exception is outside the
                    // inner try and escapes this method, and StartUpdater_Click then logs it.
                    Downloads.proxyPort = Convert.ToInt32(sharedMainWindow.mainViewModel.ProxyPort);
                    Downloads.proxyUserName = sharedMainWindow.mainViewModel.ProxyUserName;
                    Downloads.proxyPassword = sharedMainWindow.mainViewModel.ProxyPassword;
                    try
                    {
                        // On the proxy retry the version history file is fetched first; the
                        // installer download and start happen only if that succeeds.
                        if (Downloads.DownloadFile(versionHistoryUrl, datePath))
                        {
                            Downloads.DownloadFile(exeUrl, datePath);
                            Logger.updateLog("\t\t ✅ Download succeeded with HttpWebRequest.", true, false);
                            CheckUpdateexeFileSize();
                            RunInstaller();
                        }
                    }

                    catch (Exception ex2)
                    {
                        Logger.updateLog("\t\t\t  Error in proxy setup.: " + ex2.Message, true, false);
                        MessageBox.Show("\t\t\t  Error in proxy setup.: " + ex2.Message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                    }
                }

                else
                {
                    Logger.updateLog("\t\t\t  Error trying  DownloadHttpWebRequest : " + ex.Message, true, false);
                    MessageBox.Show("\t\t\t  Error trying  DownloadHttpWebRequest " + ex.Message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                }
            }



        }

        /// <summary>
        /// The three branches are exclusive. An error rejects downloadCompletion so the caller
        /// tries the next route. A cancellation resolves it without installing. Success resolves it
        /// and then starts the installer.
        /// </summary>
        private void UponWbcClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null && !e.Cancelled)
            {
                Logger.updateLog("\t\t Download failed:\n" + e.Error.Message, true, false);
                lblStatus.Visibility = Visibility.Hidden;
                PBar.Visibility = Visibility.Hidden;
                lblDownloadUF.Content = "Error: " + e.Error.Message;
                // Enabling the buttons again lets the user retry manually if every fallback also
                // fails.
                StartUpdater.IsEnabled = true;
                UpdateCloseWindow.IsEnabled = true;
                btnCancel.IsEnabled = true;
                downloadCompletion?.TrySetException(e.Error);
                return;
            }

            if (e.Cancelled)
            {
                Logger.updateLog("\t\t Download was cancelled.", true, false);
                // Resolving and not rejecting means a cancelled download does not trigger the
                // proxy or legacy fallbacks.
                downloadCompletion?.TrySetResult(null);
                return;
            }

            Logger.updateLog("\t\t ✅ Download succeeded.", true, false);
            downloadCompletion?.TrySetResult(null);
            // The size check only logs; RunInstaller runs whatever its outcome.
            CheckUpdateexeFileSize();
            RunInstaller();
        }

        private static void CheckUpdateexeFileSize()
        {
            var fileInfo = new FileInfo(AppStatics.localsaved_setup_exe);

            // 10485760 bytes is 10 × 1024 × 1024, so anything under 10 MiB is treated as a
            // truncated or missing download.
            if (!fileInfo.Exists || fileInfo.Length < 10485760)
                Logger.updateLog($"\t\t Error_9_12:{"Downloaded file is missing or incomplete.\n\t\t Check network/firewall settings."}", true, false);
            else
                Logger.updateLog("\t\t ✅ Installer.exe is present and larger than 10MB. ", true, false);
        }



        /// <summary>
        /// Runs after either download route has finished. It stamps the last-update date in the
        /// view model and the settings file, then starts the installer.
        /// </summary>
        private static void RunInstaller()
        {
            string runningExeName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            string pid = Process.GetCurrentProcess().Id.ToString();
            string proxyServer = sharedMainWindow.mainViewModel.ProxyServer;
            string proxyPort = sharedMainWindow.mainViewModel.ProxyPort;
            string proxyUserName = sharedMainWindow.mainViewModel.ProxyUserName;
            string proxyPassword = sharedMainWindow.mainViewModel.ProxyPassword;






            try
            {
                Logger.updateLog("\t\t\t InstallationPath =" + InstallationPath + " ", true, false);
                Logger.updateLog("\t\t\t runningExeName =" + runningExeName + " ", true, false);
                Logger.updateLog("\t\t\t pid =" + pid.ToString() + " ", true, false);
                Logger.updateLog("\t\t\t ProxyServer =" + proxyServer + " ", true, false);
                Logger.updateLog("\t\t\t ProxyPort =" + proxyPort + " ", true, false);
                Logger.updateLog("\t\t\t ProxyUserName =" + proxyUserName + " ", true, false);
                // Updating Last update search date. 
                sharedMainWindow.mainViewModel.TxtLetztesUpdate = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);

                Helper.UpdateXmlNodeWithCurrentDate(AppStatics.settingsFile, "/AnchorDesign/data/lastUpdateDate");
                // The installer receives these seven values by position, so their order is part of
                // the contract with Update.ExecuteInstaller. The password is included here but
                // left out of the log lines above.
                string[] arguments = { InstallationPath, runningExeName, pid.ToString(), proxyServer, proxyPort, proxyUserName, proxyPassword };

                Update.ExecuteInstaller(arguments);
            }
            catch (Exception ex)
            {
                Logger.updateLog("Update not loaded.\n " + ex.ToString(), true, false);
                MessageBox.Show("Update not loaded.\n " + ex.ToString() + "\n", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);

            }




        }



        private void btnClick_Cancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void UpdateCloseWindow_Click(object sender, RoutedEventArgs e)
        {
            // Remembered in the shared view model, so the next Updater built in this session hides
            // this button and asks the shorter question.
            sharedMainWindow.mainViewModel.OnceUpdateClose = true;
            this.Close();
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Recomputed from UserSkalierung and not from the new grid size, so resizing only
            // reapplies the user's chosen scale.
            ScaleValueUpdate = (double)OnCoerceScaleValue(updateWindow, sharedMainWindow.mainViewModel.UserSkalierung / 100d);

            // https://stackoverflow.com/questions/1304284/inkcanvas-scaling-to-window
        }

        /// <summary>
        /// For each element the XPath selects, the version and UpdateChanges children are collected
        /// in document order and paired by index. The i-th version gets the i-th change text, so a
        /// shorter changes list throws and ends in the catch below.
        /// </summary>
        private void UpdateWindow_ReadVersionHistory_MADXML(object sender, RoutedEventArgs e)
        {
            string VSVersionXML = AppStatics.localsaved_VSupdate_xml;
            BindingList<String> versions = new BindingList<string>();
            BindingList<String> UpdateChanges = new BindingList<string>();

            try
            {
                // Reads the local copy at AppStatics.localsaved_VSupdate_xml and downloads
                // nothing; a missing file throws and is logged.
                var versionhistorys = XElement.Load(VSVersionXML).XPathSelectElements("/Updates");
                foreach (var record in versionhistorys)
                {
                    foreach (var versionhistory in record.XPathSelectElements("version"))
                    {
                        versions.Add(versionhistory.Value.ToString());
                    }
                    foreach (var versionhistory in record.XPathSelectElements("UpdateChanges"))
                    {
                        UpdateChanges.Add(versionhistory.Value.ToString());
                    }
                    for (int i = 0; i < versions.Count; i++)
                    {
                        ListView.Items.Add(new UpdatesClass() { Version = versions[i], changes = UpdateChanges[i] });
                    }

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("\t\t Error in feeding Treeview in updater window version histroy: " + ex.Message.ToString());
                Logger.updateLog("\t\t Error in feeing Treeview in updater window version histroy: " + ex.Message.ToString(), true, false);
            }

        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // CancelAsync makes WebClient raise DownloadFileCompleted with Cancelled set, which
            // resolves downloadCompletion so the awaiting click handler finishes without a
            // fallback.
            if (webClient != null && webClient.IsBusy)
            {
                webClient.CancelAsync();  // Cancel ongoing operation
                webClient.Dispose();      // Release resources
            }
        }
    }

}
