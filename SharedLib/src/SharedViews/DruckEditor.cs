/*
 * Writes the tension, shear and design-method-B chapters of a MigraDoc report. All content is
 * appended to document.LastSection, so the caller must add a section first. Each public method
 * adds a heading with a matching bookmark and an intro title, then calls the numbered print
 * helpers, choosing among them by shared static state. That state is printingEinwirkung and its
 * Ergebnis results, the selections on sharedMainWindow.mainViewModel, ivm and the PrintLanguage
 * text table. The same choice recurs for several checks: print the variant whose governing
 * StatusFd is lower, then add the other only when SelectedLaengeAusdruck.Id is 2.
 */
using MigraDocCore.DocumentObjectModel;
using SharedLib.Backend;
using System.Linq;
using System.Windows;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds the tension chapter, choosing the helper methods and the order in which their
        /// sections appear. SelectedEinwirkung.Id 3 runs the branch whose helpers carry the Dyna
        /// suffix, and every other Id runs the branch that follows the static comment. Both
        /// branches print steel failure, concrete cone, pull-out or combined failure, and
        /// splitting, in that order.
        /// </summary>
        public static void print3_Zugnachweise(Document document)
        {
            // The page break makes the chapter start on a new page. The same localized string
            // serves as the Heading2 text and as the bookmark name, so the two stay in step when
            // the language changes.
            document.LastSection.AddPageBreak();
            document.LastSection.AddParagraph(PrintLanguage["Nachweise_bei_Zugbeanspruchung"].ToString(), "Heading2").AddBookmark(PrintLanguage["Nachweise_bei_Zugbeanspruchung"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString(), "ersterTitel");

            // Only the exact Id 3 takes this branch. Any other value, including ones not handled
            // anywhere else, falls through to the else branch.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // Section forces for this branch are printed before any check, so the checks that
                // follow appear after them in the document.
                print2121_Schnittkraefte_DynaZug(document);

                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    print312_StahlversagenZug_DynaI(document);
                }
                else
                {
                    print313_StahlversagenZug_DynaII(document);
                }

                // The list whose governing entry has the lower StatusFd is printed first. For
                // example, 0.6 against 0.8 prints Betonausbrueche with flag true first, and 0.8
                // against 0.6 prints the _hef list first. Neither governing object is checked for
                // null in this branch.
                if (printingEinwirkung.Ergebnis.MassgBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgBetonausbruch_hef.StatusFd)
                {
                    print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                    // With Id 2 the second list is always added after the first. Any other Id
                    // prints only the list chosen above.
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                }
                else
                {
                    print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        // Scans Betonausbrueche for any entry whose HefStrich is below the
                        // anchor's Av_hef, and stops at the first match. With Av_hef 100 and
                        // HefStrich values 120, 95, 80, the loop sets the flag at index 1 and
                        // breaks. If no entry is below Av_hef, or the list is empty, the non-_hef
                        // list is left out.
                        bool unterhef = false;
                        for (int i = 0; i < printingEinwirkung.Ergebnis.Betonausbrueche.Count(); i++)
                        {
                            if (printingEinwirkung.Ergebnis.Betonausbrueche[i].HefStrich < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef)
                            {
                                unterhef = true;
                                break;
                            }
                        }
                        if (unterhef)
                            print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                    }
                }

                // When Property_fatigueBemI is set, a pull-out section is printed only if the
                // anchor type's AnkerID equals 93000. Every other anchor type under that flag gets
                // no pull-out section at all. Without the flag, print343 is always called.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    if (ivm.SelectedAnchorType.AnkerID == 93000)
                        print342_Herausziehen_Dyna_VMZ(document);
                }
                else
                {
                    print343_Herausziehen_DynaII(document);
                }

                // The null check comes first and short-circuits, so StatusFd is read only on a
                // non-null object. A null result, or a StatusFd of zero or below, prints the
                // splitting section without a check.
                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
                {
                    // Every digit in NameMassgLF is concatenated and parsed, so a name whose only
                    // digit is 2 yields 2. Two digits such as 1 and 2 yield 12, which matches
                    // neither variant below. The name must contain at least one digit, because
                    // int.Parse throws a FormatException on an empty string.
                    int massgVariante = int.Parse(string.Join("", printingEinwirkung.Ergebnis.MassgSpaltenGesamt.NameMassgLF.Where(char.IsDigit)));
                    // Variant 1 is printed when it governs, or for every anchor when Id is 2.
                    if (massgVariante == 1 || sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        print352_Betonspalten_Dyna(document, printingEinwirkung.Ergebnis.Spalten1_hef, false);
                    // Variant 2 also needs the anchor's Property_Spalten2. Without that flag it is
                    // never printed, even when massgVariante is 2, and then neither variant
                    // appears.
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_Spalten2 && (massgVariante == 2 || sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2))
                        print352_Betonspalten_Dyna(document, printingEinwirkung.Ergebnis.Spalten2_hef, false);
                }
                else
                {
                    // Reached when there is no governing splitting result or its StatusFd is not
                    // positive.
                    print353_Betonspalten_ohneNachweis(document);
                }
            }
            else
            {
                ///
                ///Stahlversagen + Betonausbruch + Betonspalten + Herausziehen bei verschiedenen Lastarten (statisch)
                ///

                print311_StahlversagenZug(document);

                // Unlike the branch above, this check guards MassgBetonausbruch against null. When
                // it is null, the else branch prints only the _hef list, because its own Id 2 test
                // repeats the null guard.
                if (printingEinwirkung.Ergebnis.MassgBetonausbruch != null && printingEinwirkung.Ergebnis.MassgBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgBetonausbruch_hef.StatusFd)
                {
                    // Same ordering rule as in the other branch, but using the print321 printers.
                    print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                }
                else
                {
                    print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                    // The repeated null test keeps a missing governing result from adding the
                    // non-_hef list, even when Id is 2.
                    if (printingEinwirkung.Ergebnis.MassgBetonausbruch != null && sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        bool unterhef = false;
                        // Same HefStrich below Av_hef scan as in the other branch, with the same
                        // early break and the same skip on an empty list.
                        for (int i = 0; i < printingEinwirkung.Ergebnis.Betonausbrueche.Count(); i++)
                        {
                            if (printingEinwirkung.Ergebnis.Betonausbrueche[i].HefStrich < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef)
                            {
                                unterhef = true;
                                break;
                            }
                        }
                        if (unterhef)
                            print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);

                    }
                }

                // Chemical anchors get the combined-failure section here in place of pull-out.
                // Non-chemical anchors get pull-out instead, so at most one of the two is printed.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    // Follows the concrete-cone pattern on the Komb lists. The lower governing
                    // StatusFd goes first, and a null governing result sends control to the
                    // _hef-first path.
                    if (printingEinwirkung.Ergebnis.MassgKombBetonausbruch != null && printingEinwirkung.Ergebnis.MassgKombBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgKombBetonausbruch_hef.StatusFd)
                    {
                        print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche, true);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                            print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche_hef, false);
                    }
                    else
                    {
                        print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche_hef, false);
                        if (printingEinwirkung.Ergebnis.MassgKombBetonausbruch != null && sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        {
                            bool unterhef = false;
                            // The Komb list is scanned against the same Av_hef threshold. One
                            // entry below it is enough to print the non-_hef combined-failure
                            // list.
                            for (int i = 0; i < printingEinwirkung.Ergebnis.KombBetonausbrueche.Count(); i++)
                            {
                                if (printingEinwirkung.Ergebnis.KombBetonausbrueche[i].HefStrich < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    unterhef = true;
                                    break;
                                }
                            }
                            if (unterhef)
                            {
                                print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche, true);
                            }
                        }
                    }
                }
                else
                {
                    // A positive StatusNdp prints the pull-out check. Zero or a negative value
                    // prints the section without a check.
                    if (printingEinwirkung.Ergebnis.StatusNdp > 0)
                    {
                        print341_Herausziehen(document);
                    }
                    else
                    {
                        print344_Herausziehen_ohneNachweis(document);
                    }
                }
                // Splitting follows the same variant rules as in the other branch, including the
                // digit-parse precondition on NameMassgLF, but prints with print351.
                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
                {
                    int massg = int.Parse(string.Join("", printingEinwirkung.Ergebnis.MassgSpaltenGesamt.NameMassgLF.Where(char.IsDigit)));
                    if (massg == 1 || sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        print351_Betonspalten(document, printingEinwirkung.Ergebnis.Spalten1_hef, false);
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_Spalten2 && (massg == 2 || sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2))
                        print351_Betonspalten(document, printingEinwirkung.Ergebnis.Spalten2_hef, false);
                }
                else
                {
                    print353_Betonspalten_ohneNachweis(document);
                }
            }

        }

        /// <summary>
        /// Builds the shear chapter with the same split on SelectedEinwirkung.Id as the tension
        /// chapter. It prints steel failure, pryout and concrete edge failure. The edge-failure
        /// part either prints every case for every edge or only the governing edge, depending on
        /// SelectedLaengeAusdruck.Id.
        /// </summary>
        public static void print4_Querzugnachweise(Document document)
        {
            document.LastSection.AddPageBreak();
            document.LastSection.AddParagraph(PrintLanguage["Nachweise_bei_Querbeanspruchung"].ToString(), "Heading2").AddBookmark(PrintLanguage["Nachweise_bei_Querbeanspruchung"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString(), "ersterTitel");

            // Only Id 3 runs the Dyna printers, the same condition used in print3_Zugnachweise.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // In this branch the pryout summary is printed before steel failure, the reverse
                // of the order used in the other branch.
                print431_Pryout_Dyna(document);

                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    print412_StahlversagenQuerzug_DynaI(document);
                }
                else
                {
                    print413_StahlversagenQuerzug_DynaII(document);
                }

                // The pryout concrete-cone lists are printed only when Versagenstyp is 0 or the
                // full printout (Id 2) is selected. Any other Versagenstyp skips them in the
                // governing-only printout.
                if (printingEinwirkung.Ergebnis.Versagenstyp == 0 || sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                {
                    // Same lower-StatusFd-first rule as for tension. The last two arguments 0, 0
                    // differ from the per-edge calls further down.
                    if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch_hef.StatusFd)
                    {
                        print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true, 0, 0);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false, 0, 0);
                    }
                    else
                    {
                        print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false, 0, 0);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        {
                            bool unterhef = false;
                            // Looks for any pryout entry whose HefStrich is below Av_hef. Finding
                            // one adds the non-_hef list after the _hef list.
                            for (int i = 0; i < printingEinwirkung.Ergebnis.PryoutBetonausbrueche.Count(); i++)
                            {
                                if (printingEinwirkung.Ergebnis.PryoutBetonausbrueche[i].HefStrich < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    unterhef = true;
                                    break;
                                }
                            }
                            if (unterhef)
                                print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true, 0, 0);
                        }
                    }
                }

                #region BKB_Dyna
                // A StatusVdc of zero or below skips every edge and prints a single section
                // without a check at the end of this region.
                if (printingEinwirkung.Ergebnis.StatusVdc > 0)
                {
                    // With Id 2, each edge whose case list is non-null gets a page break, an edge
                    // header, every case and then that edge's pryout list. An edge whose list is
                    // null is left out entirely.
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts != null)
                        {
                            document.LastSection.AddPageBreak();
                            // The edge code passed to the printers matches the header text: 1
                            // rechts, 2 oben, 3 links and 4 unten. The same mapping is used for
                            // every edge below.
                            print452_BKB_Dyna(document, "rechts");
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts.Count(); i++)
                            {
                                // The loop index is passed as the case number, so each case is
                                // printed with its position in the edge list.
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche, 1, i);
                            }
                            // The pryout list for this edge is printed with the edge code and 3,
                            // after all of its cases.
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheRechts, false, 1, 3);
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben != null)
                        {
                            document.LastSection.AddPageBreak();
                            print452_BKB_Dyna(document, "oben");
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[i].Betonkantenbrueche, 2, i);
                            }
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheOben, false, 2, 3);
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks != null)
                        {
                            document.LastSection.AddPageBreak();
                            print452_BKB_Dyna(document, "links");
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche, 3, i);
                            }
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheLinks, false, 3, 3);
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten != null)
                        {
                            document.LastSection.AddPageBreak();
                            print452_BKB_Dyna(document, "unten");
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche, 4, i);
                            }
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheUnten, false, 4, 3);
                        }
                    }
                    else
                    {
                        // With the governing-only printout, one page break is added and MassgRand
                        // selects a single edge. A value outside 1 to 4 matches no case and leaves
                        // only the page break.
                        document.LastSection.AddPageBreak();
                        switch (printingEinwirkung.Ergebnis.MassgRand)
                        {
                            // For the governing edge, the case at MassgFallRechts is printed for
                            // VPlus and the next case for VMinus. For example, MassgFallRechts 2
                            // prints cases 2 and 3. The list must therefore have at least
                            // MassgFallRechts + 2 entries whenever VMinus has a positive StatusFd.
                            case 1:
                                print452_BKB_Dyna(document, "rechts");
                                // A non-positive StatusFd prints that case without a check, still
                                // tagged with its case number.
                                if (printingEinwirkung.Ergebnis.VPlusBetonkantenbruchRechts.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[printingEinwirkung.Ergebnis.MassgFallRechts].Betonkantenbrueche, 1, printingEinwirkung.Ergebnis.MassgFallRechts);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 1, printingEinwirkung.Ergebnis.MassgFallRechts);
                                }
                                if (printingEinwirkung.Ergebnis.VMinusBetonkantenbruchRechts.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[printingEinwirkung.Ergebnis.MassgFallRechts + 1].Betonkantenbrueche, 1, printingEinwirkung.Ergebnis.MassgFallRechts + 1);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 1, printingEinwirkung.Ergebnis.MassgFallRechts + 1);
                                }
                                // The Vcp result decides between the edge's pryout list, printed
                                // with code 4, and a no-check section that takes 4 as its case
                                // argument.
                                if (printingEinwirkung.Ergebnis.VcpBetonkantenbruchRechts.StatusFd > 0)
                                {
                                    print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheRechts, false, 1, 4);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 1, 4);
                                }
                                break;
                            // Same three-part sequence for the oben edge: VPlus at MassgFallOben,
                            // VMinus at MassgFallOben + 1, then Vcp.
                            case 2:
                                print452_BKB_Dyna(document, "oben");
                                if (printingEinwirkung.Ergebnis.VPlusBetonkantenbruchOben.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[printingEinwirkung.Ergebnis.MassgFallOben].Betonkantenbrueche, 2, printingEinwirkung.Ergebnis.MassgFallOben);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 2, printingEinwirkung.Ergebnis.MassgFallOben);
                                }
                                if (printingEinwirkung.Ergebnis.VMinusBetonkantenbruchOben.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[printingEinwirkung.Ergebnis.MassgFallOben + 1].Betonkantenbrueche, 2, printingEinwirkung.Ergebnis.MassgFallOben + 1);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 2, printingEinwirkung.Ergebnis.MassgFallOben + 1);
                                }
                                if (printingEinwirkung.Ergebnis.VcpBetonkantenbruchOben.StatusFd > 0)
                                {
                                    print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheOben, false, 2, 4);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 2, 4);
                                }
                                break;
                            // Same three-part sequence for the links edge, using MassgFallLinks.
                            case 3:
                                print452_BKB_Dyna(document, "links");
                                if (printingEinwirkung.Ergebnis.VPlusBetonkantenbruchLinks.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[printingEinwirkung.Ergebnis.MassgFallLinks].Betonkantenbrueche, 3, printingEinwirkung.Ergebnis.MassgFallLinks);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 3, printingEinwirkung.Ergebnis.MassgFallLinks);
                                }
                                if (printingEinwirkung.Ergebnis.VMinusBetonkantenbruchLinks.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[printingEinwirkung.Ergebnis.MassgFallLinks + 1].Betonkantenbrueche, 3, printingEinwirkung.Ergebnis.MassgFallLinks + 1);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 3, printingEinwirkung.Ergebnis.MassgFallLinks + 1);
                                }
                                if (printingEinwirkung.Ergebnis.VcpBetonkantenbruchLinks.StatusFd > 0)
                                {
                                    print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheLinks, false, 3, 4);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 3, 4);
                                }
                                break;
                            // Same three-part sequence for the unten edge, using MassgFallUnten.
                            case 4:
                                print452_BKB_Dyna(document, "unten");
                                if (printingEinwirkung.Ergebnis.VPlusBetonkantenbruchUnten.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[printingEinwirkung.Ergebnis.MassgFallUnten].Betonkantenbrueche, 4, printingEinwirkung.Ergebnis.MassgFallUnten);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 4, printingEinwirkung.Ergebnis.MassgFallUnten);
                                }
                                if (printingEinwirkung.Ergebnis.VMinusBetonkantenbruchUnten.StatusFd > 0)
                                {
                                    print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[printingEinwirkung.Ergebnis.MassgFallUnten + 1].Betonkantenbrueche, 4, printingEinwirkung.Ergebnis.MassgFallUnten + 1);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 4, printingEinwirkung.Ergebnis.MassgFallUnten + 1);
                                }
                                if (printingEinwirkung.Ergebnis.VcpBetonkantenbruchUnten.StatusFd > 0)
                                {
                                    print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbruecheUnten, false, 4, 4);
                                }
                                else
                                {
                                    print45_Betonkantenbruch_ohneNachweis(document, 4, 4);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Edge code 0 with case 5 is the single no-check section printed when
                    // StatusVdc is not positive.
                    print45_Betonkantenbruch_ohneNachweis(document, 0, 5);
                }
                #endregion
            }
            else
            {
                ///
                ///Stahlversagen + Betonausbruch + Pryout + Betonkantenbruch + Herausziehen bei verschiedenen Lastarten (statisch)
                ///

                print411_StahlversagenQuerzug(document);


                // When the lever-arm bending calculation ran, its check is printed; otherwise a
                // section without a check is printed in its place.
                if (printingEinwirkung.Ergebnis.BoolCalcBiegung)
                {
                    print42_StahlversagenQuerzugHebelarm(document);
                }
                else
                {
                    print42_StahlversagenQuerzugHebelarm_ohneNachweis(document);
                }

                // Same pryout concrete-cone selection as the other branch: Versagenstyp 0 or the
                // full printout, lower governing StatusFd first.
                if (printingEinwirkung.Ergebnis.Versagenstyp == 0 || sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                {
                    if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch_hef.StatusFd)
                    {
                        print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true, 0, 0);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false, 0, 0);
                    }
                    else
                    {
                        print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false, 0, 0);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        {
                            bool unterhef = false;
                            for (int i = 0; i < printingEinwirkung.Ergebnis.PryoutBetonausbrueche.Count(); i++)
                            {
                                if (printingEinwirkung.Ergebnis.PryoutBetonausbrueche[i].HefStrich < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    unterhef = true;
                                    break;
                                }
                            }
                            if (unterhef)
                                print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true, 0, 0);
                        }
                    }
                }
                // Pryout pull-out appears when Versagenstyp is 1. In the full printout it also
                // appears for chemical anchors, so a non-chemical anchor in the full printout gets
                // it only when Versagenstyp is 1.
                if (printingEinwirkung.Ergebnis.Versagenstyp == 1 || (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2 && sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor))
                {
                    // Same ordering rule as the other lower-StatusFd checks, applied to the
                    // PryoutHerausziehen lists.
                    if (printingEinwirkung.Ergebnis.MassgPryoutHerausziehen.StatusFd < printingEinwirkung.Ergebnis.MassgPryoutHerausziehen_hef.StatusFd)
                    {
                        print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen, true);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                            print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen_hef, false);
                    }
                    else
                    {
                        print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen_hef, false);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        {
                            bool unterhef = false;
                            // Same HefStrich below Av_hef scan, this time over the pryout pull-out
                            // entries.
                            for (int i = 0; i < printingEinwirkung.Ergebnis.PryoutHerausziehen.Count(); i++)
                            {
                                if (printingEinwirkung.Ergebnis.PryoutHerausziehen[i].HefStrich < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    unterhef = true;
                                    break;
                                }
                            }
                            if (unterhef)
                                print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen, true);
                        }
                    }
                }

                #region BKB
                // Edge failure without the Dyna printers. No edge header and no per-edge pryout
                // list are printed here.
                if (printingEinwirkung.Ergebnis.StatusVdc > 0)
                {
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        // Each case is printed with 0 as its case argument, and its anchor forces
                        // follow it at once. Only edges whose case list is non-null get a page
                        // break.
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche, 1, 0);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[i]);
                            }
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[i].Betonkantenbrueche, 2, 0);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[i]);
                            }
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche, 3, 0);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[i]);
                            }
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten.Count(); i++)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche, 4, 0);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[i]);
                            }
                        }
                    }
                    else
                    {
                        // Only the governing case of the governing edge is printed. Unlike the
                        // other branch, no page break is added first, and a MassgRand outside 1 to
                        // 4 prints nothing.
                        switch (printingEinwirkung.Ergebnis.MassgRand)
                        {
                            case 1:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[printingEinwirkung.Ergebnis.MassgFallRechts].Betonkantenbrueche, 1, 0);
                                break;
                            case 2:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[printingEinwirkung.Ergebnis.MassgFallOben].Betonkantenbrueche, 2, 0);
                                break;
                            case 3:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[printingEinwirkung.Ergebnis.MassgFallLinks].Betonkantenbrueche, 3, 0);
                                break;
                            case 4:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[printingEinwirkung.Ergebnis.MassgFallUnten].Betonkantenbrueche, 4, 0);
                                break;
                        }
                    }
                }
                else
                {
                    // Same no-check section, edge 0 and case 5, as in the other branch.
                    print45_Betonkantenbruch_ohneNachweis(document, 0, 5);
                }
                #endregion
            }
        }

        /// <summary>
        /// Prints the design-method-B chapter: a load-capacity section on the _hef list, the
        /// lever-arm check and a redundancy check. The redundancy part is added without a page
        /// break, so it continues directly after the lever-arm section.
        /// </summary>
        public static void print7_AllDirections(Document document)
        {
            document.LastSection.AddPageBreak();
            document.LastSection.AddParagraph(PrintLanguage["Nachweise_Bemessungsverfahren_B"].ToString(), "Heading2").AddBookmark(PrintLanguage["Nachweise_Bemessungsverfahren_B"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_des_Bemessungsverfahrens_B"].ToString(), "ersterTitel");

            // Only the _hef concrete-cone list is passed, with both flags false. The non-_hef list
            // and the SelectedLaengeAusdruck switch play no part in this chapter.
            print71_Tragfaehigkeit(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);

            // A lever-arm bending result gets the print72 check. Without one, the no-check printer
            // from the shear chapter is reused.
            if (printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                print72_StahlversagenQuerzugHebelarm(document);
            }
            else
            {
                print42_StahlversagenQuerzugHebelarm_ohneNachweis(document);
            }

            // This heading is bookmarked like the chapter headings but has no page break before
            // it.
            document.LastSection.AddParagraph(PrintLanguage["Nachweise_Redundante_nicht_tragende_Systeme"].ToString(), "Heading2").AddBookmark(PrintLanguage["Nachweise_Redundante_nicht_tragende_Systeme"].ToString());
            // The paragraph holding one space adds a blank line between the heading and the
            // following title.
            document.LastSection.AddParagraph(" ");
            // The title joins two localized strings with a literal reference and section number,
            // so only the localized parts change with the language.
            document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "ersterTitel");
            // The redundancy check itself is written after its title, closing the chapter.
            print73_Nachweis_Redundanz(document);
        }

    }
}
