// Stand-in for the suite's TileWindow (commonDotNet): a plain WPF Window.
using System.Windows;

namespace MSAppNS
{
    /// <summary>
    /// The suite's dialog window; here it adds nothing to Window.
    /// </summary>
    public class TileWindow : Window
    {
    }
}
