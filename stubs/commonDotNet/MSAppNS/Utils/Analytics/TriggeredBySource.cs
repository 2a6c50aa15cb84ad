// Stand-in for the suite's analytics source enum (commonDotNet): only the value OnlineImageSearch names.
namespace MSAppNS.Utils.Analytics
{
    /// <summary>
    /// What led the user to a locked feature.
    /// </summary>
    public enum TriggeredBySource
    {
        Free
    }
}
