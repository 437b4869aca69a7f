namespace SharedLib.Messages
{
    /// <summary>
    /// von Mainwindow gesendetes Delegate das den mainViewModel über das Schließen informiert
    /// </summary>
    public class ApplicationClosingEvent
    {
        /// <summary>
        /// Carries no data; only its type signals that the application is closing.
        /// </summary>
        public ApplicationClosingEvent() { }
    }
}
