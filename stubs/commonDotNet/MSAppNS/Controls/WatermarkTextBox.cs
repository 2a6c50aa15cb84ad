// Stand-in for the suite's WatermarkTextBox (commonDotNet): a plain WPF TextBox.
using System.Windows.Controls;

namespace MSAppNS.Controls
{
    /// <summary>
    /// The suite's text box with a watermark; here it adds nothing to TextBox.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
    }
}
