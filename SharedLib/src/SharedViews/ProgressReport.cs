/*
 * Carries a completion percentage for progress reporting.
 */
namespace SharedLib.SharedViews
{
    public class ProgressReport
    {
        public int PercentComplete { get; set; }
    }
}
