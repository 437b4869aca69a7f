/*
 * Drives the main window's 3D view from the mouse, the mouse wheel and the ribbon buttons, and
 * handles closing, ribbon hover and the 50/100-year radio buttons. Every camera handler changes
 * the same camera object on the UI-controls view model and keeps the view model's
 * CameraRotationX/Y/Z counters in step. Button-down handlers set a pressed flag and store the
 * mouse position, the preview-move handler sets rotateWindowX, and Window_MouseMove then pans or
 * rotates by comparing against the stored position. Turns about the Y axis are stacked onto the
 * camera's Transform, while turns about the X axis rotate its Position, LookDirection and
 * UpDirection directly.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using SharedLib;
using SharedLib.ViewModels;
using SharedLib.Models;
using Xceed.Wpf.AvalonDock;
using SharedLib.Statics;
using SharedLib.Actions;
using System.ComponentModel;
using SharedLib.Backend;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.SharedViews;
using System.Windows.Threading;

namespace AnchorDesign
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, SharedLib.IMainWindow
    {
        private void Button_Reset(object sender, RoutedEventArgs e)
        {
            // CameraRotationZ is cleared because Window_MouseMove reads it when choosing the pan
            // axis. Without the reset, a vertical left-drag after the reset could still move Z
            // instead of Y.
            Zeichnung.resetteKamera();
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
        }
        private void Button_ResettoFit(object sender, RoutedEventArgs e)
        {
            // Same reset of CameraRotationZ as in Button_Reset, so vertical left-drag panning
            // moves along Y again.
            Zeichnung.resetToFitKamera();
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
        }


        private void Window_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // With Control held the wheel is ignored here and the camera stays put.
            if(Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                return;
            }
            if (sender is Viewbox)
            {
                // The zoom step is 40% of the largest position coordinate. For example, a position
                // of (0, -1000, 2000) gives max(0, -1000, 2000) * 0.4 = 800. Because LookDirection
                // is not normalised here, the distance moved is that step times its length.
                double largest = Math.Max(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.X, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y);
                largest = Math.Max(largest, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z) * 0.4;
                // Zoom in (positive delta) only while Y + Z is above 100. The test runs before the
                // move, so one step can end below 100.
                if (e.Delta > 0 && sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z > 100)
                {
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * largest;
                }

                // The zoom-out limit is the larger of 5000 and 2.5 times the diagonal of DimxText
                // by DimyText. For example, 3000 by 4000 gives a diagonal of 5000, so the limit is
                // 12500.
                double max = Math.Max(5000, 2.5 * Math.Sqrt(Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimxText, 2) + Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimyText, 2)));
                // Zoom out (negative delta) only while Y + Z is under that limit. As with zooming
                // in, the step can pass the limit once.
                if (e.Delta < 0 && sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z < max)
                {
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * -largest;
                }
            }
        }
        /// <summary>
        /// Same zoom rules as Window_MouseWheel, but run in the preview phase for a ScrollViewer.
        /// Marking the event handled keeps the ScrollViewer from also scrolling its content.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                return;
            }
            if (sender is ScrollViewer)
            {
                double largest = Math.Max(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.X, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y);
                largest = Math.Max(largest, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z)*0.4;
                if (e.Delta > 0 && sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z > 100)
                {
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * largest;
                }
                double max = Math.Max(5000, 2.5 * Math.Sqrt(Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimxText, 2) + Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimyText, 2)));
                if (e.Delta < 0 && sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z < max)
                {
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * -largest;
                }
                // Handled is set even when neither limit lets the camera move, so the wheel never
                // scrolls the viewer.
                e.Handled = true;
            }
            else
            {
                // Any other sender leaves the event unhandled, so normal wheel routing continues.
                e.Handled = false;
            }
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // FindResource throws if the key is missing from the application resources.
            string meldung = Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string titel = sharedMainWindow.mainViewModel.AppTitle;
            MessageBoxResult result = CustomMessageBox.Show(meldung, titel, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            // Cancel stops the close and skips everything below, including saving the settings and
            // deleting the job files.
            if (result == MessageBoxResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (result == MessageBoxResult.Yes)
            {
                // Yes saves the input under SLDateiName before the window closes. No skips the
                // save but still runs the cleanup below.
                new DateiSpeichernAction().Execute(sharedMainWindow.mainViewModel.SLDateiName);
            }

            int ExitCode = 1;
            // User settings are written and job files deleted on every close that is not
            // cancelled, whether or not the input was saved.
            SaveLoad.Save_BenutzerUmgebung(AppStatics.settingsFile, ExitCode);
            JobHandler.DeleteJobFiles();
            e.Cancel = false;
        }

        /// <summary>
        /// Right-drag rotation begins here. The stored position is the one the left-drag handler
        /// also uses, so each drag starts from its own press point.
        /// </summary>
        private void Window_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed = true;
            sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = e.GetPosition(this);
        }
        private void Window_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed = false;
        }

        /// <summary>
        /// Recomputes rotateWindowX on every move. WPF raises the preview move before the move
        /// event, so Window_MouseMove reads a flag set for this same move.
        /// </summary>
        private void Window_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX = true;
            var currentMousePosition = e.GetPosition(this);
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed)
            {
                // On a downward drag (Y rising), X-axis rotation is blocked once LookDirection.Z
                // is positive.
                if (currentMousePosition.Y > sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y)
                {
                    if (sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection.Z > 0)
                    {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX = false;
                    }
                }
                // On an upward drag, X-axis rotation is blocked when LookDirection.Y is not
                // negative and the camera sits below Y = 0.
                if (currentMousePosition.Y < sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y)
                {
                    if (sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection.Y >= 0
                        && sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y < 0)
                    {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX = false;
                    }
                }
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed = true;
            sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = e.GetPosition(this);
        }
        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed = false;
        }
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {


            // With Control held, the stored position is synced to the current one before the drag
            // branches run. Those branches then see zero movement, so they neither pan nor rotate.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                var currentMousePosition = e.GetPosition(this);
                var deltaMouse = currentMousePosition.Y - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y;
                sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = currentMousePosition;
            }

            // Left-drag pans in world axes, one unit per unit of mouse movement. For example,
            // dragging 20 right and 10 down with CameraRotationZ at 0 gives X -= 20 and Y += 10.
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed)
            {
                var currentMousePosition = e.GetPosition(this);
                var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                newPosCam.X -= (currentMousePosition.X - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.X);

                // Once the tilt counter CameraRotationZ passes 10, vertical drag moves the camera
                // along Z, with its sign reversed, instead of along Y.
                if (sharedMainWindow.mainViewModel.CameraRotationZ > 10)
                {
                    newPosCam.Z -= (currentMousePosition.Y - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y);
                }
                else
                {
                    newPosCam.Y += (currentMousePosition.Y - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y);
                }
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
                // Storing the new position makes the next move event measure only the movement
                // since this one.
                sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = currentMousePosition;
            }

            if (sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed)
            {
                var currentMousePosition = e.GetPosition(this);

                var pos = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                var look = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
                var up = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;

                // Stays the identity matrix unless a vertical branch below adds a rotation. In
                // that case the three assignments at the end write back the values unchanged.
                Matrix3D Y_rot90 = Matrix3D.Identity;

                // Horizontal movement turns the camera a fixed 2° about Y per event, however far
                // the mouse moved. Left is +2° and right is -2°, and CameraRotationX records the
                // running total.
                if (currentMousePosition.X < sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.X)
                {
                    Transform3DGroup myTransform3DGroup = new System.Windows.Media.Media3D.Transform3DGroup();
                    // The new group holds the existing transform followed by the new rotation.
                    // Each step therefore wraps the previous one, and the turns add up.
                    myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
                    RotateTransform3D myRotateTransform3D = new System.Windows.Media.Media3D.RotateTransform3D();
                    AxisAngleRotation3D myAxisAngleRotation3d_a = new System.Windows.Media.Media3D.AxisAngleRotation3D();
                    myAxisAngleRotation3d_a.Axis = new System.Windows.Media.Media3D.Vector3D(0, 1, 0);
                    myAxisAngleRotation3d_a.Angle = 2;
                    sharedMainWindow.mainViewModel.CameraRotationX += 2;
                    myRotateTransform3D.Rotation = myAxisAngleRotation3d_a;
                    myTransform3DGroup.Children.Add(myRotateTransform3D);
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
                }
                if (currentMousePosition.X > sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.X)
                {

                    Transform3DGroup myTransform3DGroup = new System.Windows.Media.Media3D.Transform3DGroup();
                    myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
                    RotateTransform3D myRotateTransform3D = new System.Windows.Media.Media3D.RotateTransform3D();
                    AxisAngleRotation3D myAxisAngleRotation3d_a = new System.Windows.Media.Media3D.AxisAngleRotation3D();
                    myAxisAngleRotation3d_a.Axis = new System.Windows.Media.Media3D.Vector3D(0, 1, 0);
                    myAxisAngleRotation3d_a.Angle = -2;
                    sharedMainWindow.mainViewModel.CameraRotationX += -2;
                    myRotateTransform3D.Rotation = myAxisAngleRotation3d_a;
                    myTransform3DGroup.Children.Add(myRotateTransform3D);
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
                }
                // Moving the mouse up rotates Position, LookDirection and UpDirection +2° about
                // the world X axis through the origin. CameraRotationY and CameraRotationZ both
                // drop by 2, and the Z counter later picks the pan axis.
                if (currentMousePosition.Y < sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y && sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX)
                {
                    System.Windows.Media.Media3D.Quaternion newQuaternion = new System.Windows.Media.Media3D.Quaternion(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), 2);
                    sharedMainWindow.mainViewModel.CameraRotationY -= 2;
                    sharedMainWindow.mainViewModel.CameraRotationZ -= 2;
                    Y_rot90.Rotate(newQuaternion);
                }
                // Moving the mouse down is the mirror case: -2° about X, with both counters rising
                // by 2. A diagonal move can apply a Y turn and an X turn in the same event.
                if (currentMousePosition.Y > sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y && sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX)
                {
                    System.Windows.Media.Media3D.Quaternion newQuaternion = new System.Windows.Media.Media3D.Quaternion(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), -2);
                    sharedMainWindow.mainViewModel.CameraRotationY += 2;
                    sharedMainWindow.mainViewModel.CameraRotationZ += 2;
                    Y_rot90.Rotate(newQuaternion);
                }

                // Position, look and up all get the same matrix, so the camera keeps its
                // orientation relative to the scene while it orbits about X.
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = Y_rot90.Transform(pos);
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = Y_rot90.Transform(look);
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = Y_rot90.Transform(up);

                sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = currentMousePosition;
            }
        }

        private void up_Click(object sender, RoutedEventArgs e)
        {
            var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            // The pan step is 10% of the camera's Z coordinate, so it scales with height. For
            // example, Z = 2000 lowers Y by 200.
            newPosCam.Y -= newPosCam.Z * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
        }

        private void left_Click(object sender, RoutedEventArgs e)
        {
            var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            // X rises by 10% of Z, scaling the step the same way as up_Click.
            newPosCam.X += newPosCam.Z * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
        }

        private void right_Click(object sender, RoutedEventArgs e)
        {
            var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            var look = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
            // X falls by 10% of Z, the opposite of left_Click.
            newPosCam.X -= newPosCam.Z * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
        }

        private void down_Click(object sender, RoutedEventArgs e)
        {
            var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            // Y rises by 10% of Z, the opposite of up_Click.
            newPosCam.Y += newPosCam.Z * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
        }
        private void rotate_right(object sender, RoutedEventArgs e)
        {
            // Stacks a -30° turn about Y onto the camera transform, the same way a right-drag
            // does, and moves CameraRotationX by the same amount.
            Transform3DGroup myTransform3DGroup = new System.Windows.Media.Media3D.Transform3DGroup();
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new System.Windows.Media.Media3D.RotateTransform3D();
            AxisAngleRotation3D myAxisAngleRotation3d_a = new System.Windows.Media.Media3D.AxisAngleRotation3D();
            myAxisAngleRotation3d_a.Axis = new System.Windows.Media.Media3D.Vector3D(0, 1, 0);
            myAxisAngleRotation3d_a.Angle = -30;
            sharedMainWindow.mainViewModel.CameraRotationX -= 30;
            myRotateTransform3D.Rotation = myAxisAngleRotation3d_a;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        private void rotate_left(object sender, RoutedEventArgs e)
        {
            // Stacks a +30° turn about Y, the mirror of rotate_right.
            Transform3DGroup myTransform3DGroup = new System.Windows.Media.Media3D.Transform3DGroup();
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new System.Windows.Media.Media3D.RotateTransform3D();
            AxisAngleRotation3D myAxisAngleRotation3d_a = new System.Windows.Media.Media3D.AxisAngleRotation3D();
            myAxisAngleRotation3d_a.Axis = new System.Windows.Media.Media3D.Vector3D(0, 1, 0);
            myAxisAngleRotation3d_a.Angle = 30;
            sharedMainWindow.mainViewModel.CameraRotationX += 30;
            myRotateTransform3D.Rotation = myAxisAngleRotation3d_a;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }

        private void rotate_down(object sender, RoutedEventArgs e)
        {
            // Rotates position, up and look by -30° about the world X axis in one matrix, adding
            // 30 to CameraRotationY. Unlike the mouse tilt, it leaves CameraRotationZ and the
            // rotateWindowX limits untouched.
            var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            var look = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
            var up = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
            System.Windows.Media.Media3D.Matrix3D Y_rot90 = System.Windows.Media.Media3D.Matrix3D.Identity;

            System.Windows.Media.Media3D.Quaternion newQuaternion = new System.Windows.Media.Media3D.Quaternion(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), -30);
            sharedMainWindow.mainViewModel.CameraRotationY += 30;
            Y_rot90.Rotate(newQuaternion);

            newPosCam = Y_rot90.Transform(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position);
            up = Y_rot90.Transform(up);
            look = Y_rot90.Transform(look);

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = look;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = up;
        }
        private void rotate_up(object sender, RoutedEventArgs e)
        {
            // Mirror of rotate_down: +30° about X, taking 30 off CameraRotationY. CameraRotationZ
            // is again left as is.
            var newPosCam = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            var look = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
            var up = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
            System.Windows.Media.Media3D.Matrix3D Y_rot90 = System.Windows.Media.Media3D.Matrix3D.Identity;

            System.Windows.Media.Media3D.Quaternion newQuaternion = new System.Windows.Media.Media3D.Quaternion(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), 30);
            sharedMainWindow.mainViewModel.CameraRotationY -= 30;
            Y_rot90.Rotate(newQuaternion);

            newPosCam = Y_rot90.Transform(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position);
            up = Y_rot90.Transform(up);
            look = Y_rot90.Transform(look);

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = newPosCam;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = look;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = up;
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            var action = new FlaecheActionMouseEnter();
            // Passes the hovered RibbonButton's CommandParameter to the hover action, or null if
            // the sender is not a RibbonButton.
            action.Execute((sender as RibbonButton)?.CommandParameter);
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            var action = new FlaecheActionMouseLeave();
            // Leaving a button always passes null, whichever button was hovered.
            action.Execute(null);
        }

        /// <summary>
        /// The 50-year button stores the inverse of its own state in Jahre100ButtonChecked. A null
        /// IsChecked counts as unchecked, which selects 100 years.
        /// </summary>
        private void RB_50Jahre_Click(object sender, RoutedEventArgs e)
        {
            RadioButton le = sender as RadioButton;
            if (le.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
            }
            // The action runs only after the flag is written, so anything it reads from
            // Jahre100ButtonChecked is already updated.
            var action = new VerankerungstiefeAction();
            action.Execute(null);
        }
        /// <summary>
        /// The 100-year button stores its own state directly, mirroring RB_50Jahre_Click. Both
        /// handlers then run the same action.
        /// </summary>
        private void RB_100Jahre_Click(object sender, RoutedEventArgs e)
        {
            RadioButton le = sender as RadioButton;
            if (le.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
            }
            var action = new VerankerungstiefeAction();
            action.Execute(null);

        }
    }

}
