/*
 * Adds the input-summary table to a MigraDoc print report. print01_EingabeWerte adds a two-column
 * table to the document's last section. It fills eight rows: a heading, then anchor base,
 * reinforcement, anchor plate, profile, anchor bending, installation and design method. The values
 * come from the input view model ivm and from sharedMainWindow.mainViewModel, and every caption or
 * phrase is looked up by key in the static PrintLanguage dictionary, so the output language
 * depends on which dictionary is assigned before the call. Once the table is complete, its height
 * is found again through the table's comment tag and subtracted from HoehePrintAusgleich, so the
 * method both writes content and changes shared layout state on the main view model.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharpCore;
using PdfSharpCore.Pdf;
using SharedLib.Backend;
using SharedLib.SharedViews;
using SharedLib.ViewModels;
using System;
using System.Globalization;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        //-------------------------------------------------------------------
        // Public Member
        //-------------------------------------------------------------------
        public static ResourceDictionary PrintLanguage;

        //-------------------------------------------------------------------
        // Print-Functions
        //-------------------------------------------------------------------
        public static void print01_EingabeWerte(Document document)
        {
            // Usable text width in points is the last section's page width minus its left and
            // right margins, and it is the same section the table is added to. For example, a 210
            // mm page with 25 mm margins leaves 160 mm: 40 mm go to the label column and 120 mm to
            // the value column, so the table spans exactly the text area.
            double sectionInnerWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            Table t = document.LastSection.AddTable();
            // Border visibility follows the shared tableVisible flag rather than being fixed here,
            // so the same table code can print with or without grid lines.
            t.Borders.Visible = tableVisible;
            t.TopPadding = 2;
            t.BottomPadding = 2;
            t.Format.Font.Size = 8;
            // This tag is how the height lookup at the end of the method finds the table again, so
            // it must stay equal to the string passed to getDocumentObjectsHeight.
            t.Comment = "Eingabe0";
            Column col00 = t.AddColumn();
            col00.Width = "40mm";
            // Width.Point converts the 40 mm column width into points, the unit of
            // sectionInnerWidth, before subtracting; the value column then receives all remaining
            // width.
            var width1 = sectionInnerWidth - col00.Width.Point;
            t.AddColumn(width1);

            // Heading row: a bold caption in the label cell and a general description in the value
            // cell.
            Row row = t.AddRow();
            Paragraph paraCell = row.Cells[0].AddParagraph();            
            paraCell.AddText(PrintLanguage["Eingabewerte"].ToString());
            paraCell.Format.Font.Bold = true;
            paraCell = row.Cells[1].AddParagraph();
            paraCell.AddText(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());

            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();            
            paraCell.AddText(PrintLanguage["Verankerungsgrund"].ToString()  + ":");
            // helpText holds a PrintLanguage key and is reused by every later section. Each
            // section assigns it on every path before printing it, so a section never prints a key
            // left over from an earlier one.
            string helpText = "Normalbeton_ohneFasern";
            // Fibre selection Id 1 selects the "mit Fasern" key; any other Id keeps the default
            // "ohne Fasern" key.
            if (ivm.SelectedFasern.Id == 1)
            {
                helpText = "Normalbeton_mitFasern";
            }

            // Only BetonZustand Id 1 prints the "ungerissen" key; Id 0 and every other Id print
            // "gerissen". Id 0 is tested again further down for the splitting-reinforcement lines.
            string gerissen = "gerissen";
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                gerissen = "ungerissen";
            }

   
            paraCell = row.Cells[1].AddParagraph();
            paraCell.AddText(PrintLanguage[helpText].ToString() + "; ");
            paraCell.AddText(PrintLanguage[gerissen].ToString() + "; ");

            // These hold the fck and fck,cube values in the Nmm2 unit for the chosen strength
            // class. Both stay 0 unless a case below sets them.
            double boBeton_Zylinder = 0;
            double bobeton_Wuerfel = 0;

            // The switch maps a strength-class Id to a fixed pair of values, for example Id 4 to
            // fck 30 and fck,cube 37. Id 9 has no case, so it reaches default, which prints the
            // user-entered FckTextboxText instead of table values.
            switch (ivm.SelectedBetonfestigkeit.Id)
            {
                case 0:
                    {
                        boBeton_Zylinder = 12;
                        bobeton_Wuerfel = 15;
                        break;
                    }
                case 1:
                    {
                        boBeton_Zylinder = 16;
                        bobeton_Wuerfel = 20;
                        break;
                    }
                case 2:
                    {
                        boBeton_Zylinder = 20;
                        bobeton_Wuerfel = 25;
                        break;
                    }

                case 3:
                    {
                        boBeton_Zylinder = 25;
                        bobeton_Wuerfel = 30;
                        break;
                    }
                case 4:
                    {
                        boBeton_Zylinder = 30;
                        bobeton_Wuerfel = 37;
                        break;
                    }
                case 5:
                    {
                        boBeton_Zylinder = 35;
                        bobeton_Wuerfel = 45;
                        break;
                    }
                case 6:
                    {
                        boBeton_Zylinder = 40;
                        bobeton_Wuerfel = 50;
                        break;
                    }
                case 7:
                    {
                        boBeton_Zylinder = 45;
                        bobeton_Wuerfel = 55;
                        break;
                    }
                case 8:
                    {
                        boBeton_Zylinder = 50;
                        bobeton_Wuerfel = 60;
                        break;
                    }

                case 10:
                    {
                        boBeton_Zylinder = 55;
                        bobeton_Wuerfel = 67;
                        break;
                    }
                case 11:
                    {
                        boBeton_Zylinder = 60;
                        bobeton_Wuerfel = 75;
                        break;
                    }
                case 12:
                    {
                        boBeton_Zylinder = 70;
                        bobeton_Wuerfel = 85;
                        break;
                    }
                case 13:
                    {
                        boBeton_Zylinder = 80;
                        bobeton_Wuerfel = 95;
                        break;
                    }
                case 14:
                    {
                        boBeton_Zylinder = 90;
                        bobeton_Wuerfel = 105;
                        break;
                    }
                // Prints the free-entry form "f" + "ck" + " = " + FckTextboxText + the Nmm2 unit
                // text. The "ck" part uses the style named tief.
                default:
                    {
                        paraCell.AddText("f");
                        paraCell.AddFormattedText("ck", "tief");
                        paraCell.AddText(" = ");
                        paraCell.AddText(ivm.FckTextboxText.ToString());
                        paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString());
                        break;
                    }

            }

            // Id 9 is excluded here because its user value was already printed by default, and the
            // table values would still be 0. Every other class prints NamensKuerzel followed by
            // both values, e.g. "(fck = 30 …, fck,cube = 37 …)", with each number followed by the
            // Nmm2 unit text.
            if (ivm.SelectedBetonfestigkeit.Id != 9)
            {
                paraCell.AddText(ivm.SelectedBetonfestigkeit.NamensKuerzel + " (");
                paraCell.AddText("f");
                paraCell.AddFormattedText("ck", "tief");
                paraCell.AddText(" = ");
                paraCell.AddText(boBeton_Zylinder.ToString());
                paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString());
                paraCell.AddText(", ");
                paraCell.AddText("f");
                paraCell.AddFormattedText("ck,cube", "tief");
                paraCell.AddText(" = ");
                paraCell.AddText(bobeton_Wuerfel.ToString());
                paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString());
                paraCell.AddText(")");
            };


            // Temperature and service life go on a second line of the same value cell.
            paraCell.AddLineBreak();

            // The temperature pair is printed only for chemical anchors, for rebar, or for anchor
            // types whose AnkerID is 91000, 92000 or 93000. For every other anchor the second line
            // starts directly with the service life.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || sharedMainWindow.mainViewModel.SelectedAnchor.Type_Rebar
                || sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 91000
                || sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 92000
                || sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 93000)
            {
                paraCell.AddText(PrintLanguage["Lang_KurzTemp"].ToString() + " ");
                // SelectedTempBereich indexes both Av_LTemp and Av_KTemp, so it has to be a valid
                // index into both arrays. A long-term value of 50 and a short-term value of 80
                // print as "50/80°C | ".
                var langTemp = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[sharedMainWindow.mainViewModel.SelectedTempBereich];
                var kurzTemp = sharedMainWindow.mainViewModel.SelectedAnchor.Av_KTemp[sharedMainWindow.mainViewModel.SelectedTempBereich];                
                paraCell.AddText(langTemp.ToString() + "/" + kurzTemp.ToString());
                paraCell.AddText("°C");
                paraCell.AddText(" | ");
            }

            // Service life defaults to 50 years and becomes 100 only when Jahre100ButtonChecked is
            // true. double.ToString renders the values as "50" or "100" with no decimals.
            double nutzdauer = 50;
            if (ivm.Jahre100ButtonChecked)
            {
                nutzdauer = 100;
            }
            paraCell.AddText(PrintLanguage["Nutzungsdauer"].ToString() + " " + nutzdauer.ToString() + " " + PrintLanguage["Jahre"].ToString());

            // Reinforcement row. The area-reinforcement key is chosen by Flaechenbewehrung Id: 0
            // selects normal-or-none, and any other Id selects dense.
            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();
            paraCell.AddText(PrintLanguage["Bewehrung"].ToString() + ":");
            paraCell = row.Cells[1].AddParagraph();
            paraCell.AddText(PrintLanguage["Flaechenbewehrung"].ToString() + ": ");
            if (ivm.SelectedFlaechenbewehrung.Id == 0)
            {
                helpText = "normale_oder_ohne_Bewehrung";
            }
            else
            {
                helpText = "dichte_Bewehrung";
            }
            paraCell.AddText(PrintLanguage[helpText].ToString());

            // Edge reinforcement Ids 0 and 1 stay on the same line after a " | " separator. Any
            // other Id starts a new line and also prints the concrete cover BetondeckungText with
            // the mm unit; only this case prints a cover.
            if (ivm.SelectedRandbewehrung.Id == 0)
            {
                paraCell.AddText(" | " + PrintLanguage["Randbewehrung"].ToString() + ": ");
                paraCell.AddText(PrintLanguage["ohne_Randbewehrung"].ToString());
            }
            else if (ivm.SelectedRandbewehrung.Id == 1)
            {
                paraCell.AddText(" | " + PrintLanguage["Randbewehrung"].ToString() + ": ");
                paraCell.AddText(PrintLanguage["mit_Randbewehrung_12mm"].ToString());
            }
            else
            {
                paraCell.AddLineBreak();
                paraCell.AddText(PrintLanguage["Randbewehrung"].ToString() + ": ");
                paraCell.AddText(PrintLanguage["mit_Rand_und_Rueckhaengebewehrung"].ToString() + " | ");
                paraCell.AddText(PrintLanguage["Betondeckung"].ToString() + ": " + ivm.BetondeckungText.ToString() + " " + PrintLanguage["mm"].ToString());
            }

            // vorsatz is used only by the splitting-reinforcement check below. It comes from the
            // design-method Id, and for Id 2 from the selected anchor's
            // Property_Bemessungsverfahren: 1 gives "B", 2 gives "C", and anything else gives "A".
            // Ids outside 0–2 give an empty string, which also passes the != "B" test.
            string vorsatz;
            switch (ivm.SelectedBemessungsverfahren.Id)
            {
                case 0:
                    {
                        vorsatz = "A";
                        break;
                    }

                case 1:
                    {
                        vorsatz = "Aplus";
                        break;
                    }
                case 2:
                    {
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren == 1)
                        {
                            vorsatz = "B";
                        }
                        else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren == 2)
                        {
                            vorsatz = "C";
                        }
                        else
                        {
                            vorsatz = "A";
                        }
                        break;
                    }
                default:
                    {
                        vorsatz = "";
                        break;
                    }
            }
            // Splitting-reinforcement text appears only when BetonZustand Id is 0 and vorsatz is
            // not "B". Spaltbewehrung Id 0 prints "with", Id 1 prints "without", and any other Id
            // prints nothing. For example, design method Id 2 with anchor property 1 yields "B"
            // and suppresses both lines.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0 && vorsatz != "B")
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 0)
                {
                    paraCell.AddLineBreak();
                    paraCell.AddText(PrintLanguage["Bewehrung_gegen_Spalten"].ToString());
                }
                else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)
                {
                    paraCell.AddLineBreak();
                    paraCell.AddText(PrintLanguage["keine_Bewehrung_gegen_Spalten"].ToString());
                }
            }
            


            // Anchor-plate row. Plate Id 30000 prints the ohne_Ankerplatte text. Id 20000 prints
            // two values labelled d / t, Id 60000 prints three labelled da / di / t, and every
            // other Id prints x / y / t.
            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();
            paraCell.AddText(PrintLanguage["Ankerplatte"].ToString() + ": ");
            paraCell = row.Cells[1].AddParagraph();
            if (ivm.SelectedAnkerPlatte.Id == 30000)
            {
                paraCell.AddText(PrintLanguage["ohne_Ankerplatte"].ToString());
            }
            else if (ivm.SelectedAnkerPlatte.Id == 20000 ) 
            {
                paraCell.AddText("d / t = ");
                // The "0.#" format drops a zero fraction and keeps one decimal, so 150.0 prints as
                // "150" and 12.55 as "12.6". The decimal separator follows the current culture.
                paraCell.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                paraCell.AddText("da / di / t = ");
                paraCell.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else
            {
                paraCell.AddText("x / y / t = ");
                paraCell.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            };
            // Material data is appended only when a plate is printed, that is when the plate Id is
            // not 30000.
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                // TypAnbauteil Id 1 prints only the non-metal note and no steel values. Every
                // other Id prints the steel grade, fyk, E, the partial factor and fyd.
                if (ivm.SelectedTypAnbauteil.Id == 1)
                {
                    paraCell.AddText(" | " + PrintLanguage["Anbauteil_nicht_aus_Metall"].ToString());
                }
                else
                {
                    // Stahlsorte Id 10 is the user-defined case: the name comes from MaterialName
                    // and the values from UserStreckgrenze and UserEModul. Any other grade uses
                    // its own Name, Streckgrenze and EModul.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id == 10)
                    {
                        paraCell.AddText(" | " + sharedMainWindow.mainViewModel.InputViewModel.MaterialName);
                    }
                    else
                    {
                        paraCell.AddText(" | " + sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Name.ToString());
                    }
                    paraCell.AddText(" (f");
                    paraCell.AddFormattedText("yk", "tief");
                    paraCell.AddText(" = ");
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id == 10)
                    {
                        paraCell.AddText(ivm.UserStreckgrenze.ToString("0.#"));
                        paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString() + ", E = ");
                        paraCell.AddText(ivm.UserEModul.ToString("0.#"));
                    }
                    else
                    {
                        paraCell.AddText(ivm.SelectedAPStahlsorte.Streckgrenze.ToString("0.#"));
                        paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString() + ", E = ");
                        paraCell.AddText(ivm.SelectedAPStahlsorte.EModul.ToString("0.#"));

                    }
                    paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString() + " )");
                    paraCell.AddText(" | ");
                    // The factor label is built from "g" in the style named symbol and "M" in the
                    // style named tief. The "0.0#" format shows one or two decimals, so 1 prints
                    // as "1.0" and 1.15 as "1.15".
                    paraCell.AddFormattedText("g", "symbol");
                    paraCell.AddFormattedText("M", "tief");
                    paraCell.AddText(" = ");
                    paraCell.AddText(ivm.GammaMText.ToString("0.0#"));
                    paraCell.AddText(" | f");
                    paraCell.AddFormattedText("yd", "tief");
                    paraCell.AddText(" = f");
                    paraCell.AddFormattedText("yk", "tief");
                    paraCell.AddText(" / ");
                    paraCell.AddFormattedText("g", "symbol");
                    paraCell.AddFormattedText("M", "tief");
                    paraCell.AddText(" = ");
                    // fyd is calculated here rather than read from a field. It uses the same yield
                    // source as the fyk text above, divided by the unrounded GammaMText and
                    // formatted with one decimal. Examples: 355 / 1.0 gives "355.0", and 235 / 1.1
                    // = 213.63… gives "213.6".
                    double streckgrenze = sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id == 10 ? ivm.UserStreckgrenze : ivm.SelectedAPStahlsorte.Streckgrenze;
                    paraCell.AddText((streckgrenze / ivm.GammaMText).ToString("0.0"));
                    paraCell.AddText(" " + PrintLanguage["Nmm2"].ToString());
                }
            };


            // Profile row. The switch turns the profile-series Id into a PrintLanguage key, and
            // several Ids share one key: 2000, 3000, 4000 and 5000 all map to I_Profile, and 6000,
            // 7000 and 8000 map to H_Profile.
            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();
            paraCell.AddText(PrintLanguage["Profil"].ToString() + ": ");
            paraCell = row.Cells[1].AddParagraph();
            switch (ivm.SelectedProfilreihe.Id)
            {
                case 1000:
                    {
                        helpText = "ohneProfil";
                        break;
                    }
                case 2000:
                    {
                        helpText = "I_Profile";
                        break;
                    }
                case 3000:
                    {
                        helpText = "I_Profile";
                        break;
                    }
                case 4000:
                    {
                        helpText = "I_Profile";
                        break;
                    }
                case 5000:
                    {
                        helpText = "I_Profile";
                        break;
                    }
                case 6000:
                    {
                        helpText = "H_Profile";
                        break;
                    }
                case 7000:
                    {
                        helpText = "H_Profile";
                        break;
                    }
                case 8000:
                    {
                        helpText = "H_Profile";
                        break;
                    }
                case 9000:
                    {
                        helpText = "U_Profile";
                        break;
                    }
                case 10000:
                    {
                        helpText = "T_Profile";
                        break;
                    }
                case 11000:
                    {
                        helpText = "Z_Profile";
                        break;
                    }
                case 12000:
                    {
                        helpText = "L_Profile";
                        break;
                    }
                case 12100:
                    {
                        helpText = "Winkelprofil";
                        break;
                    }
                case 13000:
                    {
                        helpText = "X_Profile";
                        break;
                    }
                case 14000:
                    {
                        helpText = "Rundstahl";
                        break;
                    }
                case 15000:
                    {
                        helpText = "Vierkantstahl";
                        break;
                    }
                case 16000:
                    {
                        helpText = "Rechteckstahl";
                        break;
                    }
                case 17000:
                    {
                        helpText = "Doppelflachstahl";
                        break;
                    }
                case 18000:
                    {
                        helpText = "Stahlrohr";
                        break;
                    }
                case 19000:
                    {
                        helpText = "Vierkantrohr";
                        break;
                    }
                case 20000:
                    {
                        helpText = "Rechteckrohr";
                        break;
                    }
                // An unknown series Id gives an empty key, which the next block skips instead of
                // looking it up.
                default:
                    {
                        helpText = "";
                        break;
                    }
            }
            // Series 1000 prints only its name. Every other known series gets a " | " separator so
            // the dimensions can follow.
            if (helpText != "")
            {
                paraCell.AddText(PrintLanguage[helpText].ToString());
                if (ivm.SelectedProfilreihe.Id != 1000)
                {
                    paraCell.AddText(" | ");
                }
            }
            // Dimensions, rotation and stiffness are printed only for series Ids above 1000, so
            // the "ohneProfil" row ends after its name.
            if (ivm.SelectedProfilreihe.Id > 1000)
            {
                // The user-defined dimensions are printed in two passes: first a label for each
                // dimension greater than zero, then the values in the same order. A zero dimension
                // therefore drops both its label and its value. Example: h 200, b 100, web 5.6 and
                // flange 8.5 print as " | h / b / t / tf = 200 / 100 / 5.6 / 8.5" plus the mm
                // text, with the "f" in style tief.
                if (ivm.ProfilUserChecked)
                {
                    paraCell.AddText(PrintLanguage["benutzerdefinierte_Profildimensionen"].ToString());
                    if (ivm.UserProfilhoehe > 0)
                    {
                        paraCell.AddText(" | h ");
                    }
                    if (ivm.UserProfilbreite > 0)
                    {
                        paraCell.AddText(" / b ");
                    }
                    if (ivm.UserProfilStegdicke > 0)
                    {
                        paraCell.AddText(" / t ");
                    }
                    if (ivm.UserProfilFlanschdicke > 0)
                    {
                        paraCell.AddText(" / t ");
                        paraCell.AddFormattedText("f", "tief");
                    }
                    paraCell.AddText(" = ");
                    if (ivm.UserProfilhoehe > 0)
                    {
                        paraCell.AddText(ivm.UserProfilhoehe.ToString("0.#"));
                    }
                    if (ivm.UserProfilbreite > 0)
                    {
                        paraCell.AddText(" / " + ivm.UserProfilbreite.ToString("0.#"));
                    }
                    if (ivm.UserProfilStegdicke > 0)
                    {
                        paraCell.AddText(" / " + ivm.UserProfilStegdicke.ToString("0.#"));
                    }
                    if (ivm.UserProfilFlanschdicke > 0)
                    {
                        paraCell.AddText(" / " + ivm.UserProfilFlanschdicke.ToString("0.#"));
                    }
                    paraCell.AddText(" " + PrintLanguage["mm"].ToString());
                    
                }
                else
                {
                    // A catalogue profile follows the same two-pass label/value pattern. It starts
                    // with the profile's Bezeichnung and takes its values from
                    // SelectedProfildimension.
                    paraCell.AddText(ivm.SelectedProfildimension.Bezeichnung.ToString());
                    if (ivm.SelectedProfildimension.Hoehe > 0)
                    {
                        paraCell.AddText(" | h ");
                    }
                    if (ivm.SelectedProfildimension.Breite > 0)
                    {
                        paraCell.AddText(" / b ");
                    }
                    if (ivm.SelectedProfildimension.Stegdicke > 0)
                    {
                        paraCell.AddText(" / t ");
                    }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0)
                    {
                        paraCell.AddText(" / t ");
                        paraCell.AddFormattedText("f", "tief");
                    }
                    paraCell.AddText(" = ");
                    if (ivm.SelectedProfildimension.Hoehe > 0)
                    {
                        paraCell.AddText(ivm.SelectedProfildimension.Hoehe.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Breite > 0)
                    {
                        paraCell.AddText(" / " + ivm.SelectedProfildimension.Breite.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Stegdicke > 0)
                    {
                        paraCell.AddText(" / " + ivm.SelectedProfildimension.Stegdicke.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0)
                    {
                        paraCell.AddText(" / " + ivm.SelectedProfildimension.Flanschdicke.ToString("0.#"));
                    }
                    paraCell.AddText(" " + PrintLanguage["mm"].ToString());

                };
                // Every profile with Id above 1000 also gets the rotation angle WinkelProfilUser
                // with a degree sign. The stiffness text depends on ProfilConsiderChecked.
                paraCell.AddText(" | ");
                paraCell.AddText(PrintLanguage["Drehwinkel"].ToString());
                paraCell.AddFormattedText(" j", "Symbol");
                paraCell.AddText(" = ");
                paraCell.AddText(ivm.WinkelProfilUser.ToString() + "°");
                paraCell.AddText(" | ");
                paraCell.AddText(PrintLanguage["Profilsteifigkeit"].ToString() + ": ");
                if (sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked)
                {
                    paraCell.AddText(PrintLanguage["beruecksichtigt"].ToString());
                }
                else
                {
                    paraCell.AddText(PrintLanguage["nicht_beruecksichtigt"].ToString());
                }
            }


            // Anchor-bending row. helpText2 holds an optional second key, and an empty value means
            // no qualifying phrase is appended.
            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();
            paraCell.AddText(PrintLanguage["Duebelbiegung"].ToString() + ":");
            paraCell = row.Cells[1].AddParagraph();
            string helpText2 = "";
            // ID 1 selects the compression-resistant intermediate layer, and IDs 2–4 select
            // stand-off mounting, each with its own qualifying phrase. ID 0, like any other
            // unlisted ID, prints the direct-clamping text.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    {
                        helpText = "mit_druckfester_Zwischenschicht";
                        break;
                    }
                case 2:
                    {
                        helpText = "Abstandsmontage";
                        helpText2 = "ohne_Verspannung_gegen_den_Untergrund";
                        break;
                    }
                case 3:
                    {
                        helpText = "Abstandsmontage";
                        helpText2 = "mit_Verspannung_gegen_den_Untergrund";
                        break;
                    }
                case 4:
                    {
                        helpText = "Abstandsmontage";
                        helpText2 = "mit_Huelse_zwischen_Anbauteil_und_Untergrund";
                        break;
                    }
                default:
                    {
                        helpText = "Das_Anbauteil_wird_direkt_gegen_Untergrund_verspannt";
                        break;
                    }
            }
            paraCell.AddText(PrintLanguage[helpText].ToString());
            if (helpText2 != "")
            {
                paraCell.AddText(" " + PrintLanguage[helpText2].ToString());
            };
            // Any ID above 0 adds the distance AbstandEText in mm and the clamping-degree value.
            // That value is formatted with the en-US culture, so it always uses a decimal point
            // whatever the UI culture is: 2 prints as "2.0" and 0.55 as "0.6".
            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                paraCell.AddText(" " + PrintLanguage["Abstand_e"].ToString() + " " + ivm.AbstandEText.ToString() + " " + PrintLanguage["mm"].ToString());
                paraCell.AddText(" | " + PrintLanguage["Grad_der_Einspannung"].ToString());
                paraCell.AddFormattedText(" a", "symbol");
                paraCell.AddFormattedText("M", "tief");
                paraCell.AddText(" = ");
                string text = String.Format(CultureInfo.CreateSpecificCulture("en-US"),"{0:0.0}",ivm.AlphaText);
                paraCell.AddText(text);
                // Only the intermediate-layer case (ID 1) adds a line with MoertelFestigkeit in
                // the Nmm2 unit. That line also says whether Bedingung6223Checked marks the
                // conditions as met.
                if (ivm.AbstandsmontageSelectedItem.ID == 1)
                {
                    paraCell.AddLineBreak();
                    paraCell.AddText(PrintLanguage["Druckfestigkeit"].ToString() + " " + sharedMainWindow.mainViewModel.MoertelFestigkeit.ToString() + " " + PrintLanguage["Nmm2"].ToString());
                    if (ivm.Bedingung6223Checked)
                    {
                        paraCell.AddText(" | " + PrintLanguage["Bedingungen_nach_ENxxx_erfuellt."].ToString());
                    }
                    else
                    {
                        paraCell.AddText(" | " + PrintLanguage["Bedingungen_nach_ENxxx_nicht_erfuellt."].ToString());
                    }
                }
                ;
            }


            // Installation row. The label cell is filled before the switch chooses the value key,
            // and the value cell is created only after it.
            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();
            paraCell.AddText(PrintLanguage["Montagebedingungen"].ToString() + ":");
            // Bohrlochart Id 1 selects the wet-hole key and Id 2 the water-filled key; any other
            // Id selects the dry-hole key.
            switch (ivm.SelectedBohrlochart.Id)
            {
                case 1:
                    {
                        helpText = "feuchtes_Bohrloch";
                        break;
                    }
                case 2:
                    {
                        helpText = "wassergefuelltes_Bohrloch";
                        break;
                    }
                default:
                    {
                        helpText = "trockenes_Bohrloch";
                        break;
                    }
            }
            paraCell = row.Cells[1].AddParagraph();
            paraCell.AddText(PrintLanguage[helpText].ToString());

            paraCell.AddText(" | " + PrintLanguage["Bohrverfahren"].ToString() + ":");
            // This reset is needed because helpText2 may still hold a phrase key from the
            // anchor-bending row. Without it, that phrase would be printed after the drilling
            // method.
            helpText2 = "";
            // Bohrverfahren Ids 1 and 2 print only their method name. Any other Id prints the
            // highest-resistance text plus a page reference to the notes.
            switch (ivm.SelectedBohrverfahren.Id)
            {
                case 1:
                    {
                        helpText = "Saugbohren_ohne_Reinigung";
                        break;
                    }
                case 2:
                    {
                        helpText = "Diamantbohren";
                        break;
                    }
                default:
                    {
                        helpText = "fuer_hoechste_Widerstaende";
                        helpText2 = "siehe_Hinweise";
                        break;
                    }
            }
            paraCell.AddText(" " + PrintLanguage[helpText].ToString());
            if (helpText2 != "")
            {
                paraCell.AddText(" (" + PrintLanguage[helpText2].ToString() + " " + PrintLanguage["Seite"].ToString() + " ");
                // A page-reference field is filled in by MigraDoc with the page number of the
                // bookmark named "Bohrverfahren" when the document is rendered. The reference
                // therefore depends on that bookmark being added to the same document.
                paraCell.AddPageRefField("Bohrverfahren");
                paraCell.AddText(")");
            };


            // The mounting method and the annular gap go on a new line. Montageart Id 0 prints
            // Durchsteckmontage, and any other Id prints Vorsteckmontage.
            paraCell.AddLineBreak();
            if (ivm.SelectedMontageart.Id == 0)
            {
                paraCell.AddText(PrintLanguage["Durchsteckmontage"].ToString());
            }
            else
            {
                paraCell.AddText(PrintLanguage["Vorsteckmontage"].ToString());
            }
            paraCell.AddText(" | " + PrintLanguage["Ringspalt"].ToString() + ": ");
            // A filled gap prints "verfuellt". The extra LL_unverfuellt note is added only when
            // LanglochTbVisible cast to byte is 0 and GapLLfilled is false.
            if (ivm.GapFilled == true)
            {
                paraCell.AddText(PrintLanguage["verfuellt"].ToString());
                if ((byte)sharedMainWindow.mainViewModel.LanglochTbVisible == 0  && ivm.GapLLfilled == false)
                {
                    paraCell.AddText(" (" + PrintLanguage["LL_unverfuellt"].ToString() + ")");
                };
                
            }
            else
            {
                paraCell.AddText(PrintLanguage["nicht_verfuellt"].ToString());
            }

            // Design-method row. Ids 1, 2 and 3 print the EN1992_4_2018 text plus an addition; for
            // Id 3 that addition is the literal "ENCO" rather than a PrintLanguage entry.
            row = t.AddRow();
            paraCell = row.Cells[0].AddParagraph();
            paraCell.AddText(PrintLanguage["Bemessungsverfahren"].ToString() + ":");
            paraCell = row.Cells[1].AddParagraph();



            if (ivm.SelectedBemessungsverfahren.Id == 1)
            {
                paraCell.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + " + PrintLanguage["Fachpublikationen"].ToString());
            }
            else if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                paraCell.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + " + PrintLanguage["CENTR17079"].ToString());
            }
            else if (ivm.SelectedBemessungsverfahren.Id == 3)
            {
                // ENCO
                paraCell.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + ENCO");
            }
            else
            {               
                // For any other Id: when StdAnkergruppe is false, only the "in Anlehnung" wording
                // is printed. When it is true, the plain EN1992_4_2018 text is printed, followed
                // by the EOTA_TR061 text and a literal " 2020" if
                // printingEinwirkung.SelectedEinwirkung.Id is 3.
                if (sharedMainWindow.mainViewModel.StdAnkergruppe == false)
                {
                    paraCell.AddText(PrintLanguage["Bemessung_in_Anlehnung_an_EN1992_4_2018"].ToString());
                }
                else
                {
                    paraCell.AddText(PrintLanguage["EN1992_4_2018"].ToString());
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        paraCell.AddText(" + " + PrintLanguage["EOTA_TR061"].ToString() + " 2020");
                    }
                }
            };

            // The height is measured only after every row is added, so it covers the whole table.
            // The "Eingabe0" tag must match t.Comment. Because the result is subtracted from
            // HoehePrintAusgleich, each call for the same document lowers that value again.
            var height = getDocumentObjectsHeight(document, "Eingabe0");
            sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - height;
            // Print Eingabewerte Ende
        }
    }
}
