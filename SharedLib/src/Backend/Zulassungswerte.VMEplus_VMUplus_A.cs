/*
 * Fills fields of Zulassungswerte for three products, with one private method each: setVMEplus_IG,
 * setVMEplus_Bst and setVMUplus_A. Each method writes an approval number, an EAD string, two
 * document link strings and a set of property flags. It then calls its own getWerte_* method and
 * picks three-entry lists and factors from literal tables. The tables are keyed by av_MGewinde or
 * ankerDimensionId and by selections read from sharedMainWindow.mainViewModel and its
 * InputViewModel. That view model is shared state in both directions: a Bohrverfahren Id of 0
 * resets its Bohrertyp to 0, and setVMUplus_A can set gap flags on it. A case that a switch does
 * not list leaves the field with whatever it held before the call.
 */
using SharedLib.Backend;
using System.Collections.Generic;
using System.Windows.Forms;
using System;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets this instance up from the current input selection in a fixed order: flags first,
        /// then getWerte_IG, then tables chosen by av_MGewinde, Bohrertyp and the input view model.
        /// No switch on av_MGewinde here has a case for values other than 6, 8, 10, 12, 16 and 20.
        /// For any other value, the fields those switches assign keep their earlier contents, so
        /// the result depends on what the instance held before the call.
        /// </summary>
        private void setVMEplus_IG()
        {
            // The approval number, EAD and both link strings are the same four values that
            // setVMEplus_Bst assigns, so both variants report one approval.
            this.av_Nummer = "ETA-19/0483";
            this.av_EAD = "EAD 330499-02-0601-v01";
            this.av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmeplus_de.pdf";
            this.av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmeplus_en.pdf";
            // av_fckMax is 90.0 here and in setVMEplus_Bst; setVMUplus_A does not assign it at
            // all.
            this.av_fckMax = 90.0;
            this.type_ChemicalAnchor = true;
            this.property_crackedConcrete = true;
            this.property_withFibres = true;
            // When the selected Bohrverfahren has Id 0, the shared main view model's Bohrertyp is
            // forced to 0 along with av_Autobohrer. Every later Bohrertyp branch in this method
            // then takes the 0 path. The change also stays on the view model after the method
            // returns.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                this.av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            this.av_ReingungsMethode = 1;
            this.property_tieferSetzen = false;
            this.property_100Jahre = true;
            this.av_Montage = 1;
            // The bounds are strict: ankerDimensionId 10 through 19 sets the flag, while 9 and 20
            // do not. The flag is only ever set to true here, never cleared.
            if (this.ankerDimensionId > 9 && this.ankerDimensionId < 20)
                this.property_variableAnchorageDepth = true;
            this.property_Innengewinde = true;
            // av_MGewinde is read only after this call, so every check on it below must stay after
            // it. Moved above, those checks would see whatever av_MGewinde held before.
            this.getWerte_IG();
            // Gap filling is turned on for every av_MGewinde except 6. For 6 the flag is left as
            // it was rather than set to false.
            if (this.av_MGewinde != 6)
                this.property_gapFilling = true;
            // Either condition alone turns on property_Diamantbohren: concrete state Id 1, or
            // av_MGewinde above 8 (10, 12, 16 or 20). Neither condition clears the flag.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 1)
                this.property_Diamantbohren = true;
            if (this.av_MGewinde > 8)
                this.property_Diamantbohren = true;
            // Both temperature lists hold three entries, as does every non-empty tau and psi0sus
            // list set below.
            this.av_LTemp = new List<double>() { 24.0, 50.0, 60.0 };
            this.av_KTemp = new List<double>() { 40.0, 72.0, 80.0 };
            // Example: Bohrlochart Id 2 with Bohrertyp 1 and av_MGewinde 10 gives 1.4, and the
            // same with av_MGewinde 8 stays at 1.2. Any other Bohrlochart gives 1.0 regardless of
            // Bohrertyp. This must come after the Bohrverfahren reset above, which can change
            // Bohrertyp.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                this.av_gammaInstN = 1.2;
                if (sharedMainWindow.mainViewModel.Bohrertyp == 1 && this.av_MGewinde > 8)
                    this.av_gammaInstN = 1.4;
            }
            else
                this.av_gammaInstN = 1.0;
            // av_tauRkucr is chosen first by Bohrertyp, then by av_MGewinde. None of these three
            // switches has a default, so an av_MGewinde outside 6, 8, 10, 12, 16 and 20 leaves the
            // previous list in place.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 0)
            {
                switch (this.av_MGewinde)
                {
                    case 6:
                        this.av_tauRkucr = new List<double>() { 20.0, 15.0, 6.5 };
                        break;
                    case 8:
                        this.av_tauRkucr = new List<double>() { 19.0, 15.0, 6.5 };
                        break;
                    case 10:
                        this.av_tauRkucr = new List<double>() { 19.0, 14.0, 6.0 };
                        break;
                    case 12:
                        this.av_tauRkucr = new List<double>() { 18.0, 13.0, 6.0 };
                        break;
                    case 16:
                        this.av_tauRkucr = new List<double>() { 17.0, 13.0, 5.5 };
                        break;
                    case 20:
                        this.av_tauRkucr = new List<double>() { 16.0, 12.0, 5.5 };
                        break;
                }
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                // Under Bohrertyp 1 the table also depends on Jahre100ButtonChecked. For 10 and 12
                // both branches hold identical values. For 6, 8, 16 and 20 the checked branch has
                // a lower middle entry; for example, 8 gives 10.0 instead of 11.0.
                switch (this.av_MGewinde)
                {
                    case 6:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            this.av_tauRkucr = new List<double>() { 14.0, 11.0, 5.5 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 14.0, 12.0, 5.5 };
                            break;
                        }
                    case 8:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            this.av_tauRkucr = new List<double>() { 14.0, 10.0, 5.0 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 14.0, 11.0, 5.0 };
                            break;
                        }
                    case 10:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 4.5 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 4.5 };
                            break;
                        }
                    case 12:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            this.av_tauRkucr = new List<double>() { 12.0, 9.5, 4.5 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 12.0, 9.5, 4.5 };
                            break;
                        }
                    case 16:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            this.av_tauRkucr = new List<double>() { 12.0, 9.0, 4.5 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 12.0, 9.5, 4.5 };
                            break;
                        }
                    case 20:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            this.av_tauRkucr = new List<double>() { 11.0, 8.5, 4.0 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 11.0, 9.0, 4.0 };
                            break;
                        }
                }
            }
            else
            {
                // Any Bohrertyp other than 0 or 1 lands here. Only case 10 also looks at
                // Bohrlochart, giving a first entry of 15.0 for Id 2 and 16.0 for anything else.
                switch (this.av_MGewinde)
                {
                    case 6:
                        this.av_tauRkucr = new List<double>() { 16.0, 14.0, 6.5 };
                        break;
                    case 8:
                        this.av_tauRkucr = new List<double>() { 16.0, 14.0, 6.5 };
                        break;
                    case 10:
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                        {
                            this.av_tauRkucr = new List<double>() { 15.0, 13.0, 6.0 };
                            break;
                        }
                        else
                        {
                            this.av_tauRkucr = new List<double>() { 16.0, 13.0, 6.0 };
                            break;
                        }
                    case 12:
                        this.av_tauRkucr = new List<double>() { 15.0, 13.0, 6.0 };
                        break;
                    case 16:
                        this.av_tauRkucr = new List<double>() { 14.0, 12.0, 5.5 };
                        break;
                    case 20:
                        this.av_tauRkucr = new List<double>() { 13.0, 11.0, 5.5 };
                        break;
                }
            }
            // av_tauRkcr and av_psi0sus are chosen together, and Jahre100ButtonChecked takes
            // priority over Bohrertyp. When it is checked, Bohrertyp only picks av_psi0sus, and
            // av_tauRkcr depends on av_MGewinde alone, with 6 and 8 as the only special cases.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (this.av_MGewinde)
                {
                    case 6:
                        this.av_tauRkcr = new List<double>() { 6.5, 5.5, 5.0 };
                        break;
                    case 8:
                        this.av_tauRkcr = new List<double>() { 7.5, 6.5, 5.0 };
                        break;
                    default:
                        this.av_tauRkcr = new List<double>() { 7.5, 6.5, 4.5 };
                        break;
                }
                // Example: checked with Bohrertyp 1 gives {0.73, 0.7, 0.72}. Checked with
                // Bohrertyp 0 or any other value gives {0.97, 0.68, 0.7}.
                if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
                    this.av_psi0sus = new List<double>() { 0.73, 0.7, 0.72 };
                else
                    this.av_psi0sus = new List<double>() { 0.97, 0.68, 0.7 };
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                // Unchecked with Bohrertyp 1, only 10, 12, 16 and 20 have values. The default,
                // which is reached for 6 and 8, assigns an empty list rather than keeping the
                // previous one.
                switch (this.av_MGewinde)
                {
                    case 10:
                        this.av_tauRkcr = new List<double>() { 5.5, 4.6, 2.4 };
                        break;
                    case 12:
                        this.av_tauRkcr = new List<double>() { 5.5, 4.6, 2.3 };
                        break;
                    case 16:
                        this.av_tauRkcr = new List<double>() { 5.5, 4.6, 2.4 };
                        break;
                    case 20:
                        this.av_tauRkcr = new List<double>() { 5.4, 4.5, 2.3 };
                        break;
                    default:
                        this.av_tauRkcr = new List<double>();
                        break;
                }
                this.av_psi0sus = new List<double>() { 0.77, 0.72, 0.72 };
            }
            else
            {
                // Unchecked with any Bohrertyp other than 1, every av_MGewinde except 6 and 8 uses
                // the default {8.5, 7.0, 4.5}, so this switch always assigns.
                switch (this.av_MGewinde)
                {
                    case 6:
                        this.av_tauRkcr = new List<double>() { 7.0, 6.0, 5.0 };
                        break;
                    case 8:
                        this.av_tauRkcr = new List<double>() { 8.5, 7.0, 5.0 };
                        break;
                    default:
                        this.av_tauRkcr = new List<double>() { 8.5, 7.0, 4.5 };
                        break;
                }
                this.av_psi0sus = new List<double>() { 0.99, 0.68, 0.7 };
            }
            // Bohrertyp 1 gives 0.4 and 0.2; every other Bohrertyp gives 0.1 for both fields.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                this.av_powPsiC_cr = 0.4;
                this.av_powPsiC_ucr = 0.2;
            }
            else
            {
                this.av_powPsiC_cr = 0.1;
                this.av_powPsiC_ucr = 0.1;
            }
        }

        /// <summary>
        /// Sets the instance up for the Bst variant, keyed on ankerDimensionId instead of
        /// av_MGewinde. Beyond the values that setVMEplus_IG also fills, it assigns the fields with
        /// _eq1 and C1 in their names. Several of those are copied from values computed earlier in
        /// the method, so the order of its steps matters.
        /// </summary>
        private void setVMEplus_Bst()
        {
            this.av_Nummer = "ETA-19/0483";
            this.av_EAD = "EAD 330499-02-0601-v01";
            this.av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmeplus_de.pdf";
            this.av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmeplus_en.pdf";
            this.type_ChemicalAnchor = true;
            this.type_Rebar = true;
            this.property_crackedConcrete = true;
            this.property_withFibres = true;
            this.property_variableAnchorageDepth = true;
            this.property_gapFilling = true;
            this.property_seismic = true;
            this.property_AMKonterungAmBetonMoeglich = true;
            // As in setVMEplus_IG, a Bohrverfahren Id of 0 rewrites the shared Bohrertyp to 0
            // before any branch below reads it.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                this.av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            this.av_fckMax = 90.0;
            this.av_ReingungsMethode = 1;
            this.av_Montage = 1;
            this.property_100Jahre = true;
            // This assigns through Property_tieferSetzen, while setVMEplus_IG writes
            // property_tieferSetzen directly.
            this.Property_tieferSetzen = false;
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 1)
                this.property_Diamantbohren = true;
            // For ankerDimensionId above 10, this forces three flags to false, including
            // property_crackedConcrete, which was set to true a few lines up. The block must stay
            // after that assignment, or the later true would win.
            if (this.ankerDimensionId > 10)
            {
                this.property_wassergefuellteBohrloecher = false;
                this.property_OhneReinigung = false;
                this.property_crackedConcrete = false;
            }
            // av_NRks, av_gammaMsN and av_gammaMsV, used near the end of this method, are read
            // only after this call.
            this.getWerte_Bst();
            // Example: Bohrlochart Id 2 with Bohrertyp 1 gives 1.4 for ankerDimensionId 5 and 1.2
            // for ankerDimensionId 4. Any other Bohrlochart gives 1.2 for ankerDimensionId 11 and
            // 1.0 for 10.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                this.av_gammaInstN = 1.2;
                if (sharedMainWindow.mainViewModel.Bohrertyp == 1 && this.ankerDimensionId > 4)
                    this.av_gammaInstN = 1.4;
            }
            else
            {
                this.av_gammaInstN = 1.0;
                if (this.ankerDimensionId > 10)
                    this.av_gammaInstN = 1.2;
            }
            this.av_LTemp = new List<double>() { 24.0, 50.0, 60.0 };
            this.av_KTemp = new List<double>() { 40.0, 72.0, 80.0 };
            // Each branch has two rows for av_tauRkcr: ankerDimensionId 1 and 2 get the first, and
            // every other id gets the default, so no id leaves it unset. The av_psi0sus set here
            // is replaced further down whenever Bohrertyp is 1.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (this.ankerDimensionId)
                {
                    case 1:
                    case 2:
                        this.av_tauRkcr = new List<double>() { 6.5, 5.5, 4.5 };
                        break;
                    default:
                        this.av_tauRkcr = new List<double>() { 7.5, 6.5, 4.5 };
                        break;
                }
                this.av_psi0sus = new List<double>() { 0.97, 0.68, 0.7 };
            }
            else
            {
                switch (this.ankerDimensionId)
                {
                    case 1:
                    case 2:
                        this.av_tauRkcr = new List<double>() { 7.0, 6.0, 4.5 };
                        break;
                    default:
                        this.av_tauRkcr = new List<double>() { 8.5, 7.0, 4.5 };
                        break;
                }
                this.av_psi0sus = new List<double>() { 0.99, 0.68, 0.7 };
            }
            // Bohrertyp 0 pairs ids 7/8, 9/10 and 11/12. Every other id, including 1 to 6, gets
            // the default {16.0, 12.0, 5.5}.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 0)
            {
                switch (this.ankerDimensionId)
                {
                    case 7:
                    case 8:
                        this.av_tauRkucr = new List<double>() { 15.0, 12.0, 5.0 };
                        break;
                    case 9:
                    case 10:
                        this.av_tauRkucr = new List<double>() { 15.0, 11.0, 5.0 };
                        break;
                    case 11:
                    case 12:
                        this.av_tauRkucr = new List<double>() { 15.0, 11.0, 4.5 };
                        break;
                    default:
                        this.av_tauRkucr = new List<double>() { 16.0, 12.0, 5.5 };
                        break;
                }
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                // Bohrertyp 1 lists ids 1 to 12 without a default, so larger ids keep the previous
                // av_tauRkucr. Both branches also overwrite av_psi0sus, so for Bohrertyp 1 the
                // psi0sus values chosen above never survive the method.
                if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                {
                    switch (this.ankerDimensionId)
                    {
                        case 1:
                            this.av_tauRkucr = new List<double>() { 14.0, 11.0, 5.0 };
                            break;
                        case 2:
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 5.0 };
                            break;
                        case 3:
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 5.0 };
                            break;
                        case 4:
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 4.5 };
                            break;
                        case 5:
                            this.av_tauRkucr = new List<double>() { 12.0, 9.5, 4.5 };
                            break;
                        case 6:
                            this.av_tauRkucr = new List<double>() { 12.0, 9.0, 4.5 };
                            break;
                        case 7:
                            this.av_tauRkucr = new List<double>() { 11.0, 9.0, 4.0 };
                            break;
                        case 8:
                            this.av_tauRkucr = new List<double>() { 11.0, 9.0, 4.0 };
                            break;
                        case 9:
                            this.av_tauRkucr = new List<double>() { 11.0, 8.5, 4.0 };
                            break;
                        case 10:
                            this.av_tauRkucr = new List<double>() { 11.0, 8.5, 4.0 };
                            break;
                        case 11:
                            this.av_tauRkucr = new List<double>() { 11.0, 8.0, 4.0 };
                            break;
                        case 12:
                            this.av_tauRkucr = new List<double>() { 10.0, 8.0, 4.0 };
                            break;
                    }
                    this.av_psi0sus = new List<double>() { 0.73, 0.7, 0.72 };
                }
                else
                {
                    // In the unchecked branch, several ids have a higher middle entry than in the
                    // checked branch: id 2 has 11.0 against 10.0, and id 12 has 8.5 against 8.0.
                    switch (this.ankerDimensionId)
                    {
                        case 1:
                            this.av_tauRkucr = new List<double>() { 14.0, 11.0, 5.0 };
                            break;
                        case 2:
                            this.av_tauRkucr = new List<double>() { 13.0, 11.0, 5.0 };
                            break;
                        case 3:
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 5.0 };
                            break;
                        case 4:
                            this.av_tauRkucr = new List<double>() { 13.0, 10.0, 4.5 };
                            break;
                        case 5:
                            this.av_tauRkucr = new List<double>() { 12.0, 10.0, 4.5 };
                            break;
                        case 6:
                            this.av_tauRkucr = new List<double>() { 12.0, 9.5, 4.5 };
                            break;
                        case 7:
                            this.av_tauRkucr = new List<double>() { 11.0, 9.5, 4.0 };
                            break;
                        case 8:
                            this.av_tauRkucr = new List<double>() { 11.0, 9.5, 4.0 };
                            break;
                        case 9:
                            this.av_tauRkucr = new List<double>() { 11.0, 9.0, 4.0 };
                            break;
                        case 10:
                            this.av_tauRkucr = new List<double>() { 11.0, 9.0, 4.0 };
                            break;
                        case 11:
                            this.av_tauRkucr = new List<double>() { 11.0, 8.5, 4.0 };
                            break;
                        case 12:
                            this.av_tauRkucr = new List<double>() { 10.0, 8.5, 4.0 };
                            break;
                    }
                    this.av_psi0sus = new List<double>() { 0.77, 0.72, 0.72 };
                }
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                if (this.ankerDimensionId < 7)
                    this.av_tauRkucr = new List<double>() { 13.0, 11.0, 5.5 };
                else
                    this.av_tauRkucr = new List<double>() { 13.0, 11.0, 5.0 };
            }
            else
            {
                // Example: ankerDimensionId 3 gets {13.0, 12.0, 5.5}, 5 gets {13.0, 11.0, 5.5},
                // and 9 falls to the default {13.0, 11.0, 5.0}.
                switch (this.ankerDimensionId)
                {
                    case 1:
                    case 2:
                        this.av_tauRkucr = new List<double>() { 14.0, 12.0, 5.5 };
                        break;
                    case 3:
                        this.av_tauRkucr = new List<double>() { 13.0, 12.0, 5.5 };
                        break;
                    case 4:
                    case 5:
                    case 6:
                        this.av_tauRkucr = new List<double>() { 13.0, 11.0, 5.5 };
                        break;
                    default:
                        this.av_tauRkucr = new List<double>() { 13.0, 11.0, 5.0 };
                        break;
                }
            }
            // With Bohrertyp 1, only av_powPsiC_ucr is assigned, and av_powPsiC_cr keeps whatever
            // value it held before this point. setVMEplus_IG assigns both fields in that case.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
                this.av_powPsiC_ucr = 0.2;
            else
            {
                this.av_powPsiC_cr = 0.1;
                this.av_powPsiC_ucr = 0.1;
            }
            // Only ids below 11 get property_diameterC1, while property_steelC1 is set for every
            // id.
            if (this.ankerDimensionId < 11)
                this.property_diameterC1 = true;
            this.property_steelC1 = true;
            // These _eq1 copies take the values current at this point. They must stay after
            // getWerte_Bst and after av_gammaInstN is decided above, or they would copy earlier
            // values.
            this.av_NRks_eq1 = this.av_NRks;
            this.av_gammaMsN_eq1 = this.av_gammaMsN;
            this.av_gammaInst_eq1 = this.av_gammaInstN;
            // av_tauRkC1 uses the same rows as av_tauRkcr above for the same Jahre100ButtonChecked
            // state and ankerDimensionId.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (this.ankerDimensionId)
                {
                    case 1:
                    case 2:
                        this.av_tauRkC1 = new List<double>() { 6.5, 5.5, 4.5 };
                        break;
                    default:
                        this.av_tauRkC1 = new List<double>() { 7.5, 6.5, 4.5 };
                        break;
                }
            }
            else
            {
                switch (this.ankerDimensionId)
                {
                    case 1:
                    case 2:
                        this.av_tauRkC1 = new List<double>() { 7.0, 6.0, 4.5 };
                        break;
                    default:
                        this.av_tauRkC1 = new List<double>() { 8.5, 7.0, 4.5 };
                        break;
                }
            }
            // Derived from av_NRks; for example, av_NRks 100.0 gives av_VRks_eq1 35.0.
            // setVMUplus_A uses 0.7 times av_V0Rks instead.
            this.av_VRks_eq1 = 0.35 * this.av_NRks;
            this.av_gammaMsV_eq1 = this.av_gammaMsV;
        }

        /// <summary>
        /// Sets the instance up for VMUplus_A, with tables keyed on ankerDimensionId 1 to 8. Unlike
        /// the VMEplus setters, it picks the approval strings by AppStatics.firma and writes gap
        /// settings back into the input view model. It also derives av_hmin from hef and d0 and
        /// selects av_powPsiC_cr by the exact Fck value.
        /// </summary>
        private void setVMUplus_A()
        {
            // firma values 1, 2 and 4 each select their own approval number and document links,
            // and any other value takes the default branch. The EAD string is the same in all four
            // branches.
            switch (SharedLib.Statics.AppStatics.firma)
            {
                case 1:
                    this.av_Nummer = "ETA-15/0270";
                    this.av_EAD = "EAD 330499-01-0601 (04/2020)";
                    this.av_NummerUriMKTde = "https://www.partner-one.example/fast/600/ZUL_DIBt_ETA_DE_VMU_PLUS_BETON_10011_15_0270_211217.pdf";
                    this.av_NummerUriMKTen = "https://www.partner-one.example/fast/600/ZUL_DIBt_ETA_EN_VMU_PLUS_BETON_10011_15_0270_211217.pdf";
                    break;
                case 2:
                    this.av_Nummer = "ETA-17/1058";
                    this.av_EAD = "EAD 330499-01-0601 (04/2020)";
                    this.av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-17!1058(8.06.01-285!22).pdf";
                    this.av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-17!1058(8.06.01-285!22)e.pdf";
                    break;
                case 4:
                    this.av_Nummer = "ETA-16/0691";
                    this.av_EAD = "EAD 330499-01-0601 (04/2020)";
                    this.av_NummerUriMKTde = "https://www.partner-two.example/PDF-Dateien/Druckschriften/Zulassung/ETA_DALNONO_HB-VMU_plus-B_12-21-DE.pdf";
                    this.av_NummerUriMKTen = "https://www.partner-two.example/PDF-Dateien/Druckschriften/Zulassung/ETA_DALNONO_HB-VMU_plus-B_12-21-EN.pdf";
                    break;
                default:
                    this.av_Nummer = "ETA-11/0415";
                    this.av_EAD = "EAD 330499-01-0601 (04/2020)";
                    this.av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmuplus_de.pdf";
                    this.av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmuplus_eng.pdf";
                    break;
            }
            this.type_ChemicalAnchor = true;
            this.property_crackedConcrete = true;
            this.property_variableAnchorageDepth = true;
            this.property_gapFilling = true;
            this.property_seismic = true;
            this.property_C2 = false;
            this.property_OhneReinigung = false;
            // The same Bohrverfahren Id 0 reset as in the other setters, forcing the shared
            // Bohrertyp to 0.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                this.av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            this.av_ReingungsMethode = 1;
            // av_Montage is 0 here, while both VMEplus setters use 1.
            this.av_Montage = 0;
            // Only ids above 4 clear property_wassergefuellteBohrloecher; smaller ids leave it as
            // it was.
            if (this.ankerDimensionId > 4)
                this.property_wassergefuellteBohrloecher = false;
            // Applies only for Montageart Id 0 with GapRecChecked. Besides gapDefault, it writes
            // GapFilled and GapLLfilled on the shared input view model, so the user's input state
            // changes as a side effect. Nothing in this method sets them back to false.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                this.gapDefault = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // The av_Tinst and av_d0 assignments below follow this call, so they are the values
            // left in those fields for ids 4 to 8. Ids 1 to 3 keep what was there.
            this.getWerte_A();
            // Only ids 5 and 7 also change av_d0, to 24 and 32. av_hmin_std below reads av_d0, so
            // this switch must stay before it.
            switch (this.ankerDimensionId)
            {
                case 4:
                    this.av_Tinst = 80.0;
                    break;
                case 5:
                    this.av_Tinst = 120.0;
                    this.av_d0 = 24;
                    break;
                case 6:
                    this.av_Tinst = 160.0;
                    break;
                case 7:
                    this.av_Tinst = 180.0;
                    this.av_d0 = 32;
                    break;
                case 8:
                    this.av_Tinst = 200.0;
                    break;
            }
            // For ids 1 to 3, the result is the larger of 100 and hef + 30: hef 80 gives 110, and
            // hef 60 gives 100. For other ids, twice av_d0 is added to the larger of Av_hef and
            // av_hefMin. For example, id 5 with d0 24, hef 120 and hefMin 96 gives 168.
            if (this.ankerDimensionId <= 3)
                this.av_hmin_std = Math.Max(100.0, this.Av_hef + 30.0);
            else
                this.av_hmin_std = Math.Max(this.Av_hef + 2 * this.av_d0, this.av_hefMin + 2 * this.av_d0);
            // av_hmin starts equal to av_hmin_std.
            this.av_hmin = this.av_hmin_std;
            // Montageart Id 0 overrides av_df for ids 5 and 8 only.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
            {
                switch (this.ankerDimensionId)
                {
                    case 5:
                        this.av_df = 25.0;
                        break;
                    case 8:
                        this.av_df = 38.0;
                        break;
                }
            }
            // av_smin and av_cmin are always equal here, rising from 40.0 at id 1 to 150.0 at id
            // 8. Ids outside 1 to 8 leave both unchanged.
            switch (this.ankerDimensionId)
            {
                case 1:
                    this.av_smin = 40.0;
                    this.av_cmin = 40.0;
                    break;
                case 2:
                    this.av_smin = 50.0;
                    this.av_cmin = 50.0;
                    break;
                case 3:
                    this.av_smin = 60.0;
                    this.av_cmin = 60.0;
                    break;
                case 4:
                    this.av_smin = 80.0;
                    this.av_cmin = 80.0;
                    break;
                case 5:
                    this.av_smin = 100.0;
                    this.av_cmin = 100.0;
                    break;
                case 6:
                    this.av_smin = 120.0;
                    this.av_cmin = 120.0;
                    break;
                case 7:
                    this.av_smin = 135.0;
                    this.av_cmin = 135.0;
                    break;
                case 8:
                    this.av_smin = 150.0;
                    this.av_cmin = 150.0;
                    break;
            }
            // These lists differ from the VMEplus ones: their last entries are 72.0 and 120.0.
            this.av_LTemp = new List<double>() { 24.0, 50.0, 72.0 };
            this.av_KTemp = new List<double>() { 40.0, 80.0, 120.0 };
            // Bohrlochart Id 2 fixes av_gammaInstN at 1.4 for every id but has tau values only for
            // ids 1 to 4. Ids 5 to 8 keep their earlier tau lists.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                this.av_gammaInstN = 1.4;
                switch (this.ankerDimensionId)
                {
                    case 1:
                        this.av_tauRkucr = new List<double>() { 7.5, 5.5, 4.0 };
                        this.av_tauRkcr = new List<double>() { 4.0, 2.5, 2.0 };
                        break;
                    case 2:
                        this.av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        this.av_tauRkcr = new List<double>() { 4.0, 3.0, 2.5 };
                        break;
                    case 3:
                        this.av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        this.av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 4:
                        this.av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        this.av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                }
            }
            else
            {
                // Otherwise id 1 gets 1.0 and every other id gets 1.2. Ids 1 to 8 each get both
                // tau lists.
                if (this.ankerDimensionId == 1)
                    this.av_gammaInstN = 1.0;
                else
                    this.av_gammaInstN = 1.2;
                switch (this.ankerDimensionId)
                {
                    case 1:
                        this.av_tauRkucr = new List<double>() { 10.0, 7.5, 5.5 };
                        this.av_tauRkcr = new List<double>() { 4.0, 2.5, 2.0 };
                        break;
                    case 2:
                        this.av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        this.av_tauRkcr = new List<double>() { 5.0, 3.5, 2.5 };
                        break;
                    case 3:
                        this.av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        this.av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 4:
                        this.av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        this.av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 5:
                        this.av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        this.av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 6:
                        this.av_tauRkucr = new List<double>() { 11.0, 8.5, 6.5 };
                        this.av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 7:
                        this.av_tauRkucr = new List<double>() { 10.0, 7.5, 5.5 };
                        this.av_tauRkcr = new List<double>() { 6.5, 4.5, 3.5 };
                        break;
                    case 8:
                        this.av_tauRkucr = new List<double>() { 9.0, 6.5, 5.0 };
                        this.av_tauRkcr = new List<double>() { 6.5, 4.5, 3.5 };
                        break;
                }
            }
            // The same three values apply regardless of Bohrertyp or Jahre100ButtonChecked, unlike
            // in both VMEplus setters.
            this.av_psi0sus = new List<double>() { 0.73, 0.65, 0.57 };
            // This is an exact double comparison, so only Fck of exactly 25, 30, 35, 40, 45 or 50
            // hits a listed value. For example, 37.0 or 30.0000001 falls through to 0.1.
            double fck = sharedMainWindow.mainViewModel.InputViewModel.Fck;
            if (fck == 25.0)
                this.av_powPsiC_cr = 0.0887;
            else if (fck == 30.0)
                this.av_powPsiC_cr = 0.0967;
            else if (fck == 35.0)
                this.av_powPsiC_cr = 0.1209;
            else if (fck == 40.0)
                this.av_powPsiC_cr = 0.111;
            else if (fck == 45.0)
                this.av_powPsiC_cr = 0.1063;
            else if (fck == 50.0)
                this.av_powPsiC_cr = 0.104;
            else
                this.av_powPsiC_cr = 0.1;
            // av_powPsiC_ucr mirrors av_powPsiC_cr, so both follow the Fck table above.
            this.av_powPsiC_ucr = this.av_powPsiC_cr;
            // Both C1 flags are set for every id, unlike setVMEplus_Bst, which limits
            // property_diameterC1 to ids below 11.
            this.property_diameterC1 = true;
            this.property_steelC1 = true;
            // These copies come after getWerte_A and after av_gammaInstN is decided, so they match
            // the values chosen for the current input.
            this.av_NRks_eq1 = this.av_NRks;
            this.av_gammaMsN_eq1 = this.av_gammaMsN;
            this.av_gammaInst_eq1 = this.av_gammaInstN;
            // As with the tau lists above, Bohrlochart Id 2 covers ids 1 to 4 only. There, id 2
            // gets {2.5, 1.9, 1.6} instead of {3.1, 2.2, 1.6}, and ids 5 to 8 keep their earlier
            // av_tauRkC1.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                switch (this.ankerDimensionId)
                {
                    case 1:
                        this.av_tauRkC1 = new List<double>() { 2.5, 1.6, 1.3 };
                        break;
                    case 2:
                        this.av_tauRkC1 = new List<double>() { 2.5, 1.9, 1.6 };
                        break;
                    case 3:
                        this.av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 4:
                        this.av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                }
            }
            else
            {
                switch (this.ankerDimensionId)
                {
                    case 1:
                        this.av_tauRkC1 = new List<double>() { 2.5, 1.6, 1.3 };
                        break;
                    case 2:
                        this.av_tauRkC1 = new List<double>() { 3.1, 2.2, 1.6 };
                        break;
                    case 3:
                        this.av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 4:
                        this.av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 5:
                        this.av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 6:
                        this.av_tauRkC1 = new List<double>() { 3.8, 2.8, 2.1 };
                        break;
                    case 7:
                        this.av_tauRkC1 = new List<double>() { 4.5, 3.1, 2.4 };
                        break;
                    case 8:
                        this.av_tauRkC1 = new List<double>() { 4.5, 3.1, 2.4 };
                        break;
                }
            }
            // Derived from av_V0Rks rather than from av_NRks as in setVMEplus_Bst; for example,
            // av_V0Rks 50.0 gives 35.0.
            this.av_VRks_eq1 = 0.7 * this.av_V0Rks;
            this.av_gammaMsV_eq1 = this.av_gammaMsV;
        }
    }
}
