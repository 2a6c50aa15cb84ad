// Stand-in for the suite's application object (commonDotNet): it only hands out the locked-feature
// service.
namespace MSAppNS
{
    /// <summary>
    /// The running suite.
    /// </summary>
    public class MSApplication
    {
        public static MSApplication Current { get; } = new MSApplication();

        public LockedFeaturesDialogService LockedFeaturesDialogService { get; } = new LockedFeaturesDialogService();
    }
}
