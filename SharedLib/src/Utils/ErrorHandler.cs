using System;
using System.Windows;
using SharedLib.Messages;

namespace SharedLib.Utils
{
    /// <summary>
    /// Provides error-handling mechanisms, including handling out-of-memory exceptions.
    /// </summary>
    public static class ErrorHandler
    {
        /// <summary>
        /// Handles an out-of-memory exception by displaying an error message and publishing an 
        /// application-closing event.
        /// </summary>
        /// <param name="ex">The exception that triggered the handler.</param>
        public static void HandleOutOfMemory(Exception ex)
        {
            // Both texts are looked up from application resources; FindResource throws if a key is
            // missing.
            var errorText = Application.Current.FindResource("Achtung!").ToString();
            string popupMessage = Application.Current.FindResource("Der_Arbeitsspeicher_ist_hoch_ausgelastet_Das_Schließen_nicht_benoetigter_Anwendungen_kann_helfen.").ToString();
            MessageBox.Show(popupMessage, errorText, MessageBoxButton.OK, MessageBoxImage.Warning);
            // Frees what it can before publishing the closing event, so shutdown handlers have
            // memory to work with.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            EventAggregator.Instance.Publish(new ApplicationClosingEvent());
        }
    }
}
