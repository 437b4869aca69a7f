namespace SharedLib.Messages
{
    /// <summary>
    /// von InputView gesendete Information falls die Einwirkungen überschrieben wurden
    /// </summary>
    public class EinwirkungenChangedEvent
    {
        /// <summary>
        /// Carries no data; only its type signals that the actions were overwritten.
        /// </summary>
        public EinwirkungenChangedEvent() 
        {
            
        }
    }
}
