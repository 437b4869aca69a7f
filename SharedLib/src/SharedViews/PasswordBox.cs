/*
 * Builds a modal password prompt entirely in code. A WPF Window holds a message TextBlock, a
 * masked password field and OK and cancel buttons whose captions and style come from application
 * resources. Constructing an instance lays out the window through windowdef, and ShowDialog blocks
 * until the window closes and then returns the field's password. The cancel button clears the
 * field before closing, and OK or Enter closes it with the text intact; closing the window by any
 * other means also leaves the typed text in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SharedLib.SharedViews
{
    public class PasswordBox
    {
        private String boxcontent = null;
        // Erstellung der nötigen Steuerelemente
        Window Box = new Window();
        StackPanel sp1 = new StackPanel();
        string title = "Dialogfeld Passwort";
        /// <summary>
        /// These initializers run on construction, so Application.Current must already hold the
        /// "OK" and "Abbrechen" resources (and "CstmButton" for windowdef); otherwise FindResource
        /// throws.
        /// </summary>
        string okbuttontext = (String)Application.Current.FindResource("OK");
        string abbrechentext = (String)Application.Current.FindResource("Abbrechen");
        System.Windows.Controls.PasswordBox input = new System.Windows.Controls.PasswordBox();
        Button ok = new Button();
        Button abbrechen = new Button();
        Grid bottomGrid = new Grid();

        /// <summary>
        /// Keeps the default title "Dialogfeld Passwort".
        /// </summary>
        public PasswordBox(String content)
        {
            try
            {
                boxcontent = content;
            }
            catch
            {
                boxcontent = "Error!";
            }
            windowdef();
        }

        /// <summary>
        /// The title is assigned before windowdef, which copies it into the window.
        /// </summary>
        public PasswordBox(String content, String Htitle)
        {
            try
            {
                boxcontent = content;
            }
            catch
            {
                boxcontent = "Error!";
            }
            try { title = Htitle; }
            catch { title = "Error!"; }
            windowdef();
            input.Focus();
        }

        /// <summary>
        /// Spacer label used for vertical padding.
        /// </summary>
        Label leeresLabel()
        {
            Label l = new Label();
            l.Content = "   ";
            return l;
        }


        /// <summary>
        /// Pressing Enter in the password field acts like OK. Marking the event as handled stops it
        /// from being processed further.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == Key.Return) || (e.Key == Key.Return))
            {
                e.Handled = true;
                ok_Click(null, null);
            }
        }

        /// <summary>
        /// Fixed 300 x 175, non-resizable window. Each call adds the children and the event
        /// handlers again, so it is called once per instance from the constructors.
        /// </summary>
        private void windowdef()
        {
            Box.Height = 175;
            Box.Width = 300;
            Box.Title = title;

            Box.Content = sp1;
            Box.WindowStyle = WindowStyle.ThreeDBorderWindow;
            Box.ResizeMode = ResizeMode.NoResize;

            // Schreibe den Inhalt in den TextBlock
            sp1.Children.Add(leeresLabel());
            TextBlock tb1 = new TextBlock();
            tb1.TextWrapping = TextWrapping.Wrap;
            tb1.HorizontalAlignment = HorizontalAlignment.Left;
            tb1.Margin = new Thickness(10, 0, 10, 0);
            tb1.Text = boxcontent;
            sp1.Children.Add(tb1);

            // Fülle die Inputbox
            input.KeyDown += new KeyEventHandler(OnKeyDown);
            input.TabIndex = 1;
            input.IsTabStop = true;
            input.HorizontalAlignment = HorizontalAlignment.Center;
            input.Margin = new Thickness(10, 5, 10, 0);
            input.Width = 260;
            input.PasswordChar = '*';
            input.Focus();
            sp1.Children.Add(input);


            // bottom

            StackPanel spBottom1 = new StackPanel();
            spBottom1.Orientation = Orientation.Horizontal;
            spBottom1.HorizontalAlignment = HorizontalAlignment.Stretch;
            spBottom1.MinHeight = 49;
            spBottom1.SetResourceReference(Control.BackgroundProperty, System.Windows.SystemColors.ControlBrushKey);



            ok.MinWidth = 88;
            ok.Height = 26;
            ok.Click += new RoutedEventHandler(ok_Click);
            ok.Content = okbuttontext;
            ok.Style = (Style)Application.Current.FindResource("CstmButton");
            ok.Margin = new Thickness(35, 0, 5, 0);
            ok.HorizontalAlignment = HorizontalAlignment.Right;

            abbrechen.MinWidth = 88;
            abbrechen.Height = 26;
            // Cancel is wired to Box_Closing, which clears the password before closing.
            abbrechen.Click += new RoutedEventHandler(Box_Closing);
            abbrechen.Content = abbrechentext;
            abbrechen.Style = (System.Windows.Style)Application.Current.FindResource("CstmButton");
            abbrechen.Margin = new Thickness(35, 0, 0, 0);
            abbrechen.HorizontalAlignment = HorizontalAlignment.Right;

            sp1.Children.Add(leeresLabel());
            spBottom1.Children.Add(ok);
            spBottom1.Children.Add(abbrechen);



            sp1.Children.Add(spBottom1);
        }

        private void Box_Closing(object sender, RoutedEventArgs e)
        {
            // Clears the field so that ShowDialog's read afterwards does not return the typed
            // text.
            input.Password = null;
            Box.Close();
        }

        private void ok_Click(object sender, RoutedEventArgs e)
        {
            Box.Close();
        }

        /// <summary>
        /// The password is read from the control after the window has closed; the control object
        /// still holds its value.
        /// </summary>
        public string ShowDialog()
        {
            Box.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Box.ShowDialog();
            return input.Password;
        }
    }
}
