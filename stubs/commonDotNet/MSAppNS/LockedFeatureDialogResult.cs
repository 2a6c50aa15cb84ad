// Stand-in for the suite's locked-feature answer (commonDotNet).
namespace MSAppNS
{
    /// <summary>
    /// Whether the locked-feature dialog was shown, and whether the user may go on.
    /// </summary>
    public class LockedFeatureDialogResult
    {
        public LockedFeatureDialogResult(bool isDisplayed, bool @continue)
        {
            IsDisplayed = isDisplayed;
            Continue = @continue;
        }

        public bool IsDisplayed { get; }

        public bool Continue { get; }
    }
}
