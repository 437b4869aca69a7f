/*
 * Applies one of six prepared anchor-layout variants to the shared main view model. The variant is
 * chosen by a string parameter from "1" to "6". The chosen variant sets the active anchor list,
 * copies its four required edge distances into the input view model's edge fields, and copies its
 * two required axis spacings into the spacing fields. A null parameter returns before anything
 * changes. Any other non-null parameter skips the switch but still ends with the
 * VerankerungstiefeAction depth check, which therefore sees the values just written.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Windows.Input;
using static SharedLib.sharedMainWindow;

namespace SharedLib.Actions
{
    /// <summary>
    /// CanExecute is always true and the CanExecuteChanged accessors discard every handler, so
    /// bound controls stay enabled and are never asked to re-query.
    /// </summary>
    public class FlaecheAction : ICommand
    {
        /// <summary>
        /// The static field is shared by all instances: type load sets it and each constructor call
        /// overwrites it. Execute does not use it; it reads mainViewModel through the static using
        /// import.
        /// </summary>
        private static SharedLib.ViewModels.MainViewModel mvm = sharedMainWindow.mainViewModel;

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }


        public FlaecheAction()
        {
            mvm = SharedLib.sharedMainWindow.mainViewModel;
        }

        /// <summary>
        /// Every case writes the same seven properties, so switching between variants leaves no
        /// values from an earlier variant behind in these fields.
        /// </summary>
        public void Execute(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            if (parameter is string)
            {
                // The switch compares the exact text, so "01" or " 1" matches no case and leaves
                // the view model as it was.
                switch (parameter as string)
                {
                    // Variant "1" writes C1req to the cx+ edge, C21req to cy+, C22req to cy- and
                    // C3req to cx-, with spacings taken from Req_achs_sx_cxPlus and
                    // Req_achs_sy_cxPlus.
                    case "1":
                        mainViewModel.DuebelListe = mainViewModel.DuebelListeKombi_RcxPlus;
                        mainViewModel.InputViewModel.RandCxPlusText = mainViewModel.ReqRandKombi_cxPlus.C1req;
                        mainViewModel.InputViewModel.RandCyPlusText = mainViewModel.ReqRandKombi_cxPlus.C21req;
                        mainViewModel.InputViewModel.RandCyMinusText = mainViewModel.ReqRandKombi_cxPlus.C22req;
                        mainViewModel.InputViewModel.RandCxMinusText = mainViewModel.ReqRandKombi_cxPlus.C3req;
                        mainViewModel.InputViewModel.Achsabstaende_sx = mainViewModel.Req_achs_sx_cxPlus;
                        mainViewModel.InputViewModel.Achsabstaende_sy = mainViewModel.Req_achs_sy_cxPlus;
                        break;
                    // Variant "2" rotates the mapping: C1req goes to cy+, C21req to cx-, C22req to
                    // cx+ and C3req to cy-.
                    case "2":
                        mainViewModel.DuebelListe = mainViewModel.DuebelListeKombi_RcyPlus;
                        mainViewModel.InputViewModel.RandCyPlusText = mainViewModel.ReqRandKombi_cyPlus.C1req;
                        mainViewModel.InputViewModel.RandCxMinusText = mainViewModel.ReqRandKombi_cyPlus.C21req;
                        mainViewModel.InputViewModel.RandCxPlusText = mainViewModel.ReqRandKombi_cyPlus.C22req;
                        mainViewModel.InputViewModel.RandCyMinusText = mainViewModel.ReqRandKombi_cyPlus.C3req;
                        mainViewModel.InputViewModel.Achsabstaende_sx = mainViewModel.Req_achs_sx_cyPlus;
                        mainViewModel.InputViewModel.Achsabstaende_sy = mainViewModel.Req_achs_sy_cyPlus;
                        break;
                    // Variant "3" mirrors "1": C1req goes to cx- and C3req to cx+, while C21req
                    // and C22req still fill cy+ and cy-.
                    case "3":
                        mainViewModel.DuebelListe = mainViewModel.DuebelListeKombi_RcxMinus;
                        mainViewModel.InputViewModel.RandCxMinusText = mainViewModel.ReqRandKombi_cxMinus.C1req;
                        mainViewModel.InputViewModel.RandCyPlusText = mainViewModel.ReqRandKombi_cxMinus.C21req;
                        mainViewModel.InputViewModel.RandCyMinusText = mainViewModel.ReqRandKombi_cxMinus.C22req;
                        mainViewModel.InputViewModel.RandCxPlusText = mainViewModel.ReqRandKombi_cxMinus.C3req;
                        mainViewModel.InputViewModel.Achsabstaende_sx = mainViewModel.Req_achs_sx_cxMinus;
                        mainViewModel.InputViewModel.Achsabstaende_sy = mainViewModel.Req_achs_sy_cxMinus;
                        break;
                    // Variant "4" mirrors "2": C1req goes to cy- and C3req to cy+, while C21req
                    // and C22req still fill cx- and cx+.
                    case "4":
                        mainViewModel.DuebelListe = mainViewModel.DuebelListeKombi_RcyMinus;
                        mainViewModel.InputViewModel.RandCyMinusText = mainViewModel.ReqRandKombi_cyMinus.C1req;
                        mainViewModel.InputViewModel.RandCxMinusText = mainViewModel.ReqRandKombi_cyMinus.C21req;
                        mainViewModel.InputViewModel.RandCxPlusText = mainViewModel.ReqRandKombi_cyMinus.C22req;
                        mainViewModel.InputViewModel.RandCyPlusText = mainViewModel.ReqRandKombi_cyMinus.C3req;
                        mainViewModel.InputViewModel.Achsabstaende_sx = mainViewModel.Req_achs_sx_cyMinus;
                        mainViewModel.InputViewModel.Achsabstaende_sy = mainViewModel.Req_achs_sy_cyMinus;
                        break;
                    // For variants "5" and "6" the requirement is not named after an edge. Variant
                    // "5" puts C1req on cy+, C3req on cy-, C21req on cx- and C22req on cx+.
                    case "5":
                        mainViewModel.DuebelListe = mainViewModel.DuebelListeKombi_Asx;
                        mainViewModel.InputViewModel.RandCyMinusText = mainViewModel.ReqRandKombi_sx.C3req;
                        mainViewModel.InputViewModel.RandCxMinusText = mainViewModel.ReqRandKombi_sx.C21req;
                        mainViewModel.InputViewModel.RandCxPlusText = mainViewModel.ReqRandKombi_sx.C22req;
                        mainViewModel.InputViewModel.RandCyPlusText = mainViewModel.ReqRandKombi_sx.C1req;
                        mainViewModel.InputViewModel.Achsabstaende_sx = mainViewModel.Req_achs_sx_sx;
                        mainViewModel.InputViewModel.Achsabstaende_sy = mainViewModel.Req_achs_sy_sx;
                        break;
                    // Variant "6" puts C1req on cx-, C3req on cx+, C21req on cy+ and C22req on
                    // cy-. Its spacings come from the _sy pair of Req_achs values.
                    case "6":
                        mainViewModel.DuebelListe = mainViewModel.DuebelListeKombi_Asy;
                        mainViewModel.InputViewModel.RandCyMinusText = mainViewModel.ReqRandKombi_sy.C22req;
                        mainViewModel.InputViewModel.RandCxMinusText = mainViewModel.ReqRandKombi_sy.C1req;
                        mainViewModel.InputViewModel.RandCxPlusText = mainViewModel.ReqRandKombi_sy.C3req;
                        mainViewModel.InputViewModel.RandCyPlusText = mainViewModel.ReqRandKombi_sy.C21req;
                        mainViewModel.InputViewModel.Achsabstaende_sx = mainViewModel.Req_achs_sx_sy;
                        mainViewModel.InputViewModel.Achsabstaende_sy = mainViewModel.Req_achs_sy_sy;
                        break;
                }
            }

            // Verankerungstiefe wird auf Maximalwert überprüft.
            new VerankerungstiefeAction().Execute(null);
        }
    }
}
