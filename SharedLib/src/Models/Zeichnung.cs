/*
 * Builds and positions the 3D view of the shared main window: a set of camera routines and a
 * generator for a jagged-edged concrete slab. Each camera routine creates a new PerspectiveCamera,
 * stores it in the UI controls view model and assigns it to the viewport. Most of them then append
 * a rotation about the Y axis to its transform. They differ in how the position is chosen: fixed,
 * fitted from the view model's extreme image points and input dimensions, restored from caller
 * values, or scaled from the viewport's measured descendant bounds. For the slab, GetSurfacePoints
 * produces randomised edge strips and zeichneBeton joins them into side quads, top and bottom
 * polygons, outline lines and direction markers inside a static visual that it adds to the
 * viewport. All methods read sharedMainWindow.mainWindow and mainViewModel, so both must be set
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Rectangle = System.Windows.Shapes.Rectangle;
using SharedLib.ViewModels;
using SharedLib.Backend;
using Newtonsoft.Json.Linq;

namespace SharedLib.Models
{
    public abstract class Zeichnung
    {
        private static ViewModels.MainViewModel mainviewmodel = sharedMainWindow.mainViewModel;
        /// <summary>
        /// One shared generator for the random edge jitter in GetSurfacePoints, so each generated
        /// slab outline is different.
        /// </summary>
        private static Random zufall = new Random();

        /// <summary>
        /// Static containers for the generated geometry, one per material, living for the whole
        /// program. In this file zeichneBeton fills betonModelVisual3D and zeichneBauteil fills
        /// stahlModelVisual3D, and both only ever add children.
        /// </summary>
        private static ModelVisual3D betonModelVisual3D = new ModelVisual3D();
        private static ModelVisual3D schichtModelVisual3D = new ModelVisual3D();
        private static ModelVisual3D stahlModelVisual3D = new ModelVisual3D();
        private static ModelVisual3D duebelModelVisual3D = new ModelVisual3D();

        /// <summary>
        /// Last camera values written by the reset routines; resetToFitKamera updates the look and
        /// up direction here but leaves the start position unchanged.
        /// </summary>
        private static Point3D myCameraStartPosition;
        private static Vector3D myCameraLookDirection;
        private static Vector3D myCameraUpDirection;
        /// <summary>
        /// Replaced by a new white ambient light on every zeichneBeton call and used as the only
        /// content of the slab's model group.
        /// </summary>
        private static AmbientLight myAmbientLight;

        /// <summary>  
        /// Setzt die Kamera zurück in ihren Startzustand, mit einer festgelegten Position und Richtung.  
        /// </summary>  
        public static void resetteKamera()
        {
            // A new camera each time discards any transform the previous camera carried, so the
            // reset starts from a known state.
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera = new PerspectiveCamera();

            // The look direction below has negative Y and Z components, so from this point the
            // camera looks down and back toward the origin.
            myCameraStartPosition = new Point3D(0, 700, 1240);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = myCameraStartPosition;

            myCameraLookDirection = new Vector3D(0, -0.6, -1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = myCameraLookDirection;

            myCameraUpDirection = new Vector3D(0, 1, 1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = myCameraUpDirection;

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView = 40;

            // Without assigning the new camera to the viewport it would never be used for
            // rendering.
            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;

            // The group keeps the camera's existing Transform as its first child and appends a
            // −30° rotation about the world Y axis, so the camera orbits around the origin rather
            // than turning in place.
            Transform3DGroup cameraTransform = new Transform3DGroup();
            cameraTransform.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D rotation3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            cameraTransform.Children.Add(rotation3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = cameraTransform;

            // Records the orbit state that matches the −30° rotation: resetToLastKamera turns
            // CameraRotationX back into an angle by subtracting 180, and 150 − 180 gives −30.
            sharedMainWindow.mainViewModel.CameraRotationX = 150;
            sharedMainWindow.mainViewModel.CameraRotationY = 0;

            Rect bSize = VisualTreeHelper.GetDescendantBounds(sharedMainWindow.mainWindow.myViewport3D);
        }

        /// <summary>
        /// Horizontal component of a distance laid out at an angle in degrees, e.g. xx(100, 30) =
        /// 100·cos 30° ≈ 86.6.
        /// </summary>
        public static double xx(double strecke, double richtung)
        {
            return strecke * Math.Cos(Math.PI * richtung / 180);
        }

        /// <summary>
        /// Vertical component with the sign flipped, so positive angles give negative values, e.g.
        /// yy(100, 30) = −50 and yy(100, 270) = +100.
        /// </summary>
        public static double yy(double strecke, double richtung)
        {
            return -1 * strecke * Math.Sin(Math.PI * richtung / 180);
        }

        /// <summary>
        /// Fits the camera to the drawing by projecting its four extreme corners into a 2D plane,
        /// centering on them and pulling the camera back along the look direction by their diagonal
        /// times a case-dependent scale.
        /// </summary>
        public static void resetToFitKamera()
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera = new PerspectiveCamera();

            // The starting bounds are taken from the view model, but the branches below replace
            // them with values from the projected corners.
            double set_y = 700;
            double set_minX = sharedMainWindow.mainViewModel.MinPunktBildLinks;
            double set_maxX = sharedMainWindow.mainViewModel.MaxPunktBildRechts;
            double set_maxY = sharedMainWindow.mainViewModel.MaxPunktBildOben;
            double set_minY = sharedMainWindow.mainViewModel.MinPunktBildUnten;

            double starter_Left = 30;
            double starter_Up = 150;
            double starter_Right = 270;

            // Each corner sums three projected vectors: a horizontal extent at 30°, a vertical
            // extent at 150° and a depth term at 270°. At 270° xx is practically 0 and yy equals
            // the length, so the depth only shifts Y. P1 is left/top with the negated AbstandE +
            // Dimt as depth; P2 is left/bottom with DickehText capped at 700. Example:
            // MinPunktBildLinks −500, MaxPunktBildOben 400 and depth sum 100 give P1.X ≈ −433 −
            // 346 = −779 and P1.Y = 250 − 200 − 100 = −50.
            Point2D P1 = new Point2D();
            P1.X = xx(sharedMainWindow.mainViewModel.MinPunktBildLinks, starter_Left) + xx(sharedMainWindow.mainViewModel.MaxPunktBildOben, starter_Up) + xx(((sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText) * -1), starter_Right);
            P1.Y = yy(sharedMainWindow.mainViewModel.MaxPunktBildOben, starter_Up) + yy(sharedMainWindow.mainViewModel.MinPunktBildLinks, starter_Left) + yy(((sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText) * -1), starter_Right);

            // P2, P3 and P4 pair the other extents the same way: P3 is right/top with the negative
            // depth, and P2 and P4 are the bottom corners with the capped thickness.
            Point2D P2 = new Point2D();
            P2.X = xx(sharedMainWindow.mainViewModel.MinPunktBildLinks, starter_Left) + xx(sharedMainWindow.mainViewModel.MinPunktBildUnten, starter_Up) + xx((Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, 700)), starter_Right);
            P2.Y = yy(sharedMainWindow.mainViewModel.MinPunktBildUnten, starter_Up) + yy(sharedMainWindow.mainViewModel.MinPunktBildLinks, starter_Left) + yy((Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, 700)), starter_Right);

            Point2D P3 = new Point2D();
            P3.X = xx(sharedMainWindow.mainViewModel.MaxPunktBildRechts, starter_Left) + xx(sharedMainWindow.mainViewModel.MaxPunktBildOben, starter_Up) + xx(((sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText) * -1), starter_Right);
            P3.Y = yy(sharedMainWindow.mainViewModel.MaxPunktBildOben, starter_Up) + yy(sharedMainWindow.mainViewModel.MaxPunktBildRechts, starter_Left) + yy(((sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText) * -1), starter_Right);

            Point2D P4 = new Point2D();
            P4.X = xx(sharedMainWindow.mainViewModel.MaxPunktBildRechts, starter_Left) + xx(sharedMainWindow.mainViewModel.MinPunktBildUnten, starter_Up) + xx((Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, 700)), starter_Right);
            P4.Y = yy(sharedMainWindow.mainViewModel.MinPunktBildUnten, starter_Up) + yy(sharedMainWindow.mainViewModel.MaxPunktBildRechts, starter_Left) + yy((Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, 700)), starter_Right);

            // Default pull-back factor and z offset; both may be overwritten below.
            double scale = 0.5;

            double scale_y = 1;

            // Decides which horizontal side dominates. If the left corner lies further out than
            // the right one, the left bound is used in full when P1.Y is positive and shrunk to
            // 60% otherwise. If not, the right bound is shrunk to 92% when P4.Y is positive. In
            // both branches scale becomes 0.8 when the bottom corner P2 lies further from zero in
            // Y than the top corner P3, else 0.5.
            if (Math.Abs(P1.X) > P4.X)
            {
                if (P1.Y > 0)
                {
                    set_minX = P1.X;
                }
                else
                {
                    set_minX = P1.X * 0.6;
                }
                set_maxX = P4.X;
                if (P2.Y > Math.Abs(P3.Y))
                {
                    scale = 0.8;
                }
                else
                {
                    scale = 0.5;
                }
            }
            else
            {
                set_minX = P1.X;
                if (P4.Y > 0)
                {
                    set_maxX = P4.X * 0.92;
                }
                else
                {
                    set_maxX = P4.X;
                }
                if (P2.Y > Math.Abs(P3.Y))
                {
                    scale = 0.8;
                }
                else
                {
                    scale = 0.5;
                }
            }

            // countIn counts how many of the four extents reach beyond ±400; countOut counts axes
            // whose total span exceeds 2000.
            int countIn = 0;
            int countOut = 0;

            if (sharedMainWindow.mainViewModel.MinPunktBildLinks < -400)
            {
                countIn++;
            }
            if (sharedMainWindow.mainViewModel.MaxPunktBildRechts > 400)
            {
                countIn++;
            }
            if (sharedMainWindow.mainViewModel.MaxPunktBildOben > 400)
            {
                countIn++;
            }
            if (sharedMainWindow.mainViewModel.MinPunktBildUnten < -400)
            {
                countIn++;
            }
            if (Math.Abs(sharedMainWindow.mainViewModel.MinPunktBildLinks) + sharedMainWindow.mainViewModel.MaxPunktBildRechts > 2000)
            {
                countOut++;
            }
            if (Math.Abs(sharedMainWindow.mainViewModel.MinPunktBildUnten) + sharedMainWindow.mainViewModel.MaxPunktBildOben > 2000)
            {
                countOut++;
            }

            // Priority of the scale rules: any span over 2000 forces scale 1; more than two sides
            // beyond 400 force 0.8. With no side beyond 400, a small total depth gets a close 0.35
            // view with the camera raised to 800. Exactly one or two sides beyond 400 keep the
            // scale from the branches above.
            if (countOut > 0)
            {
                scale = 1;
            }
            else if (countIn > 2)
            {
                scale = 0.8;
            }
            else if (countIn == 0)
            {
                if (Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, 700) + sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText <= 280)
                {
                    scale = 0.35;
                    set_y = 800;
                }
                else
                {
                    // Moves the camera nearer in z by half the total depth, e.g. AbstandE 50, Dimt
                    // 50 and DickehText 300 give −200, so z becomes 1040.
                    scale_y = ((-1 * sharedMainWindow.mainViewModel.InputViewModel.AbstandEText) - sharedMainWindow.mainViewModel.InputViewModel.DimtText - Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, 700)) / 2;
                }
            }

            // The vertical bounds always come from the projected top and bottom corners; the
            // bottom one is shrunk to 92% when it lies further from zero than the top one.
            set_maxY = P3.Y;
            set_minY = P2.Y;

            if (Math.Abs(P3.Y) < P2.Y)
            {
                set_minY = P2.Y * 0.92;
            }

            // While printing is active the view is shifted 50 units along X.
            double correction = 0;
            if (sharedMainWindow.mainViewModel.DruckvorgangAktiv)
            {
                correction = 50;
            }

            // Centers X on the midpoint of the horizontal bounds and Y on set_y minus the vertical
            // midpoint, with z at 1240 plus the offset from above.
            double myCameraStartPosition_x_neu = ((set_minX + set_maxX) / 2) + correction;
            double myCameraStartPosition_y_neu = set_y - ((set_maxY + set_minY) / 2);
            double myCameraStartPosition_z_neu = 1240 + scale_y;

            double myCameraLookDirection_x_neu = 0;
            double myCameraLookDirection_y_neu = -0.6;
            double myCameraLookDirection_z_neu = -1;

            // Diagonal of the box spanned by the corners' X range (P1 to P4) and Y range (P2 to
            // P3), used as the pull-back distance.
            double neg = Math.Sqrt(Math.Pow(P1.X - P4.X, 2) + Math.Pow(P3.Y - P2.Y, 2));

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = new Point3D(myCameraStartPosition_x_neu, myCameraStartPosition_y_neu, myCameraStartPosition_z_neu);
            myCameraLookDirection = new Vector3D(myCameraLookDirection_x_neu, myCameraLookDirection_y_neu, myCameraLookDirection_z_neu);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = myCameraLookDirection;
            // Moves the camera backwards along the unnormalised look direction (0, −0.6, −1): with
            // neg 1000 and scale 0.5 it rises by 300 in Y and moves 500 further in Z.
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position - myCameraLookDirection * neg * scale;

            myCameraUpDirection = new Vector3D(0, 1, 1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = myCameraUpDirection;

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView = 40;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;

            Transform3DGroup cameraTransform = new Transform3DGroup();
            cameraTransform.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D rotation3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            cameraTransform.Children.Add(rotation3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = cameraTransform;

            sharedMainWindow.mainViewModel.CameraRotationX = 150;
            sharedMainWindow.mainViewModel.CameraRotationY = 0;
        }

        public static void resetToFitKamera_Orig()
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera = new PerspectiveCamera();

            // Places the camera at a fixed start with X 40, then rescales its Y and Z from the
            // viewport's 2D bounds measured after this camera has been assigned.
            myCameraStartPosition = new Point3D(40, 700, 1240);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = myCameraStartPosition;

            myCameraLookDirection = new Vector3D(0, -0.6, -1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = myCameraLookDirection;

            myCameraUpDirection = new Vector3D(0, 1, 1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = myCameraUpDirection;

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView = 40;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;

            Transform3DGroup cameraTransform = new Transform3DGroup();
            cameraTransform.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D rotation3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            cameraTransform.Children.Add(rotation3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = cameraTransform;

            sharedMainWindow.mainViewModel.CameraRotationX = 150;
            sharedMainWindow.mainViewModel.CameraRotationY = 0;

            double minHeight = 690;
            double minWidth = 830;

            Rect bSize;

            // Content bounds are compared with an 830 × 690 reference area; the larger of the two
            // ratios decides the zoom.
            bSize = VisualTreeHelper.GetDescendantBounds(sharedMainWindow.mainWindow.myViewport3D);
            double zoomWidth = bSize.Width / minWidth;
            double zoomHeight = bSize.Height / minHeight;
            // When AnsLastenChecked is false, 200 is added to both dimensions as extra room around
            // the content.
            if (!sharedMainWindow.mainViewModel.AnsLastenChecked)
            {
                zoomWidth = (bSize.Width + 200) / minWidth;
                zoomHeight = (bSize.Height + 200) / minHeight;
            }

            var zoomByCameraMo = Math.Max(zoomWidth, zoomHeight);

            // Y is pushed up whether the content is larger or smaller than the reference: a ratio
            // of 2 gives Y 1400 and Z 2480, while a ratio of 0.5 also gives Y 1400 but Z 620. A
            // ratio of 0 makes 1/ratio infinite.
            double myCameraStartPosition_y_neu = 700 * (zoomByCameraMo > 1 ? zoomByCameraMo : 1 / zoomByCameraMo);
            double myCameraStartPosition_z_neu = 1240 * zoomByCameraMo;

            myCameraStartPosition = new Point3D(40, myCameraStartPosition_y_neu, myCameraStartPosition_z_neu);

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = myCameraStartPosition;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;
        }
        /// <summary>
        /// Recreates the camera from caller-supplied position, look direction, up direction and
        /// field of view. The orbit angle comes from the current CameraRotationX, which this method
        /// reads but does not change.
        /// </summary>
        public static void resetToLastKamera(Point3D startPos, Vector3D lookDir, Vector3D upDir, double viewField)
        {
            Matrix3D matrix = Matrix3D.Identity;

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera = new PerspectiveCamera();

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = startPos;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = lookDir;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = upDir;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView = viewField;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;

            Transform3DGroup cameraTransform = new Transform3DGroup();
            cameraTransform.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            // CameraRotationX − 180 turns the stored orbit value back into a Y-axis angle: 150
            // gives −30, as in resetteKamera, and 200 gives 20.
            RotateTransform3D rotation3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), sharedMainWindow.mainViewModel.CameraRotationX - 150 - 30));
            cameraTransform.Children.Add(rotation3D);

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = cameraTransform;
        }

        /// <summary>
        /// Runs the same first zoom pass as resetToFitKamera_Orig, but starting at X 0. It then
        /// measures the bounds again and corrects the horizontal offset and the height from where
        /// the content now lies.
        /// </summary>
        public static void resetToFitKamera_Copy()
        {
            double minWidth = 830;

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera = new PerspectiveCamera();

            myCameraStartPosition = new Point3D(0, 700, 1240);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = myCameraStartPosition;

            myCameraLookDirection = new Vector3D(0, -0.6, -1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = myCameraLookDirection;

            myCameraUpDirection = new Vector3D(0, 1, 1);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = myCameraUpDirection;

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.FieldOfView = 40;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;

            Transform3DGroup cameraTransform = new Transform3DGroup();
            cameraTransform.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D rotation3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            cameraTransform.Children.Add(rotation3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = cameraTransform;

            sharedMainWindow.mainViewModel.CameraRotationX = 150; 
            sharedMainWindow.mainViewModel.CameraRotationY = 0;

            Rect bSize;

            bSize = VisualTreeHelper.GetDescendantBounds(sharedMainWindow.mainWindow.myViewport3D);
            double zoomWidth = bSize.Width / minWidth;
            double zoomHeight = bSize.Height / 690;
            if (!sharedMainWindow.mainViewModel.AnsLastenChecked)
            {
                zoomWidth = (bSize.Width + 200) / minWidth;
                zoomHeight = (bSize.Height + 200) / 690;
            }

            var zoomByCameraMo = Math.Max(zoomWidth, zoomHeight);

            double myCameraStartPosition_y_neu = 700 * (zoomByCameraMo > 1 ? zoomByCameraMo : 1 / zoomByCameraMo);
            double myCameraStartPosition_z_neu = 1240 * zoomByCameraMo;

            myCameraStartPosition = new Point3D(0, myCameraStartPosition_y_neu, myCameraStartPosition_z_neu);

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = myCameraStartPosition;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;

            // The second measurement uses the already zoomed camera; right is the free space up to
            // X 830 and becomes negative when content passes that edge.
            bSize = VisualTreeHelper.GetDescendantBounds(sharedMainWindow.mainWindow.myViewport3D);
            double left = bSize.Left;
            double right = minWidth - bSize.Right;
            double correction_x = 0;

            // Overflow on the right takes precedence over the left. Content ending at 900 gives
            // right = −70 and a shift of +105, while content starting at −40 gives −60.
            if (right < 0)
            {
                correction_x = -1 * right * 1.5;
            }
            else if (left < 0)
            {
                correction_x = left * 1.5;
            }

            // zoomTop equals 1 + Top/100 and turns negative once the top edge lies above −100;
            // zoomBottom turns negative once the bottom passes 600.
            double zoomTop = (-100 - bSize.Top) / -100;
            double zoomBottom = (600 - bSize.Bottom) / 600;

            zoomByCameraMo = Math.Min(zoomTop, zoomBottom);

            // Only a negative value lowers the camera. Top at −150 gives zoomTop −0.5, so Y is
            // halved, while Z keeps its value from the first pass.
            if (zoomByCameraMo < 0)
            {
                myCameraStartPosition_y_neu = myCameraStartPosition_y_neu + (myCameraStartPosition_y_neu * zoomByCameraMo);
            }

            myCameraStartPosition = new Point3D(correction_x, myCameraStartPosition_y_neu, myCameraStartPosition_z_neu);

            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = myCameraStartPosition;

            sharedMainWindow.mainWindow.myViewport3D.Camera = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera;
        }

        
        #region --- Bilder---
        
        public static void zeichne()
        {
        }

        /// <summary>
        /// Extrudes a footprint between yhoeheStart and yhoeheStart + yhoeheEnd, so yhoeheEnd acts
        /// as a height. Only X and Z of eckPoints are used. One textured side quad is made per
        /// edge, including the closing edge from the last corner back to the first. The sides and
        /// the top and bottom polygons are added to stahlModelVisual3D, and the returned group
        /// receives no children here.
        /// </summary>
        private static Model3DGroup zeichneBauteil(ref List<Point3D> eckPoints, double yhoeheStart, double yhoeheEnd, string textureBild)
        {
            Model3DGroup mg3 = new Model3DGroup();

            // Both outlines start with a centre point on the Y axis, followed by every corner and
            // finally the first corner again so the ring is closed. With an empty eckPoints the
            // loop does not run and each outline holds only the centre point.
            List<Point3D> topPoints = new List<Point3D>();
            topPoints.Add(new Point3D(0, yhoeheEnd + yhoeheStart, 0));
            List<Point3D> undetPoints = new List<Point3D>();
            undetPoints.Add(new Point3D(0, yhoeheStart, 0));

            for (int i = 0; i < eckPoints.Count; i++)
            {
                topPoints.Add(new Point3D(eckPoints[i].X, yhoeheEnd + yhoeheStart, eckPoints[i].Z));
                undetPoints.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Z));

                // The last corner closes the outline back to corner 0; every other corner connects
                // to its successor.
                if (i == eckPoints.Count - 1)
                {
                    topPoints.Add(new Point3D(eckPoints[0].X, yhoeheEnd + yhoeheStart, eckPoints[0].Z));
                    undetPoints.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Z));


                    Square3D sE = new Square3D(
                        new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Z),
                        new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Z),
                        new Point3D(eckPoints[0].X, yhoeheEnd + yhoeheStart, eckPoints[0].Z),
                        new Point3D(eckPoints[i].X, yhoeheEnd + yhoeheStart, eckPoints[i].Z),
                        textureBild, "unbenannt"
                     );

                    stahlModelVisual3D.Children.Add(sE);
                }
                else
                {
                    Square3D sE = new Square3D(
                        new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Z),
                        new Point3D(eckPoints[i + 1].X, yhoeheStart, eckPoints[i + 1].Z),
                        new Point3D(eckPoints[i + 1].X, yhoeheEnd + yhoeheStart, eckPoints[i + 1].Z),
                        new Point3D(eckPoints[i].X, yhoeheEnd + yhoeheStart, eckPoints[i].Z),
                        textureBild, "unbenannt");

                    stahlModelVisual3D.Children.Add(sE);
                }
            }

            Polygon3D polygon = new Polygon3D(ref topPoints, textureBild, "unbenannt");
            stahlModelVisual3D.Children.Add(polygon);

            Polygon3D polygon2 = new Polygon3D(ref undetPoints, textureBild, "unbenannt");
            stahlModelVisual3D.Children.Add(polygon2);

            return mg3;
        }

        /// <summary>
        /// Builds a 1000 × 800 slab lying below Y 0 whose four sides are randomised strips from
        /// GetSurfacePoints. Each call adds new children to betonModelVisual3D and adds that visual
        /// to the viewport again, and nothing here removes the earlier ones.
        /// </summary>
        private static void zeichneBeton()
        {
            double breite = 1000;
            double tiefe = 800;
            double schichtHoehe = 1;
            double dicke = 200;

            // Thickness is 200 unless DickehText is smaller, in which case the slab gets the input
            // thickness.
            if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < 200)
            {
                dicke = sharedMainWindow.mainViewModel.InputViewModel.DickehText;
            }

            string textureBild;

            // Segment counts per side: the front and back get 20, the left side 16 and the right
            // side 0, which makes the right side one straight segment.
            int rand1 = (int)Math.Round(breite * 0.02);
            int rand2 = 0;
            int rand3 = (int)Math.Round(breite * 0.02);
            int rand4 = (int)Math.Round(tiefe * 0.02);

            textureBild = "Images/betonLaborTransparent.png";

            Model3DGroup mg3 = new Model3DGroup();

            myAmbientLight = new AmbientLight();
            myAmbientLight.Color = Colors.White;

            mg3.Children.Add(myAmbientLight);

            List<Point3D> kreisTeil_1 = new List<Point3D>();
            List<Point3D> kreisTeil_2 = new List<Point3D>();
            List<Point3D> kreisTeil_3 = new List<Point3D>();
            List<Point3D> kreisTeil_4 = new List<Point3D>();

            List<Point3D> topPunkte = new List<Point3D>();
            List<Point3D> undetPunkte = new List<Point3D>();

            // The four sides run front (Z +400, X −500→500), right, back and left, each starting
            // where the previous one ends, so together they trace the closed outline.
            Point3D[,] punkte1 = GetSurfacePoints(new Point3D(-breite / 2, 0, tiefe / 2), new Point3D(breite / 2, 0, tiefe / 2), rand1, dicke);
            Point3D[,] punkte2 = GetSurfacePoints(new Point3D(breite / 2, 0, tiefe / 2), new Point3D(breite / 2, 0, -tiefe / 2), rand2, dicke);
            Point3D[,] punkte3 = GetSurfacePoints(new Point3D(breite / 2, 0, -tiefe / 2), new Point3D(-breite / 2, 0, -tiefe / 2), rand3, dicke);
            Point3D[,] punkte4 = GetSurfacePoints(new Point3D(-breite / 2, 0, -tiefe / 2), new Point3D(-breite / 2, 0, tiefe / 2), rand4, dicke);

            // The top and bottom outlines take each segment's start point, ring-ordered after a
            // centre point, and are closed with the front-left corner.
            topPunkte.Add(new Point3D(0, 0, 0));
            undetPunkte.Add(new Point3D(0, -dicke, 0));
            // Each segment also adds its start and end top points as a pair to a line list used
            // for the grey outline. The back side feeds kreisTeil_4 and the left side kreisTeil_3,
            // matching the "back" and "left" labels further down.
            for (int i = 0; i < punkte1.GetLength(0); i++)
            {
                topPunkte.Add(punkte1[i, 3]);
                undetPunkte.Add(new Point3D(punkte1[i, 3].X, -dicke, punkte1[i, 3].Z));

                kreisTeil_1.Add(punkte1[i, 3]);
                kreisTeil_1.Add(punkte1[i, 2]);
            }
            for (int i = 0; i < punkte2.GetLength(0); i++)
            {
                topPunkte.Add(punkte2[i, 3]);
                undetPunkte.Add(new Point3D(punkte2[i, 3].X, -dicke, punkte2[i, 3].Z));

                kreisTeil_2.Add(punkte2[i, 3]);
                kreisTeil_2.Add(punkte2[i, 2]);
            }
            for (int i = 0; i < punkte3.GetLength(0); i++)
            {
                topPunkte.Add(punkte3[i, 3]);
                undetPunkte.Add(new Point3D(punkte3[i, 3].X, -dicke, punkte3[i, 3].Z));

                kreisTeil_4.Add(punkte3[i, 3]);
                kreisTeil_4.Add(punkte3[i, 2]);
            }
            for (int i = 0; i < punkte4.GetLength(0); i++)
            {
                topPunkte.Add(punkte4[i, 3]);
                undetPunkte.Add(new Point3D(punkte4[i, 3].X, -dicke, punkte4[i, 3].Z));

                kreisTeil_3.Add(punkte4[i, 3]);
                kreisTeil_3.Add(punkte4[i, 2]);
            }
            topPunkte.Add(new Point3D(-breite / 2, 0, tiefe / 2));
            undetPunkte.Add(new Point3D(-breite / 2, -dicke, tiefe / 2));

            // Each row of a side becomes one vertical quad from its bottom start via bottom end
            // and top end to top start; the loop bound equals the row count anzahl + 1.
            for (int i = 0; i <= rand1; i++)
            {
                Square3D sE = new Square3D(
                    punkte1[i, 0],
                    punkte1[i, 1],
                    punkte1[i, 2],
                    punkte1[i, 3],
                    textureBild,
                    "unbenannt"
                   );

                betonModelVisual3D.Children.Add(sE);
            }

            // Black marker triangles sit just above the top face at Y 1, with the tip 10 units and
            // the base 25 units inside the side's first point, so each points toward its own side;
            // the names identify front, right, back and left.
            Triangle3D tV = new Triangle3D(
                new Point3D(0, schichtHoehe, punkte1[0, 0].Z - 10),
                new Point3D(-15, schichtHoehe, punkte1[0, 0].Z - 25),
                new Point3D(15, schichtHoehe, punkte1[0, 0].Z - 25),
                Colors.Black, "vorneD");

            betonModelVisual3D.Children.Add(tV);

            for (int i = 0; i <= rand2; i++)
            {
                Square3D sE = new Square3D(
                    punkte2[i, 0],
                    punkte2[i, 1],
                    punkte2[i, 2],
                    punkte2[i, 3],
                    textureBild,
                    "unbenannt"
                   );

                betonModelVisual3D.Children.Add(sE);
            }

            Triangle3D tR = new Triangle3D(
                new Point3D(punkte2[0, 0].X - 10, schichtHoehe, 0),
                new Point3D(punkte2[0, 0].X - 25, schichtHoehe, 15),
                new Point3D(punkte2[0, 0].X - 25, schichtHoehe, -15),
                Colors.Black, "rechtsD");

            betonModelVisual3D.Children.Add(tR);

            for (int i = 0; i <= rand3; i++)
            {
                Square3D sE = new Square3D(
                    punkte3[i, 0],
                    punkte3[i, 1],
                    punkte3[i, 2],
                    punkte3[i, 3],
                    textureBild,
                    "unbenannt"
                   );

                betonModelVisual3D.Children.Add(sE);
            }

            Triangle3D tH = new Triangle3D(
                new Point3D(0, schichtHoehe, punkte3[0, 0].Z + 10),
                new Point3D(15, schichtHoehe, punkte3[0, 0].Z + 25),
                new Point3D(-15, schichtHoehe, punkte3[0, 0].Z + 25),
                Colors.Black, "hintenD");

            betonModelVisual3D.Children.Add(tH);

            for (int i = 0; i <= rand4; i++)
            {
                Square3D sE = new Square3D(
                    punkte4[i, 0],
                    punkte4[i, 1],
                    punkte4[i, 2],
                    punkte4[i, 3],
                    textureBild,
                    "unbenannt"
                   );

                betonModelVisual3D.Children.Add(sE);
            }

            Triangle3D tL = new Triangle3D(
                new Point3D(punkte4[0, 0].X + 10, schichtHoehe, 0),
                new Point3D(punkte4[0, 0].X + 25, schichtHoehe, -15),
                new Point3D(punkte4[0, 0].X + 25, schichtHoehe, 15),
                Colors.Black, "linksD");

            betonModelVisual3D.Children.Add(tL);

            Polygon3D polygon = new Polygon3D(ref topPunkte, textureBild, "unbenannt");
            betonModelVisual3D.Children.Add(polygon);

            Polygon3D polygon2 = new Polygon3D(ref undetPunkte, textureBild, "unbenannt");
            betonModelVisual3D.Children.Add(polygon2);

            Linie3D kLinie = new Linie3D(ref kreisTeil_3, 4, Colors.Gray, 0, "left", "xz");
            betonModelVisual3D.Children.Add(kLinie);

            Linie3D kLinie2 = new Linie3D(ref kreisTeil_1, 4, Colors.Gray, 0, "front", "xz");
            betonModelVisual3D.Children.Add(kLinie2);

            Linie3D kLinie3 = new Linie3D(ref kreisTeil_4, 4, Colors.Gray, 0, "back", "xz");
            betonModelVisual3D.Children.Add(kLinie3);

            Linie3D kLinie4 = new Linie3D(ref kreisTeil_2, 4, Colors.Gray, 0, "right", "xz");
            betonModelVisual3D.Children.Add(kLinie4);

            // The content group carries only the ambient light; all geometry hangs below the
            // visual as child visuals.
            betonModelVisual3D.Content = mg3;

            sharedMainWindow.mainWindow.myViewport3D.Children.Add(betonModelVisual3D);
        }
        #endregion

        #region --- Berechnungen ---

        /// <summary>
        /// Returns sectorAnzahl points on a circle in the XZ plane at Y 0, starting at (0, 0,
        /// radius) and stepping by −360/n degrees. For n = 4 the order is (0,0,r), (−r,0,0),
        /// (0,0,−r), (r,0,0). The first point is not repeated, and n = 0 gives an empty list.
        /// </summary>
        private static List<Point3D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point3D> list = new List<Point3D>();

            double x;
            double z; 
            // sectorAnzahl is a double, so this is a floating-point division and uneven counts
            // such as 7 give exact steps.
            double angle = -360 / sectorAnzahl;
            double radius = durchmesser / 2;

            for ( int i = 0; i < sectorAnzahl; i++)
            {
                z = radius * Math.Cos((Math.PI / 180) * angle * i);
                x = radius * Math.Sin((Math.PI / 180) * angle * i);
                list.Add(new Point3D(x, 0, z));
            }
            return list;
        }

        /// <summary>
        /// Erstellt die Oberflächenpunkte zwischen 2 Graden 4 Dimensional(X,Y,Z)
        /// </summary>
        private static Point3D[,] GetSurfacePoints(Point3D start, Point3D end, int anzahl, double hoehe)
        {
            double diffX = Math.Abs(end.X - start.X);
            double diffZ = Math.Abs(end.Z - start.Z);
            double setX = start.X;
            double setZ = start.Z;

            int rand;
            int rest = 0;
            int multi = 1;

            // rand is the average step along the side, the longer difference divided by the count:
            // 1000 over 20 gives 50. With a count of 0 there is a single row, and its end is
            // replaced by end below.
            if (anzahl == 0)
            {
                rand = 0;
            }
            else
            {
                rand = (int)Math.Round(Math.Max(diffX / anzahl, diffZ / anzahl));
            }

            //erstellt eine Liste der Punkte
            Point3D[,] Punkte = new Point3D[anzahl + 1, 4];
            for (int i = 0; i <= anzahl; i++)
            {
                // Random.Next excludes its upper bound, so the offset across the side is 5 to 9
                // units, and multi flips its sign after each step so the edge zigzags on both
                // sides of the straight line.
                double factor = zufall.Next(5, 10) * multi;

                // The start points take the values of setX and setZ before this step, that is, the
                // previous row's end point.
                Punkte[i, 0] = new Point3D(setX, -hoehe, setZ);
                Punkte[i, 3] = new Point3D(setX, 0, setZ);

                //setzt erstes Rand Segment
                if (diffX > 0)
                {
                    // For a side along X, the cross coordinate is reset to the jittered start.Z
                    // and X advances by a random step toward end.X. The branch is chosen by
                    // whether the current X has passed end.X, which makes the same code work for
                    // sides in either direction.
                    setZ = start.Z + factor;
                    if (setX <= end.X)
                    {
                        // The step is drawn from [0, rand + rest), so a short step lets the next
                        // one catch up.
                        double newX = zufall.Next(0, rand + rest);
                        setX = setX + newX;
                        // rest is how far the walk lags behind the ideal position start +
                        // (i+1)·rand. Example: rand 50 and a first step of 30 give X −470 and rest
                        // 20, so the next step is drawn from [0, 70).
                        rest = (int)Math.Round(((i + 1) * rand) + start.X - setX);
                    }
                    else
                    {
                        // Mirror of the forward case with negative steps: starting at 500 with a
                        // first step of −30 gives X 470 and rest −20, so the next step is drawn
                        // from [−70, 0).
                        double newX = zufall.Next(-rand + rest, 0);
                        setX = setX + newX;
                        rest = (int)Math.Round(((i + 1) * -rand) + start.X - setX);
                    }

                    multi *= -1;
                }

                if (diffZ > 0)
                {
                    // A side along Z gets the same treatment with the roles of X and Z swapped.
                    setX = start.X + factor;
                    if (setZ <= end.Z)
                    {
                        double newZ = zufall.Next(0, rand + rest);
                        setZ = setZ + newZ;
                        rest = (int)Math.Round(((i + 1) * rand) + start.Z - setZ);
                    }
                    else
                    {
                        double newZ = zufall.Next(-rand + rest, 0);
                        setZ = setZ + newZ;
                        rest = (int)Math.Round(((i + 1) * -rand) + start.Z - setZ);
                    }

                    multi *= -1;
                }

                // The end points take the position after this step, and the next row's start
                // repeats them.
                Punkte[i, 1] = new Point3D(setX, -hoehe, setZ);
                Punkte[i, 2] = new Point3D(setX, 0, setZ);
            }

            //macht eine punkt in den endPunkt
            Punkte[anzahl, 1] = new Point3D(end.X, -hoehe, end.Z);
            // Whatever the random walk produced, the last segment ends exactly at end, so the next
            // side starting there joins without a gap.
            Punkte[anzahl, 2] = new Point3D(end.X, 0, end.Z);

            return Punkte;
        }
        #endregion
    }
}
