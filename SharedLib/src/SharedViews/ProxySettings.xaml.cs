/*
 * Window logic for editing the proxy settings held on sharedMainWindow.mainViewModel. The fields
 * are copied from the view model when the window opens, and Save copies them back, persists the
 * user settings through Backend.SaveLoad and closes. The window size and the ScaleValueProxy
 * dependency property follow the view model's Skalierung percentage, so 125 gives 387.5 x 762.5
 * and a scale of 1.25.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.SharedViews
{
    public partial class ProxySettings : Window
    {
        public ProxySettings()
        {
            this.DataContext = sharedMainWindow.mainViewModel;
            InitializeComponent();
            // The fields are filled directly rather than bound, so edits stay local until Save
            // copies them back.
            this.tbServer.Text = sharedMainWindow.mainViewModel.ProxyServer;
            this.tbPort.Text = sharedMainWindow.mainViewModel.ProxyPort;
            this.tbUserName.Text = sharedMainWindow.mainViewModel.ProxyUserName;
            this.tbPassword.Password = sharedMainWindow.mainViewModel.ProxyPassword;
            this.Height = (310 * sharedMainWindow.mainViewModel.Skalierung / 100.0);
            this.Width = (610 * sharedMainWindow.mainViewModel.Skalierung / 100.0);
            // The static coercion callback is called directly here; SetValue then applies the
            // registered coercion a second time to the same result.
            ScaleValueProxy = (double)OnCoerceScaleValue(proxySettingsWindow,
                            sharedMainWindow.mainViewModel.Skalierung / 100.0);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Recomputed from Skalierung, not from the new size, so resizing leaves the scale
        /// unchanged unless Skalierung has changed.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScaleValueProxy = (double)OnCoerceScaleValue(proxySettingsWindow,
                            sharedMainWindow.mainViewModel.Skalierung / 100.0);
        }
        #region Private Methods

        /// <summary>
        /// Registered as the property's coercion callback. It forwards to the instance overload
        /// when o is a ProxySettings and otherwise returns the value unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            ProxySettings scaleNumerics = o as ProxySettings;
            if (scaleNumerics != null)
                return scaleNumerics.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ProxySettings scaleNumerics = o as ProxySettings;
            if (scaleNumerics != null)
                scaleNumerics.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN maps to 1.0, and anything below 0.1 is raised to 0.1 (for example, 0.05 becomes
        /// 0.1). There is no upper bound.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty hook for derived classes; it runs after each change to ScaleValueProxy.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }

        #endregion Private Methods

        #region Public Properties
        /// <summary>
        /// The default is 1.0, and every assignment goes through the coercion above.
        /// </summary>
        public static readonly DependencyProperty ScaleValueProxyProperty = DependencyProperty.Register("ScaleValueProxy", typeof(double), typeof(ProxySettings),
                                            new UIPropertyMetadata(1.0, new PropertyChangedCallback(OnScaleValueChanged), new CoerceValueCallback(OnCoerceScaleValue)));
        public double ScaleValueProxy
        {
            get { return (double)GetValue(ScaleValueProxyProperty); }
            set { SetValue(ScaleValueProxyProperty, value); }
        }
        #endregion Public Properties


        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Values are copied back unvalidated; the port stays a string.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            sharedMainWindow.mainViewModel.ProxyServer = tbServer.Text;
            sharedMainWindow.mainViewModel.ProxyPort = tbPort.Text;
            sharedMainWindow.mainViewModel.ProxyUserName = tbUserName.Text;
            sharedMainWindow.mainViewModel.ProxyPassword = tbPassword.Password;
            int woher = 1;
            Backend.SaveLoad.Save_BenutzerUmgebung(SharedLib.Statics.AppStatics.settingsFile, woher);
            this.Close();

        }
    }
}
