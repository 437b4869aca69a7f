/*
 * Takes a string key naming the edge box that changed, reads that box's current value from the
 * input view model, and brings the "all" box and the matching distance input into line with it.
 * The keys are compared one after another and each matches at most one branch. An unknown key
 * changes no flags but still goes on to the recount. Afterwards the number of checked edges is
 * stored and, unless loading is active, VerankerungstiefeAction recalculates the embedment depth.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// Command that keeps the four edge checkboxes, the "all edges" box and the edge distance
    /// inputs consistent, and then counts the active edges.
    /// </summary>
    public class RaenderAction : ICommand
    {
        /// <summary>
        /// The accessors are empty, so added handlers are dropped and no change of CanExecute is
        /// ever raised.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        /// <summary>
        /// No branch flips a checkbox itself. Each one reads the value as it stands when called, so
        /// the bound box must already hold its new state before Execute runs.
        /// </summary>
        public void Execute(object parameter)
        {
            // A null parameter leaves before the recount and the recalculation, so AnzahlRaender
            // keeps its old value.
            if (parameter == null)
            {
                return;
            }
            // The parameter is cast to string, so a non-string parameter throws here.
            if (((string)parameter).Equals("randAlle"))
            {
                // "All" sets all four edges and their distance inputs to its own state.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked)
                {
                    // In a "randAlle" call the single-edge branches below do not match, so each
                    // distance input is enabled here, next to its checkbox.
                    sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked = true;
                    sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked = true;
                    sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked = true;
                    sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked = true;
                    // Top goes with Cy plus, bottom with Cy minus, left with Cx minus and right
                    // with Cx plus. The single-edge branches use the same pairing.
                    sharedMainWindow.mainViewModel.RandCyPlusTextEnabled = true;
                    sharedMainWindow.mainViewModel.RandCyMinusTextEnabled = true;
                    sharedMainWindow.mainViewModel.RandCxMinusTextEnabled = true;
                    sharedMainWindow.mainViewModel.RandCxPlusTextEnabled = true;
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked = false;
                    sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked = false;
                    sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked = false;
                    sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked = false;
                    sharedMainWindow.mainViewModel.RandCyPlusTextEnabled = false;
                    sharedMainWindow.mainViewModel.RandCyMinusTextEnabled = false;
                    sharedMainWindow.mainViewModel.RandCxMinusTextEnabled = false;
                    sharedMainWindow.mainViewModel.RandCxPlusTextEnabled = false;
                }
            }
            if (((string)parameter).Equals("randOben"))
            {
                // Each single-edge branch changes only its own distance input and, at most, the
                // "all" flag.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
                {
                    // Checking the last missing edge also sets "all". Unchecking any edge always
                    // clears "all".
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked && sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked
                        && sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                    {
                        // For example, with right, left and bottom already checked, checking top
                        // makes all four true, so "all" is set as well.
                        sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = true;
                    }
                    sharedMainWindow.mainViewModel.RandCyPlusTextEnabled = true;
                }
                else
                {
                    // Only the "all" flag is cleared here. Within this call the other three edges
                    // and their inputs keep their state.
                    sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = false;
                    sharedMainWindow.mainViewModel.RandCyPlusTextEnabled = false;
                }
            }
            if (((string)parameter).Equals("randUnten"))
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked && sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked
                        && sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = true;
                    }
                    sharedMainWindow.mainViewModel.RandCyMinusTextEnabled = true;
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = false;
                    sharedMainWindow.mainViewModel.RandCyMinusTextEnabled = false;
                }
            }
            if (((string)parameter).Equals("randLinks"))
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked && sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked
                        && sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = true;
                    }
                    sharedMainWindow.mainViewModel.RandCxMinusTextEnabled = true;
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = false;
                    sharedMainWindow.mainViewModel.RandCxMinusTextEnabled = false;
                }
            }
            if (((string)parameter).Equals("randRechts"))
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked && sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked 
                        && sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = true;
                    }
                    sharedMainWindow.mainViewModel.RandCxPlusTextEnabled = true;
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = false;
                    sharedMainWindow.mainViewModel.RandCxPlusTextEnabled = false;
                }
            }
            // The count is rebuilt from the checkboxes on every call, whichever edge changed, so
            // it never drifts from them.
            int anzahlR = 0;
            // For example, left and top checked give anzahlR 2. The value is always between 0 and
            // 4.
            if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                anzahlR += 1;
            }
            if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                anzahlR += 1;
            }
            if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                anzahlR += 1;
            }
            if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                anzahlR += 1;
            }
            sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender = anzahlR;
            // While loading is active the recalculation is skipped, so restoring each edge does
            // not trigger a calculation on its own.
            if (!sharedMainWindow.mainViewModel.LadevorgangAktiv)
            {
                // This runs after AnzahlRaender has been stored, so the count is already current
                // when the recalculation starts.
                new VerankerungstiefeAction().Execute(null);
            }
        }
    }
}
