/*
 * Runs the tension calculation in the worker for the RUN|TENSION command, exchanging data through
 * the tension swap file. Run loads a TensionEingabeDataClass and passes it to a Zug.Tension
 * instance: GetParameter_2 when corner points are present, GetParameter_1 otherwise. It then calls
 * GetTension up to ten times until one call does not throw, maps the results into a
 * TensionAusgabeDataClass, and writes that over the input file. Errors inside the calculation
 * become a failed result instead of escaping.
 */
using System;
using System.IO;
using System.Windows; // for Point
using Newtonsoft.Json;
using SharedLib.Backend;

namespace SharedLib.Backend
{
    public static class Run_GetZugLast
    {
        // ---- Public API ----

        public static string filename = JobHandler.swapDataTens;
       
        public static void SaveEingangPayload(TensionEingabeDataClass payload)
        {
           
            // Any delete error is ignored, and WriteAllText then overwrites or throws. The same
            // holds for SaveAusgabePayload, which uses the same file.
            try { File.Delete(filename); } catch { }

            string json = JsonConvert.SerializeObject(payload, Formatting.Indented);
            File.WriteAllText(filename, json);
        }

        public static TensionEingabeDataClass LoadEingangPayload()
        {
           
            // This throws if the swap file is missing. It reads whatever payload is currently in
            // the file, input or output.
            string json = File.ReadAllText(filename);
            return JsonConvert.DeserializeObject<TensionEingabeDataClass>(json);
        }

        public static void SaveAusgabePayload(TensionAusgabeDataClass payload)
        {
            
            try { File.Delete(filename); } catch { }

            string json = JsonConvert.SerializeObject(payload, Formatting.Indented);
            File.WriteAllText(filename, json);
        }

        public static TensionAusgabeDataClass LoadAusgangPayload()
        {
            
            string json = File.ReadAllText(filename);
            return JsonConvert.DeserializeObject<TensionAusgabeDataClass>(json);
        }

        // ---- Worker entry: RUN|TENSION calls this ----
        public static void Run()
        {
            // Loading happens outside the try. A missing or unreadable input file therefore
            // reaches ServerPipeline, which replies ERR| and writes no output payload.
            var payload = LoadEingangPayload();

            var bridge = new Zug.Tension();
            var outP = new TensionAusgabeDataClass();

            try
            {
                // Convert simple DTO points -> WPF Points
                Point[] duebel = ConvertPoints(payload.DuebelPositionen);
                Point lastP = new Point(payload.LastPosition.X, payload.LastPosition.Y);

                // --- Call the appropriate GetParameter_* of the bridge ---
                if (payload.Eckpoints != null && payload.Eckpoints.Length > 0)
                {
                    // A non-empty Eckpoints array selects the corner-based overload. When
                    // Eckpoints is null or empty, the call falls through to GetParameter_1 with
                    // PlateFormId, dll_x, dll_y and dll_Seiten.
                    Point[] eck = ConvertPoints(payload.Eckpoints);

                    bridge.GetParameter_2(
                        eck, duebel,
                        payload.dll_Gewinde,
                        payload.dll_Nzd, payload.dll_Mxd, payload.dll_Myd,
                        lastP,
                        payload.dll_EModul, payload.dll_EModulStahl,
                        payload.dll_Abstandsmontage,
                        payload.dll_passwort,
                        payload.dll_textAusgabe,
                        payload.dll_duebelTyp,
                        payload.dll_bohrDurchmesser,
                        payload.dll_xDis, payload.dll_yDis
                    );
                }
                else
                {
                    // GetParameter_1 gets the same anchor, load, material and option arguments as
                    // GetParameter_2. Only the plate description differs.
                    bridge.GetParameter_1(
                        payload.PlateFormId,
                        payload.dll_x, payload.dll_y, payload.dll_Seiten,
                        duebel,
                        payload.dll_Gewinde,
                        payload.dll_Nzd, payload.dll_Mxd, payload.dll_Myd,
                        lastP,
                        payload.dll_EModul, payload.dll_EModulStahl,
                        payload.dll_Abstandsmontage,
                        payload.dll_passwort,
                        payload.dll_textAusgabe,
                        payload.dll_duebelTyp,
                        payload.dll_bohrDurchmesser,
                        payload.dll_xDis, payload.dll_yDis
                    );
                }

                // --- Retry logic ---
                bool ok = false;
                // v counts the GetTension calls that threw. For example, two failures and then a
                // success leave v at 2 with ok true.
                int v = 0;
                // The loop stops at the first call that returns normally or after 10 failures, so
                // GetTension runs at most 10 times.
                while (!ok && v < 10)
                {
                    try
                    {
                        bridge.GetTension();
                        ok = true;
                    }
                    catch
                    {
                        v++;
                    }
                }

                // --- Map results -> Ausgabe DTO ---
                outP.Versuche = v;

                // The run counts as failed when bridge.a1 is false or when all 10 attempts threw
                // (v == 10). In that case only FehlerText is taken from the bridge, and the other
                // result fields keep their defaults.
                if (!bridge.a1 || v == 10)
                {
                    outP.Erfolg = false;
                    outP.FehlerText = bridge.a2;
                }
                else
                {
                    outP.Erfolg = true;
                    outP.FehlerText = null;

                    outP.AnkerZugkraft = bridge.a7;
                    outP.MaxZuglast = bridge.a8;
                    outP.SummeZuglast = bridge.a9;
                    outP.SchwerpunktZuglast = bridge.a10;

                    outP.SummeDrucklast = bridge.a14;
                    outP.SchwerpunktDrucklast = bridge.a15;

                    outP.ZugkraftSchwerpunktvorhanden = bridge.a5;
                    outP.DruckkraftSchwerpunktvorhanden = bridge.a6;

                    outP.Betondehnung_max = bridge.a11;
                    outP.Druckspannung_max = bridge.a12;
                    outP.Druckspannung_max_Koord = bridge.a13;

                    outP.NullinieA = bridge.a3;
                    outP.NullinieB = bridge.a4;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from point conversion or from GetParameter_1 or GetParameter_2 end up
                // here. Versuche then stays 0, because the retry loop never ran.
                outP.Erfolg = false;
                outP.FehlerText = ex.Message;
            }

            // The output is written after success, after a reported failure, and after a caught
            // exception alike. The client therefore finds a result payload unless loading or this
            // write fails.
            SaveAusgabePayload(outP);
        }

        // ---- Helpers ----
        private static Point[] ConvertPoints(SimpleSerialPoint[] pts)
        {
            // A null array stays null and is passed on as null. An empty array gives an empty
            // result.
            if (pts == null) return null;

            Point[] arr = new Point[pts.Length];
            for (int i = 0; i < pts.Length; i++)
                arr[i] = new Point(pts[i].X, pts[i].Y);

            return arr;
        }
    }
}
