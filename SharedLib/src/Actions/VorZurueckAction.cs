/*
 * Undoes or redoes one stored input change from the back stack. Execute reads a parameter such as
 * "Zurueck;2" and looks up the entry at that index. When the entry belongs to InputViewModel, it
 * writes the entry's stored value into the named property by reflection and keeps the replaced
 * value in the entry, so applying the same entry again swaps back. A changed value then makes
 * VerankerungstiefeAction recalculate.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class VorZurueckAction : ICommand
    {
        /// <summary>
        /// Taken from sharedMainWindow on the first call that has a parameter, and reused by every
        /// later call.
        /// </summary>
        private static MainViewModel mvm = null;
        private static InputViewModel ivm = null;
        private static IMainWindow mainWindow = sharedMainWindow.mainWindow;


        /// <summary>
        /// Lets the property lookup find public and non-public, instance and static properties by
        /// name.
        /// </summary>
        static BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
#pragma warning disable CS0067 // Das Ereignis wird niemals verwendet.
        public event EventHandler CanExecuteChanged;
#pragma warning restore CS0067 // Das Ereignis wird niemals verwendet.

        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            Console.WriteLine("Ausgeführt: " + (parameter == null ? "parameter null" : parameter.ToString()));
 
            // A null parameter is logged above and then ignored.
            if (parameter == null) { return; }
            if (mvm == null)
            {
                mvm = sharedMainWindow.mainViewModel;
                ivm = sharedMainWindow.mainViewModel.InputViewModel;
            }
                
            string flag = parameter.ToString();

            // Any other flag does nothing.
            if (flag.StartsWith("Zurueck") || flag.StartsWith("Vor"))
            {

                //Lokaler Schutz falls das Element nicht in BackStack gespeichert werden soll.
                string[] splitted = flag.Split(new char[] { ';' });
                int foundIndex = 0;
                // The index after ';' is required: a bare "Vor" or "Zurueck" skips everything,
                // while "Vor;" with an empty index uses entry 0. A non-numeric index, or one past
                // the last entry, ends the call.
                if (splitted.Count() > 1)
                {
                    if (splitted[1] != null && splitted[1] != "")
                    {
                        if (!int.TryParse(splitted[1], out foundIndex))
                        {
                            Console.WriteLine("Casten von " + splitted[1] + " hat nicht geklappt");
                            return;
                        }
                    }
                    if (foundIndex > sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1) { return; }
                    if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[foundIndex].vmName.Equals(nameof(InputViewModel)))
                    {
                        object tmp = null;
                        object tmp2 = null;
                        Type t = typeof(InputViewModel);
                        // Only a back step moves the pointer, to the entry before the one applied;
                        // for example, "Zurueck;2" leaves it at 1.
                        if (flag.StartsWith("Zur"))
                        {
                            sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer = foundIndex - 1;
                        }                        
                        PropertyInfo prop = t.GetProperty(sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[foundIndex].propName, bindingFlags);
                        
                        tmp = prop.GetValue(ivm);
                        
                        prop.SetValue(ivm, sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[foundIndex].wert);
                        tmp2 = sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[foundIndex].wert;
                        sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[foundIndex].wert = tmp;
                        //wenn neu berechnet werden muss, soll das schon vorher gemacht werden, so sehen die erzeugten Einträge besser aus.
                        
                        
                        if (prop.PropertyType == typeof(double) && tmp is double t1 && tmp2 is double t2)
                        {
                            // For double properties, a recalculation runs only if the old and new
                            // values differ exactly; for any other property type it always runs.
                            if (!t1.Equals(t2))
                            {
                                new VerankerungstiefeAction().Execute(null);
                                return;
                            }
                        }
                        else
                        {
                            new VerankerungstiefeAction().Execute(null);
                            return;
                        }
           
                    }
                }


            }
            
        }
    }
}
