using System.Windows.Controls;

namespace OnlineImageSearch
{
    /// <summary>
    /// Interaction logic for SearchProgressScreen.xaml
    /// </summary>
    public partial class SearchProgressScreen : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the control from its markup.
        /// </summary>
        public SearchProgressScreen()
        {
            InitializeComponent();
        }
    }
}
