/*
 * Polls an online JSON feed on a timer and shows new, unexpired entries as toast windows. A timer
 * thread fetches and deserializes the feed into FeedItem objects, drops ids already fetched this
 * session and items whose expiry date has passed, and hands the rest to the NotificationHandler
 * singleton. The singleton shows a modeless toast on the UI thread for each item whose id is
 * greater than the last-read id stored on the main view model, and writes each shown id back
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Timers;
using System.Windows;
using Newtonsoft.Json;
using SharedLib.Statics;

namespace SharedLib.Utils
{
    public class FeedNotificationService
    {
        private readonly Timer _timer;
        private readonly HttpClient _http = new HttpClient();
        private readonly HashSet<int> _seen = new HashSet<int>();

        public FeedNotificationService()
        {
            _http.Timeout = TimeSpan.FromSeconds(10);
            // The timer repeats and is enabled in the constructor, so polling starts as soon as
            // the service is created; the first check runs 15 s later.
            _timer = new Timer(15_000); // enough time for dispatching
            _timer.Elapsed += Timer_Elapsed;
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e) => CheckFeeds();

        private async void CheckFeeds()
        {
            try
            {
                var response = await _http.GetStringAsync(AppStatics.online_NotificationJson);
                var items = JsonConvert.DeserializeObject<List<FeedItem>>(response);
                // Ascending order matters: RegisterIdAsShown overwrites the stored last-read id
                // for each shown item, so the largest shown id ends up stored.
                items.Sort((a, b) => a.Id.CompareTo(b.Id)); // oldest first

                // only fresh, non-expired
                var fresh = items.Where(item =>
                        _seen.Add(item.Id) // true if Id not seen before
                        && DateTime.TryParseExact(item.ExpiryDDMMYY, "dd-MM-yy",
                               System.Globalization.CultureInfo.InvariantCulture,
                               System.Globalization.DateTimeStyles.None, out var exp)
                        && exp >= DateTime.Today)
                    .ToList();

                // _seen.Add runs before the date test, so an expired or unparsable item is still
                // marked as seen and is skipped on every later poll.
                if (fresh.Any())
                {
                    NotificationHandler.Instance.Show(fresh);
                }
            }
            catch (Exception)
            {
                //just be quiet
            }
        }
    }


    public class FeedItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string CommentsNotPublished { get; set; }
        public string ExpiryDDMMYY { get; set; } // e.g. "15-12-16"
        public string Link { get; set; }
    }

    public class NotificationHandler
    {
        private static readonly NotificationHandler _instance = new NotificationHandler();
        public static NotificationHandler Instance => _instance;

        private int lastId;

        public void Show(IEnumerable<FeedItem> items)
        {
            // lastId is read once, before the loop; if the stored value doesn't parse, it becomes
            // 0 and every positive id passes. Example: stored "12" and items 11, 13, 14 show 13
            // and 14 and leave "14" stored.
            int.TryParse(sharedMainWindow.mainViewModel.LastReadNotificationID, out lastId);
            // hop onto the UI thread and loop
            Application.Current.Dispatcher.Invoke(() =>
            {
                foreach (var item in items)
                {
                    if (ShouldDispatch(item))
                    {
                        // A null or relative Link gives a toast without link target, and the loop
                        // goes on.
                        Uri.TryCreate(item.Link, UriKind.Absolute, out var link);
                        DispatchShow(item.Title, item.Message, link);
                        RegisterIdAsShown(item);
                    }
                }
            });
        }

        private bool ShouldDispatch(FeedItem item)
        {
            return lastId < item.Id;
        }

        private void RegisterIdAsShown(FeedItem item)
        {
            sharedMainWindow.mainViewModel.LastReadNotificationID = item.Id.ToString();
        }

        private void DispatchShow(string title, string message, Uri link)
        {
            var win = new SharedViews.ToastWindow(title, message, link, "Click here!");
            win.Show(); // modeless
        }

        public static void DispatchShowStatic(string title, string message, string link, 
            string hyperlinktext) 
        {
            // Unlike Show, this returns without any toast when the link is missing or not
            // absolute.
            if (!Uri.TryCreate(link, UriKind.Absolute, out var validLink))
            {
                return;
            }

            var win = new SharedViews.ToastWindow(title, message, validLink, hyperlinktext);
            win.Show(); // modeless  
        }
    }
}
