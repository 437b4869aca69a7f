using SharedLib.Actions;
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.IO;

namespace SharedLib.SnapshotTestings
{
    /// <summary>
    /// Snapshot test of one project file in the "benchmarking" folder of the data folder: it is
    /// loaded and calculated, and the load cases with their results are written as text
    /// (SerializerObj). CreateBenchmark keeps that text as reference, RunBenchmark compares with it.
    /// </summary>
    public class SnapshotTesting
    {
        private readonly string eingabeDatei;
        private string BenchmarkDatei => eingabeDatei + ".benchmark.txt";

        public SnapshotTesting(string dateiname)
        {
            eingabeDatei = Path.Combine(AppStatics.dateispeichernpfad, "benchmarking", dateiname);
        }

        public void CreateBenchmark()
        {
            berechne(BenchmarkDatei);
        }

        /// <summary>
        /// "Passed", "Failed (line n)" at the first differing line, or "No benchmark".
        /// </summary>
        public string RunBenchmark()
        {
            string laufDatei = eingabeDatei + ".run.txt";
            berechne(laufDatei);
            if (!File.Exists(BenchmarkDatei)) return "No benchmark";

            string[] soll = File.ReadAllLines(BenchmarkDatei);
            string[] ist = File.ReadAllLines(laufDatei);
            for (int i = 0; i < Math.Max(soll.Length, ist.Length); i++)
            {
                if (i >= soll.Length || i >= ist.Length || soll[i] != ist[i]) return "Failed (line " + (i + 1) + ")";
            }
            return "Passed";
        }

        private void berechne(string zielDatei)
        {
            SaveLoad.Load_SaveFile(eingabeDatei);
            new VerankerungstiefeAction().Execute(null);
            SerializerObj.WriteErgebnisToText(zielDatei, sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe);
        }
    }
}
