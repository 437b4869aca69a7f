using System.Linq;
using SharedLib.Backend;
using Xunit;

namespace AnchorDesign.Tests
{
    /// <summary>RUN|TENSION as the program runs it: the client writes the payload into its swap file, the
    /// worker (Run_GetZugLast.Run) hands it to Zug.Tension and writes the result back, the client reads it.</summary>
    public class WorkerTests
    {
        static readonly SimpleSerialPoint[] Anker = { new SimpleSerialPoint(-75, -75), new SimpleSerialPoint(75, -75), new SimpleSerialPoint(75, 75), new SimpleSerialPoint(-75, 75) };
        // Plate outline 200 x 200 as getZuglast hands it on: mirrored in Y, so running clockwise.
        static readonly SimpleSerialPoint[] Platte = { new SimpleSerialPoint(-100, 100), new SimpleSerialPoint(100, 100), new SimpleSerialPoint(100, -100), new SimpleSerialPoint(-100, -100) };

        public WorkerTests() { _ = Datenordner.Pfad; }

        static TensionAusgabeDataClass Rechne(bool mitPlatte, double n, double mx, double my)
        {
            Run_GetZugLast.SaveEingangPayload(new TensionEingabeDataClass
            {
                PlateFormId = 1068, dll_Seiten = 4, Eckpoints = mitPlatte ? Platte : null, DuebelPositionen = Anker, dll_Gewinde = 12,
                dll_Nzd = n, dll_Mxd = mx, dll_Myd = my, dll_EModul = 33000, dll_EModulStahl = 210000, dll_duebelTyp = 1,
            });
            Run_GetZugLast.Run();
            return Run_GetZugLast.LoadAusgangPayload();
        }

        [Theory]
        [InlineData(true, 20, 8, -3)]   // plate outline: part of it bears on the concrete
        [InlineData(false, 40, 1, 1)]   // no outline (GetParameter_1): the anchors alone
        public void TensionRunReturnsForcesInEquilibriumWithTheLoad(bool mitPlatte, double n, double mx, double my)
        {
            var r = Rechne(mitPlatte, n, mx, my);
            Assert.True(r.Erfolg);
            Assert.Equal(0, r.Versuche);
            double[] f = r.AnkerZugkraft, d = r.SchwerpunktDrucklast;
            Assert.Equal(mitPlatte, r.DruckkraftSchwerpunktvorhanden);
            Assert.Equal(f.Max(), r.MaxZuglast, 6);
            Assert.Equal(f.Where(x => x > 0).Sum(), r.SummeZuglast, 6);
            Assert.Equal(n, r.SummeZuglast - r.SummeDrucklast, 3);
            Assert.Equal(mx * 1e3, f.Select((x, i) => x * Anker[i].Y).Sum() - r.SummeDrucklast * d[1], 1);
            Assert.Equal(-my * 1e3, f.Select((x, i) => x * Anker[i].X).Sum() - r.SummeDrucklast * d[0], 1);
        }

        [Fact]
        public void TensionRunReportsALoadTheAnchorsCannotCarry()
        {
            var r = Rechne(false, -40, 0, 0);
            Assert.False(r.Erfolg);
            Assert.False(string.IsNullOrEmpty(r.FehlerText));
            Assert.Null(r.AnkerZugkraft);
        }
    }
}
