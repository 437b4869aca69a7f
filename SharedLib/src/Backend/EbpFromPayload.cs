/*
 * Runs one elastic base-plate calculation inside the worker process and moves its data through
 * files. The client writes an EbpEingabeDataClass as indented JSON to the swap file. Run reads
 * that file back, passes the plate, anchor, concrete and profile data to an ElasticBasePlate in
 * that order, starts the calculation, saves the two stress images as PNG files, and then
 * overwrites the same swap file with an EbpAusgabeDataClass. Input and output share one path, so
 * the caller must wait until Run has finished before calling LoadAusgangPayload.
 */
using Newtonsoft.Json;
using SharedLib.Backend;
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SharedLib.Backend
{
    public class EbpFromPayload
    {
        #region Paths

         /// <summary>
         /// This value is copied from JobHandler when this type's statics are initialized, not on
         /// each call. Once it is set, later changes to JobHandler.swapDataElas are not seen here.
         /// </summary>
         private static string filename = JobHandler.swapDataElas;
            
        
        /// <summary>
        /// The two image paths follow the same rule: they are copied once from JobHandler and keep
        /// whatever value JobHandler held at that moment.
        /// </summary>
        private static string platePath = JobHandler.PlateStress;
        private static string concretePath = JobHandler.concretePath;

        #endregion       
        #region call back from dll

        // 1. Schreiben Eingabe Daten durch den Payload, damit sie in  der dll-Datein durch den Payload gelesen werden können
        public static void SaveEingangPayload(EbpEingabeDataClass payload)
        {
            
            // Any error from the delete is ignored. If the old file stays, WriteAllText below
            // still overwrites it, or throws on its own.
            try { File.Delete(filename); } catch (Exception) { }
            string json = JsonConvert.SerializeObject(payload, Formatting.Indented);
            File.WriteAllText(filename, json);
        }

        // 2. Schreiben Ausgabe  durch  dll-Datein
        public static void SaveAusgabePayload(EbpAusgabeDataClass payload)
        {

            // This writes to the same file as SaveEingangPayload, so the result replaces the input
            // JSON that the client wrote.
            try { File.Delete(filename); } catch (Exception) { }
            string json = JsonConvert.SerializeObject(payload, Formatting.Indented);
            File.WriteAllText(filename, json);
        }

        // 3. Schreiben Ausgabe  durch  dll-Datein
        private static void SaveImageSource(ImageSource image, string filePath)
        {
            // A null image is rejected before any folder or file is created.
            if (image == null)
                throw new ArgumentNullException(nameof(image));

            // Only a BitmapSource can go into BitmapFrame.Create. Other ImageSource kinds, such as
            // a DrawingImage, are rejected here.
            BitmapSource bitmapSource = image as BitmapSource;
            if (bitmapSource == null)
                throw new InvalidOperationException("ImageSource must be a BitmapSource to be saved.");

            // A bare file name gives an empty directory, and then no folder is created.
            string directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapSource));

            // FileMode.Create truncates an existing file, so the image from the previous run is
            // replaced. FileShare.None keeps other handles off the file while the encoder writes.
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                encoder.Save(fs);
            }
        }

        // 1. Lesen Eingabe von backend
        public static EbpEingabeDataClass LoadEingangPayload()
        {
            // This throws if the swap file is missing. If the file holds only the JSON text null,
            // the method returns null.
            string json = File.ReadAllText(filename);
            return JsonConvert.DeserializeObject<EbpEingabeDataClass>(json);
        }

        // 2. Schreiben Ausgabe  auf backend
        public static EbpAusgabeDataClass LoadAusgangPayload()
        {
            string json = File.ReadAllText(filename);
            return JsonConvert.DeserializeObject<EbpAusgabeDataClass>(json);
        }

        // 3. Schreiben Ausgabe  auf backend
        public static ImageSource LoadImageSource(string filePath)
        {
            // The path is checked up front, so BitmapImage never receives an empty path or a path
            // that does not exist.
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("Invalid file path.", nameof(filePath));

            if (!File.Exists(filePath))
                throw new FileNotFoundException("Image file not found.", filePath);

            BitmapImage img = new BitmapImage();
            img.BeginInit();
            // UriKind.Absolute throws UriFormatException for a relative path, so callers must pass
            // full paths such as the ones JobHandler builds.
            img.UriSource = new Uri(filePath, UriKind.Absolute);
            img.CacheOption = BitmapCacheOption.OnLoad; // allows file to be replaced later
            // IgnoreImageCache makes WPF read the file again even when the same URI was loaded
            // earlier. Without it, a new image written to the same path could show the old
            // picture.
            img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            img.EndInit();
            img.Freeze(); // safe for cross-thread usage

            return img;
        }


        #endregion

        #region function that run methods

        /// <summary>
        /// Expects the swap file to hold an input payload and ends by replacing it with the output
        /// payload. Exceptions from loading, from the calculation or from saving images are not
        /// caught here; ServerPipeline turns them into an ERR| reply.
        /// </summary>
        public static void Run()
        {
            var payload = LoadEingangPayload();
            // 0) Lizenz
            int id = 1;
            string licenseNr = "<LICENSE_NUMBER>";
            string passworrd = "<LICENSE_PASSWORD>";
            // 1) Create instance
            DrLiElastic.ElasticBasePlate elas = new DrLiElastic.ElasticBasePlate(id, passworrd, licenseNr);

            // 2) Plate data (poly vs rect)
            if (payload.PlateIsPolygon)
            {

                // The polygon path copies each corner into a WPF Point, so the point array has
                // exactly as many entries as PlattenEckpunkte.
                var pts = new System.Windows.Point[payload.PlattenEckpunkte.Length];
                for (int i = 0; i < pts.Length; i++)
                    pts[i] = new System.Windows.Point(payload.PlattenEckpunkte[i].X, payload.PlattenEckpunkte[i].Y);

                elas.InputAnkerplatteDaten(payload.AnkerplattenForm, pts, payload.Plattendicke, payload.EModulAP);
            }
            else
            {
                // The rectangle path passes X, Y and Seiten directly instead of corner points.
                elas.InputAnkerplatteDaten(payload.AnkerplattenForm, payload.X, payload.Y, payload.Seiten, payload.Plattendicke, payload.EModulAP);

            }

            // 3) Anchor data
            var duebel = new System.Windows.Point[payload.DuebelPositionen.Length];
            // Anchor positions are converted the same way, one Point for each entry in
            // DuebelPositionen.
            for (int i = 0; i < duebel.Length; i++)
                duebel[i] = new System.Windows.Point(payload.DuebelPositionen[i].X, payload.DuebelPositionen[i].Y);

            elas.InputAnkerDaten(duebel, payload.Gewinde, payload.AbstandsmontageJN, payload.Cg);

            // 4) Beton bettungsziffer
            elas.InputBetonDaten(payload.Bettungsziffer);


            //  5) Profil
            var lastPos = new System.Windows.Point(payload.LastPosition.X, payload.LastPosition.Y);
            // The profile geometry, the load position and the design loads Nzd, Mxd and Myd are
            // the last inputs set before Get_FEA_BoltForce runs.
            elas.InputProfil_NzMxMy(payload.ProfilForm, payload.ProfilBreite, payload.ProfilHoehe,
                payload.ProfilFlanschdicke, payload.ProfilStegdicke, payload.ProfilLaenge,
                lastPos, payload.ProfilWinkel, payload.Nzd, payload.Mxd, payload.Myd);


            // 3) Run
            elas.Get_FEA_BoltForce();


            // 5) Export UI images to hard drive
            SaveImageSource(elas.PlateStressImageSource, platePath);
            // Both images are written only after Get_FEA_BoltForce. An image that is not a
            // BitmapSource makes SaveImageSource throw, and then no output payload is written.
            SaveImageSource(elas.ConcreteStressImageSource, concretePath);

            // 6) Write result payload
            var outPayload = new EbpAusgabeDataClass
            {
                FEA_Erfolg = elas.FEA_Erfolg,
                FehlerTextZug = elas.FEA_Erfolg ? null : "Zugkräfte können nicht berechnet werden",

                MaxStress = elas.MaxStress,
                PlateStressImagePath = platePath,
                ConcreteStressImagePath = concretePath,

                AnkerZugkraft = elas.AnkerZugkraft,
                ResultierendZugkraft = new Vector3(
                    elas.ResultierendZugkraft.X, elas.ResultierendZugkraft.Y, elas.ResultierendZugkraft.Z),
                ResultierendDruckkraft = new Vector3(
                    elas.ResultierendDruckkraft.X, elas.ResultierendDruckkraft.Y, elas.ResultierendDruckkraft.Z),

                ProfilDeformation = elas.ProfilDeformation,

                MaxPlatteVerschiebungImBeton = new Vector3(
                    elas.MaxPlatteVerschiebungImBeton.X, elas.MaxPlatteVerschiebungImBeton.Y, elas.MaxPlatteVerschiebungImBeton.Z),
                MaxBetondruckspannung = elas.MaxBetondruckspannung,
                MittelBetondruckspannung = elas.MittelBetondruckspannung
            };

            // FehlerTextZug is null on success and a fixed message when FEA_Erfolg is false. Each
            // vector result is copied component by component into a new Vector3. This write
            // replaces the input JSON in the swap file.
            SaveAusgabePayload(outPayload);



        }


        #endregion


    }
}
