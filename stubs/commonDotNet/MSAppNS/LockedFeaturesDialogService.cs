// Stand-in for the suite's purchase check (commonDotNet). It always answers unpaid: the locked-feature
// dialog is shown and the user does not continue. Nothing here unlocks a feature.
using MSAppNS.Utils.Analytics;

using System.Windows;

namespace MSAppNS
{
    /// <summary>
    /// Tells the user that a feature needs a purchase.
    /// </summary>
    public class LockedFeaturesDialogService
    {
        /// <summary>
        /// Shows the locked-feature notice for feature and answers that it was displayed and not
        /// continued.
        /// </summary>
        public LockedFeatureDialogResult ShowLockedFeatureDialogIfNeeded(string feature, object context, TriggeredBySource source)
        {
            MessageBox.Show($"\"{feature}\" is available in the paid edition.", feature);
            return new LockedFeatureDialogResult(true, false);
        }
    }
}
