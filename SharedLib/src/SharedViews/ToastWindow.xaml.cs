/*
 * Notification window that stacks with the other open toasts at the bottom-right of the work area.
 * It fades in, then fades out and closes after 30 seconds unless pinned. A static list shared by
 * all instances tracks the open toasts in load order: Loaded adds the window and restacks, and
 * Closed removes it and restacks. The hyperlink opens its URI through the shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Media.Animation;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for ToastWindow.xaml
    /// </summary>
    public partial class ToastWindow : Window
    {
        /// <summary>
        /// Load order decides stacking: the first toast loaded sits lowest, and later ones are
        /// placed above it.
        /// </summary>
        private static List<ToastWindow> _openToasts = new List<ToastWindow>();
        private const double ToastMargin = 10;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by default, which
        /// is why the handler stops it and marshals to the dispatcher.
        /// </summary>
        private readonly System.Timers.Timer _closeTimer = new System.Timers.Timer(30000);

        /// <summary>
        /// link may be null. NavigateUri then stays unset, and a click on the link throws inside
        /// the handler's try block.
        /// </summary>
        public ToastWindow(
            string title,
            string message,
            Uri link,
            string hyperlinktext = "Click here!")
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.Manual;

            TitleText.Text = title;
            MessageText.Text = message;
            // add hyperlinktext to LinkHyperlink
            LinkHyperlink.Inlines.Clear();
            LinkHyperlink.Inlines.Add(hyperlinktext);
            if(link != null)
            {
                LinkHyperlink.NavigateUri = link;
            }


            _closeTimer.Elapsed += CloseTimer_Elapsed;
            Closed += ToastWindow_Closed;
        }

        private void ToastWindow_Closed(object sender, EventArgs e)
        {
            _openToasts.Remove(this);
            PositionToasts();
        }

        private void ToastWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _openToasts.Add(this);
            PositionToasts();

            StartFadeIn();
            _closeTimer.Start();
        }

        /// <summary>
        /// Stopping first prevents a repeat tick every 30 seconds. Dispatcher.Invoke is needed
        /// because the animation must start on the UI thread.
        /// </summary>
        private void CloseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _closeTimer.Stop();

            this.Dispatcher.Invoke(StartFadeOut);
        }

        /// <summary>
        /// Stacks upward from the work-area bottom, right-aligned with a 10-pixel margin. With a
        /// bottom of 1040 and heights 100 then 80, the tops come out as 930 and 840.
        /// </summary>
        private void PositionToasts()
        {
            var workingArea = SystemParameters.WorkArea;
            var bottom = workingArea.Bottom;

            for (int i = 0; i < _openToasts.Count; i++)
            {
                var toast = _openToasts[i];
                bottom -= toast.ActualHeight + ToastMargin;
                var top = bottom;

                toast.Left = workingArea.Right - toast.ActualWidth - ToastMargin;
                toast.Top = top;
            }
        }

        private void PositionWindow()
        {
            const int offset = 10;

            var workingArea = SystemParameters.WorkArea;

            this.Left = workingArea.Right - ActualWidth - offset;
            this.Top = workingArea.Bottom - ActualHeight - offset;
        }

        /// <summary>
        /// A 300 ms opacity ramp from 0 to 1.
        /// </summary>
        private void StartFadeIn()
        {
            var animation = new DoubleAnimation(
               fromValue: 0,
               toValue: 1, TimeSpan.FromMilliseconds(300)
               );

            BeginAnimation(OpacityProperty, animation);
        }

        private void StartFadeOut()
        {
            var animation = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(300));
            // The window closes only after the fade-out finishes, which triggers Closed and
            // restacks the remaining toasts.
            animation.Completed += FadeOut_Completed;

            BeginAnimation(OpacityProperty, animation);
        }

        private void FadeOut_Completed(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any failure to launch the link, including an unset URI, is ignored.
        /// </summary>
        private void LinkHyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(LinkHyperlink.NavigateUri.AbsoluteUri)
                {
                    UseShellExecute = true
                });
            }
            catch (Exception)
            {
                return;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Pinning is one-way: the button is disabled and dimmed, and only the close button then
        /// closes the toast.
        /// </summary>
        private void PinButton_Click(object sender, RoutedEventArgs e)
        {
            if (_closeTimer != null && _closeTimer.Enabled)
            {
                _closeTimer.Stop();
            }
            PinButton.IsEnabled = false;
            PinButton.Opacity = 0.5;
        }
    }

   
}
