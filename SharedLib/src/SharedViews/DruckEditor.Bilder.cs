/*
 * Renders the main window's 3D viewport into 2000×1500 PNG byte arrays in three variants: one from
 * the plain values of printingEinwirkung, one from its Min and Max values, and an overview, and
 * CropRectangle cuts a region out of a finished bitmap. Each picture method snapshots the main
 * view model's values and camera, writes the printingEinwirkung values into the view model, flips
 * two redraw flags and forces layout, renders, encodes, and then writes the snapshot back. The
 * view model and printingEinwirkung are static shared state, so printingEinwirkung must be filled
 * before a call, and the window shows altered values for the duration of each call.
 */
using Microsoft.Win32;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharpCore.Pdf;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using Drawing = System.Drawing;
using Image = System.Windows.Controls.Image;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Source of the values that all three picture methods render. Because it is static, every
        /// caller and every DruckEditor instance shares this one object. getPicture and
        /// getPictureUebersicht read its plain members, getPictureDynamic reads only its Min and
        /// Max members, and getPictureUebersicht also reads SelectedEinwirkung.Id.
        /// </summary>
        public static Einwirkungen printingEinwirkung = new Einwirkungen();

        /// <summary>
        /// When true, each picture method also writes its PNG to a fixed file name under
        /// TempDateiPfad, and File.Create overwrites any earlier file. The returned bytes are
        /// produced in the same way whether this is set or not.
        /// </summary>
        public static bool testBild = false;
        /// <summary>
        /// Renders the viewport with the plain values of printingEinwirkung and returns the PNG
        /// bytes. The view model is changed during the call and restored before return, so it must
        /// run on the UI thread that owns the window. If rendering fails, a message box is shown
        /// and encoded bytes are still returned.
        /// </summary>
        public static byte[] getPicture()
        {
            // Snapshot of the six values and the check box. They are written back at the end, so
            // after the call the window holds what it held before.
            double temp_1 = sharedMainWindow.mainViewModel.NzdText;
            double temp_2 = sharedMainWindow.mainViewModel.VxdText;
            double temp_3 = sharedMainWindow.mainViewModel.VydText;
            double temp_4 = sharedMainWindow.mainViewModel.MzdText;
            double temp_5 = sharedMainWindow.mainViewModel.MxdText;
            double temp_6 = sharedMainWindow.mainViewModel.MydText;
            bool temp_7 = sharedMainWindow.mainViewModel.AnsLastenChecked;


            // DruckvorgangAktiv stays true until the snapshot has been restored below.
            // DrucktDynamic is set false here and not touched again in this method.
            sharedMainWindow.mainViewModel.DruckvorgangAktiv = true;
            sharedMainWindow.mainViewModel.DrucktDynamic = false;

            double nzd = printingEinwirkung.Nzd;
            // Writing 99999 first makes the next write a change from a different value, unless nzd
            // is itself 99999. Code that reacts to changes of NzdText therefore runs even when nzd
            // equals the value already set.
            sharedMainWindow.mainViewModel.NzdText = 99999;
            sharedMainWindow.mainViewModel.NzdText = nzd;

            sharedMainWindow.mainViewModel.VxdText = printingEinwirkung.Vxd;
            sharedMainWindow.mainViewModel.VydText = printingEinwirkung.Vyd;

            sharedMainWindow.mainViewModel.MzdText = printingEinwirkung.Mzd;
            sharedMainWindow.mainViewModel.MxdText = printingEinwirkung.Mxd;
            sharedMainWindow.mainViewModel.MydText = printingEinwirkung.Myd;

            // Flipping the flags instead of assigning them changes their value on every call,
            // whatever their current state. The end of the method flips both again, which leaves
            // them as they were. The two UpdateLayout calls follow so the change is laid out
            // before the camera is read and the bitmap rendered.
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            sharedMainWindow.mainViewModel.MassketteZeichnen = !sharedMainWindow.mainViewModel.MassketteZeichnen;
            // UpdateLayout runs any pending measure and arrange passes synchronously, so the
            // viewport reflects the new values before Render is called.
            sharedMainWindow.mainWindow.myViewport3D.UpdateLayout();
            Application.Current.MainWindow.UpdateLayout();

            Point3D lastPosition = new Point3D();
            Vector3D lastLookDirection = new Vector3D();
            Vector3D lastUpDirection = new Vector3D();
            double lastFieldOfView = 0;
            double lastKameraX = 0;
            double lastKameraY = 0;
            // With OptimierteGrafikChecked, the current camera and the two rotation values are
            // saved and resetToFitKamera is called before rendering, and the saved values go back
            // through resetToLastKamera at the end. Without the flag, these default values are
            // never used.
            if(sharedMainWindow.mainViewModel.OptimierteGrafikChecked)
            {
                lastPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                lastLookDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
                lastUpDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
                lastFieldOfView = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView;


                lastKameraX = sharedMainWindow.mainViewModel.CameraRotationX;
                lastKameraY = sharedMainWindow.mainViewModel.CameraRotationY;

                Zeichnung.resetToFitKamera();
            }

            // Bitmap size in device-independent units is pixels × 96 / dpi. Here that gives 2000 ×
            // 96 / 267 ≈ 719 by 1500 × 96 / 267 ≈ 539, so the 2000×1500 pixels cover about a
            // 719×539 area of the viewport at high detail.
            var resolution = 267d;

            // Measure and Arrange at the viewport's current render size force a layout pass at
            // that size. RenderTargetBitmap does not scale the visual to fit, so the window's size
            // decides how the scene lands in the fixed 2000×1500 bitmap.
            var temp_renderSize = sharedMainWindow.mainWindow.myViewport3D.RenderSize;
            RenderTargetBitmap rtb = new RenderTargetBitmap(
                 2000,          // Verhältnis 2000x1500
                 1500,
                 resolution,
                 resolution,
                 PixelFormats.Pbgra32);

            sharedMainWindow.mainWindow.myViewport3D.Measure(temp_renderSize);
            sharedMainWindow.mainWindow.myViewport3D.Arrange(new Rect(temp_renderSize));

            try
            {
                // A failure here does not end the method. The catches below either retry or show a
                // message, and execution continues to the encoding step.
                rtb.Render(sharedMainWindow.mainWindow.myViewport3D);
            }
            catch (COMException ex) when (ex.ErrorCode == unchecked((int)0x88980406))
            {
                // Fallback to Software-Rendering
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;

                // Try again with Software-Rendering
                try
                {
                    // Reached only for a COMException with the filtered error code.
                    // ProcessRenderMode applies to the whole process, so software rendering stays
                    // on after this method returns. A fresh bitmap is then rendered, and if that
                    // also throws, only a message box is shown.
                    rtb = new RenderTargetBitmap(
                        2000, // Verhältnis 2000x1500
                        1500,
                        resolution,
                        resolution,
                        PixelFormats.Pbgra32);
                    rtb.Render(sharedMainWindow.mainWindow.myViewport3D);
                }
                catch (Exception renderEx)
                {
                    // Handle further errors
                    MessageBox.Show("Rendering could not be performed even in software mode.\n\n" + renderEx.Message,
                                    "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                // Handle other exceptions
                MessageBox.Show(ex.Message, "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Stays null only until the MemoryStream step below assigns it.
            byte[] pictureBytes = null;
            // Debug copy: a separate encoder writes the same bitmap to Bild.png. An exception from
            // File.Create leaves the method before the view model is restored.
            if (testBild)
            {
                var pictureEncoder = new PngBitmapEncoder();
                pictureEncoder.Frames.Add(BitmapFrame.Create(rtb));

                using (Stream stream = File.Create(sharedMainWindow.mainViewModel.TempDateiPfad + @"\Bild.png"))
                {
                    pictureEncoder.Save(stream);
                }
            }

            // Encodes one PNG frame into memory. ToArray copies the stream's contents, so the
            // array remains valid after the stream is disposed.
            PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(rtb));

            using (var stream = new MemoryStream())
            {
                pngEncoder.Save(stream);
                pictureBytes = stream.ToArray();
            }

            // The bitmap is cleared, and a full collection plus waiting for finalizers completes
            // before any view-model property is written back.
            rtb.Clear();
            rtb = null;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // The snapshot is written back directly, without the 99999 step used above.
            sharedMainWindow.mainViewModel.NzdText = temp_1;
            sharedMainWindow.mainViewModel.VxdText = temp_2;
            sharedMainWindow.mainViewModel.VydText = temp_3;

            sharedMainWindow.mainViewModel.MzdText = temp_4;
            sharedMainWindow.mainViewModel.MxdText = temp_5;
            sharedMainWindow.mainViewModel.MydText = temp_6;

            // AnsLastenChecked is never written earlier in this method, yet its snapshot is still
            // written back here.
            sharedMainWindow.mainViewModel.DruckvorgangAktiv = false;
            sharedMainWindow.mainViewModel.AnsLastenChecked = temp_7;

            // The flag is read again here. The restore therefore pairs with the snapshot only if
            // OptimierteGrafikChecked did not change during the render; otherwise the default zero
            // values above would be passed.
            if (sharedMainWindow.mainViewModel.OptimierteGrafikChecked)
            {
                sharedMainWindow.mainViewModel.CameraRotationX = lastKameraX;
                sharedMainWindow.mainViewModel.CameraRotationY = lastKameraY;
                Zeichnung.resetToLastKamera(lastPosition, lastLookDirection, lastUpDirection, lastFieldOfView) ;
            }
            // The second flip returns both flags to their values from before the call. The layout
            // is then updated again, so the window shows the restored state when the caller
            // continues.
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            sharedMainWindow.mainViewModel.MassketteZeichnen = !sharedMainWindow.mainViewModel.MassketteZeichnen;
            sharedMainWindow.mainWindow.myViewport3D.UpdateLayout();
            Application.Current.MainWindow.UpdateLayout();

            // The array comes from the successful encoding step, so it is not null whenever the
            // method returns normally.
            return pictureBytes;
        }

        /// <summary>
        /// Same sequence as getPicture, but it writes the Min and Max members of printingEinwirkung
        /// into the twelve Min and Max properties and keeps DrucktDynamic true while rendering. The
        /// plain properties such as VxdText are left unchanged, apart from the NzdText rewrite
        /// below.
        /// </summary>
        public static byte[] getPictureDynamic()
        {
            // Snapshot of all twelve Min and Max values plus the check box, restored after
            // encoding.
            double temp_1 = sharedMainWindow.mainViewModel.NzdMinText;
            double temp_2 = sharedMainWindow.mainViewModel.VxdMinText;
            double temp_3 = sharedMainWindow.mainViewModel.VydMinText;

            double temp_4 = sharedMainWindow.mainViewModel.MzdMinText;
            double temp_5 = sharedMainWindow.mainViewModel.MxdMinText;
            double temp_6 = sharedMainWindow.mainViewModel.MydMinText;

            double temp_7 = sharedMainWindow.mainViewModel.NzdMaxText;
            double temp_8 = sharedMainWindow.mainViewModel.VxdMaxText;
            double temp_9 = sharedMainWindow.mainViewModel.VydMaxText;

            double temp_10 = sharedMainWindow.mainViewModel.MzdMaxText;
            double temp_11 = sharedMainWindow.mainViewModel.MxdMaxText;
            double temp_12 = sharedMainWindow.mainViewModel.MydMaxText;

            bool temp_14 = sharedMainWindow.mainViewModel.AnsLastenChecked;


            // Both flags remain set until the end of the method, where both are set false,
            // whatever DrucktDynamic held before the call.
            sharedMainWindow.mainViewModel.DruckvorgangAktiv = true;
            sharedMainWindow.mainViewModel.DrucktDynamic = true;



            // NzdText is rewritten with its own current value through the 99999 step. No snapshot
            // of it is needed, because it ends on the value it started with.
            double nzd = sharedMainWindow.mainViewModel.NzdText;
            sharedMainWindow.mainViewModel.NzdText = 99999;
            sharedMainWindow.mainViewModel.NzdText = nzd;


            // Same two-step write as above, but the final value comes from
            // printingEinwirkung.NzdMin.
            double nzdMin = printingEinwirkung.NzdMin;
            sharedMainWindow.mainViewModel.NzdMinText = 99999;
            sharedMainWindow.mainViewModel.NzdMinText = nzdMin;





            // The other Min values are assigned directly, with no intermediate value.
            sharedMainWindow.mainViewModel.VxdMinText = printingEinwirkung.VxdMin;
            sharedMainWindow.mainViewModel.VydMinText = printingEinwirkung.VydMin;

            sharedMainWindow.mainViewModel.MzdMinText = printingEinwirkung.MzdMin;
            sharedMainWindow.mainViewModel.MxdMinText = printingEinwirkung.MxdMin;
            sharedMainWindow.mainViewModel.MydMinText = printingEinwirkung.MydMin;

            // The Max values are assigned directly, including NzdMax, which gets no 99999 step.
            sharedMainWindow.mainViewModel.NzdMaxText = printingEinwirkung.NzdMax;
            sharedMainWindow.mainViewModel.VxdMaxText = printingEinwirkung.VxdMax;
            sharedMainWindow.mainViewModel.VydMaxText = printingEinwirkung.VydMax;

            sharedMainWindow.mainViewModel.MzdMaxText = printingEinwirkung.MzdMax;
            sharedMainWindow.mainViewModel.MxdMaxText = printingEinwirkung.MxdMax;
            sharedMainWindow.mainViewModel.MydMaxText = printingEinwirkung.MydMax;

            // Flipped here and again at the end, so both flags end up unchanged by the call.
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            sharedMainWindow.mainViewModel.MassketteZeichnen = !sharedMainWindow.mainViewModel.MassketteZeichnen;
            sharedMainWindow.mainWindow.myViewport3D.UpdateLayout();
            Application.Current.MainWindow.UpdateLayout();



            Point3D lastPosition = new Point3D();
            Vector3D lastLookDirection = new Vector3D();
            Vector3D lastUpDirection = new Vector3D();
            double lastFieldOfView = 0;
            double lastKameraX = 0;
            double lastKameraY = 0;
            // Camera state is saved and the view is fitted only when OptimierteGrafikChecked is
            // set, mirroring getPicture.
            if (sharedMainWindow.mainViewModel.OptimierteGrafikChecked)
            {
                lastPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                lastLookDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
                lastUpDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
                lastFieldOfView = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView;


                lastKameraX = sharedMainWindow.mainViewModel.CameraRotationX;
                lastKameraY = sharedMainWindow.mainViewModel.CameraRotationY;

                Zeichnung.resetToFitKamera();
            }




            // At 267 dpi, 2000×1500 pixels span about 719×539 device-independent units, as in
            // getPicture.
            var resolution = 267d;

            var temp_renderSize = sharedMainWindow.mainWindow.myViewport3D.RenderSize;
            RenderTargetBitmap rtb = new RenderTargetBitmap(
                 2000,          // Verhältnis 2000x1500
                 1500,
                 resolution,
                 resolution,
                 PixelFormats.Pbgra32);

            // Layout is forced at the viewport's current on-screen size before rendering.
            sharedMainWindow.mainWindow.myViewport3D.Measure(temp_renderSize);
            sharedMainWindow.mainWindow.myViewport3D.Arrange(new Rect(temp_renderSize));


            try
            {
                rtb.Render(sharedMainWindow.mainWindow.myViewport3D);
            }
            catch (COMException ex) when (ex.ErrorCode == unchecked((int)0x88980406))
            {
                // Fallback to Software-Rendering
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;

                // Try again with Software-Rendering
                try
                {
                    // Software-rendering retry after the filtered COM error. The mode change stays
                    // in effect for the whole process.
                    rtb = new RenderTargetBitmap(
                        2000, // Verhältnis 2000x1500 
                        1500, 
                        resolution, 
                        resolution, 
                        PixelFormats.Pbgra32);
                    rtb.Render(sharedMainWindow.mainWindow.myViewport3D);
                }
                catch (Exception renderEx)
                {
                    // Handle further errors
                    MessageBox.Show("Rendering could not be performed even in software mode.\n\n" + renderEx.Message,
                                    "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                // Handle other exceptions
                MessageBox.Show(ex.Message, "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            byte[] pictureBytes = null;
            // Debug copy written to BildDyna.png, so it does not overwrite the file from
            // getPicture.
            if (testBild)
            {
                var pictureEncoder = new PngBitmapEncoder();
                pictureEncoder.Frames.Add(BitmapFrame.Create(rtb));
                using (Stream stream = File.Create(sharedMainWindow.mainViewModel.TempDateiPfad + @"\BildDyna.png"))
                {
                    pictureEncoder.Save(stream);
                }
            }

            // In-memory PNG encoding that produces the returned bytes.
            PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(rtb));

            using (var stream = new MemoryStream())
            {
                pngEncoder.Save(stream);
                pictureBytes = stream.ToArray();
            }


            // The bitmap is cleared and a full collection is forced before the Min and Max values
            // are restored.
            rtb.Clear();
            rtb = null;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();


            // All twelve Min and Max values are written back from the snapshot.
            sharedMainWindow.mainViewModel.NzdMinText = temp_1;
            sharedMainWindow.mainViewModel.VxdMinText = temp_2;
            sharedMainWindow.mainViewModel.VydMinText = temp_3;

            sharedMainWindow.mainViewModel.MzdMinText = temp_4;
            sharedMainWindow.mainViewModel.MxdMinText = temp_5;
            sharedMainWindow.mainViewModel.MydMinText = temp_6;

            sharedMainWindow.mainViewModel.NzdMaxText = temp_7;
            sharedMainWindow.mainViewModel.VxdMaxText = temp_8;
            sharedMainWindow.mainViewModel.VydMaxText = temp_9;

            sharedMainWindow.mainViewModel.MzdMaxText = temp_10;
            sharedMainWindow.mainViewModel.MxdMaxText = temp_11;
            sharedMainWindow.mainViewModel.MydMaxText = temp_12;

            sharedMainWindow.mainViewModel.DruckvorgangAktiv = false;
            sharedMainWindow.mainViewModel.DrucktDynamic = false;

            sharedMainWindow.mainViewModel.AnsLastenChecked = temp_14;

            // Camera restore runs only if the flag is still set, as in getPicture.
            if (sharedMainWindow.mainViewModel.OptimierteGrafikChecked)
            {

                sharedMainWindow.mainViewModel.CameraRotationX = lastKameraX;
                sharedMainWindow.mainViewModel.CameraRotationY = lastKameraY;

                Zeichnung.resetToLastKamera(lastPosition, lastLookDirection, lastUpDirection, lastFieldOfView);
            }
            // The second flip returns the flags to their values from before the call, and the
            // final layout shows the restored values.
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            sharedMainWindow.mainViewModel.MassketteZeichnen = !sharedMainWindow.mainViewModel.MassketteZeichnen;
            sharedMainWindow.mainWindow.myViewport3D.UpdateLayout();
            Application.Current.MainWindow.UpdateLayout();
            return pictureBytes;
        }

        /// <summary>
        /// Overview render using the plain values of printingEinwirkung, like getPicture.
        /// DrucktDynamic depends on the selected Einwirkung, DrucktUebersicht is true while
        /// rendering, and the viewport is laid out at a fixed 800×600 instead of its on-screen
        /// size.
        /// </summary>
        public static byte[] getPictureUebersicht()
        {
            double temp_1 = sharedMainWindow.mainViewModel.NzdText;
            double temp_2 = sharedMainWindow.mainViewModel.VxdText;
            double temp_3 = sharedMainWindow.mainViewModel.VydText;
            double temp_4 = sharedMainWindow.mainViewModel.MzdText;
            double temp_5 = sharedMainWindow.mainViewModel.MxdText;
            double temp_6 = sharedMainWindow.mainViewModel.MydText;
            bool temp_7 = sharedMainWindow.mainViewModel.AnsLastenChecked;

            sharedMainWindow.mainViewModel.DruckvorgangAktiv = true;

            // For example, Id 3 gives DrucktDynamic true and any other Id gives false. A null
            // SelectedEinwirkung throws here, after DruckvorgangAktiv has already been set true.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Dynamische Einwirkung
            {
                sharedMainWindow.mainViewModel.DrucktDynamic = true;
            }
            else
            {
                sharedMainWindow.mainViewModel.DrucktDynamic = false;
            }

            double nzd = printingEinwirkung.Nzd;
            // Same 99999 step as in getPicture, so the write of nzd is always a change unless nzd
            // is 99999.
            sharedMainWindow.mainViewModel.NzdText = 99999;
            sharedMainWindow.mainViewModel.NzdText = nzd;

            sharedMainWindow.mainViewModel.VxdText = printingEinwirkung.Vxd;
            sharedMainWindow.mainViewModel.VydText = printingEinwirkung.Vyd;

            sharedMainWindow.mainViewModel.MzdText = printingEinwirkung.Mzd;
            sharedMainWindow.mainViewModel.MxdText = printingEinwirkung.Mxd;
            sharedMainWindow.mainViewModel.MydText = printingEinwirkung.Myd;

            // Set before the flags are flipped and the layout updated, so that pass already sees
            // it. It is cleared again at the end.
            sharedMainWindow.mainViewModel.DrucktUebersicht = true;
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            sharedMainWindow.mainViewModel.MassketteZeichnen = !sharedMainWindow.mainViewModel.MassketteZeichnen;
            sharedMainWindow.mainWindow.myViewport3D.UpdateLayout();
            Application.Current.MainWindow.UpdateLayout();


            Point3D lastPosition = new Point3D();
            Vector3D lastLookDirection = new Vector3D();
            Vector3D lastUpDirection = new Vector3D();
            double lastFieldOfView = 0;
            double lastKameraX = 0;
            double lastKameraY = 0;
            if (sharedMainWindow.mainViewModel.OptimierteGrafikChecked)
            {
                lastPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                lastLookDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
                lastUpDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
                lastFieldOfView = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView;


                lastKameraX = sharedMainWindow.mainViewModel.CameraRotationX;
                lastKameraY = sharedMainWindow.mainViewModel.CameraRotationY;

                // The view is fitted for the render only with OptimierteGrafikChecked, and the
                // saved camera is restored below.
                Zeichnung.resetToFitKamera();
            }



            // A fixed 800×600 layout size has the same 4:3 ratio as the 2000×1500 bitmap. The
            // overview picture therefore does not depend on the window's current size, unlike the
            // other two methods.
            var temp_renderSize = new System.Windows.Size(800, 600);
            // The literal 267 matches the resolution used by the other two methods, giving about
            // 719×539 device-independent units.
            RenderTargetBitmap rtb = new RenderTargetBitmap(
                2000, //Verhältnis 2000x1500
                 1500,
                 267,
                 267,
                 PixelFormats.Pbgra32);



            // The viewport is measured and arranged at the fixed 800×600, not at its RenderSize.
            sharedMainWindow.mainWindow.myViewport3D.Measure(temp_renderSize);
            sharedMainWindow.mainWindow.myViewport3D.Arrange(new Rect(temp_renderSize));


            try
            {
                rtb.Render(sharedMainWindow.mainWindow.myViewport3D);
            }
            catch (COMException ex) when (ex.ErrorCode == unchecked((int)0x88980406))
            {
                // Fallback to Software-Rendering
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;

                // Try again with Software-Rendering
                try
                {
                    // Software-rendering retry after the filtered COM error, using the same size
                    // and dpi as the first bitmap.
                    rtb = new RenderTargetBitmap(
                        2000, // Verhältnis 2000x1500
                        1500,
                        267,
                        267,
                        PixelFormats.Pbgra32);
                    rtb.Render(sharedMainWindow.mainWindow.myViewport3D);
                }
                catch (Exception renderEx)
                {
                    // Handle further errors
                    MessageBox.Show("Rendering could not be performed even in software mode.\n\n" + renderEx.Message,
                                    "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                // Handle other exceptions
                MessageBox.Show(ex.Message, "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            byte[] pictureBytes = null;
            if (testBild)
            {
                var pictureEncoder = new PngBitmapEncoder();
                pictureEncoder.Frames.Add(BitmapFrame.Create(rtb));

                // Debug copy written to Uebersicht.png under TempDateiPfad.
                using (Stream stream = File.Create(sharedMainWindow.mainViewModel.TempDateiPfad + @"\Uebersicht.png"))
                {
                    pictureEncoder.Save(stream);
                }
            }

            // In-memory PNG encoding that produces the returned bytes.
            PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(rtb));

            using (var stream = new MemoryStream())
            {
                pngEncoder.Save(stream);
                pictureBytes = stream.ToArray();
            }

            // The bitmap is cleared and a full collection is forced before the view model is
            // restored.
            rtb.Clear();
            rtb = null;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            sharedMainWindow.mainViewModel.NzdText = temp_1;
            sharedMainWindow.mainViewModel.VxdText = temp_2;
            sharedMainWindow.mainViewModel.VydText = temp_3;

            sharedMainWindow.mainViewModel.MzdText = temp_4;
            sharedMainWindow.mainViewModel.MxdText = temp_5;
            sharedMainWindow.mainViewModel.MydText = temp_6;

            // All three print flags are reset. DrucktDynamic ends false even if it was true before
            // the call.
            sharedMainWindow.mainViewModel.DrucktUebersicht = false;
            sharedMainWindow.mainViewModel.DruckvorgangAktiv = false;
            sharedMainWindow.mainViewModel.DrucktDynamic = false;

            sharedMainWindow.mainViewModel.AnsLastenChecked = temp_7;
            // Camera restore is again tied to the flag as it reads now.
            if (sharedMainWindow.mainViewModel.OptimierteGrafikChecked)
            {
                sharedMainWindow.mainViewModel.CameraRotationX = lastKameraX;
                sharedMainWindow.mainViewModel.CameraRotationY = lastKameraY;

                Zeichnung.resetToLastKamera(lastPosition, lastLookDirection, lastUpDirection, lastFieldOfView);
            }

            // The second flip and layout pass return the flags to their values from before the
            // call and show the restored values.
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            sharedMainWindow.mainViewModel.MassketteZeichnen = !sharedMainWindow.mainViewModel.MassketteZeichnen;
            sharedMainWindow.mainWindow.myViewport3D.UpdateLayout();
            Application.Current.MainWindow.UpdateLayout();

            return pictureBytes;
        }


        /// <summary>
        /// Returns the part of the image inside cropRect as a CroppedBitmap, or null if its
        /// construction throws for this rectangle. For example, a 2000×1500 picture with the
        /// rectangle (0, 0, 1000, 750) yields its top-left quarter. A source that is not a
        /// BitmapSource throws ArgumentException, and so does null, because a null reference never
        /// matches the type pattern.
        /// </summary>
        public static BitmapSource CropRectangle(ImageSource originalImageSource, Int32Rect cropRect)
        {
            if (originalImageSource is BitmapSource originalBitmapSource)
            {
                try
                {
                    return new CroppedBitmap(originalBitmapSource, cropRect);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                throw new ArgumentException("Das übergebene ImageSource ist kein BitmapSource.");
            }
        }
    }
}
