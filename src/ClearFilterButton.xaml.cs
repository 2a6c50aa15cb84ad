using System.Windows;
using System.Windows.Controls;

namespace OnlineImageSearch
{
    /// <summary>
    /// Interaction logic for ClearFilterButton.xaml
    /// </summary>
    public partial class ClearFilterButton : Button
    {
        /// <summary>
        /// Button subclass whose look comes from its XAML; it adds no behaviour of its own.
        /// </summary>
        public ClearFilterButton()
        {
            InitializeComponent();
        }
    }
}
