using System.Linq;
using SharedLib.Statics;
using Xunit;

namespace AnchorDesign.Tests
{
    /// <summary>The start (InputViewModel.newValues, MainViewModel) selects fixed entries of the lists that
    /// AppStatics fills in its static constructor; a list filled short or out of order ends the start.</summary>
    public class StartdatenTests
    {
        public StartdatenTests() { _ = Datenordner.Pfad; }

        [Fact]
        public void StartFindsTheEntriesItSelects()
        {
            Assert.Equal(10000, AppStatics.AnkerplattenformDataList.ElementAt(1).Id);
            Assert.Equal(14101, AppStatics.AnkerGruppenListe.ElementAt(29).ID);
            Assert.True(AppStatics.ProfilreiheDataList.ElementAt(19).ProfilDimensionen.Count > 20);
            Assert.True(AppStatics.BetonfestigkeitDatalist.Count > 9);
            var anker = AppStatics.AnkerListe.Single(a => a.AnkerID == 21000);
            Assert.True(anker.StahlSorten.First().AnkerDimension.Count > 1);
            // Lists read with ElementAt(Id): each entry stands at the position of its id.
            foreach (var liste in new[] { AppStatics.BemessungsverfahrenDataList, AppStatics.ValidParameterDataList, AppStatics.RedundanteLimitsDataList })
                Assert.All(liste, e => Assert.Equal(liste.IndexOf(e), e.Id));
        }
    }
}
