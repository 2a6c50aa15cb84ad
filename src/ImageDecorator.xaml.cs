/*
 * A Grid overlay that Decorate sizes to a child element and places on a Canvas at the child's
 * offset within parent; its hyperlink opens the link through the shell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Diagnostics;

namespace OnlineImageSearch
{
    /// <summary>
    /// Interaction logic for ImageDecorator.xaml
    /// </summary>
    public partial class ImageDecorator : Grid
    {
        public ImageDecorator()
        {
            InitializeComponent();
        }

        public void Decorate(Visual parent, FrameworkElement child)
        {
            Width = child.ActualWidth;
            // The bottom border thickness is added and the top one subtracted; with a top of 0 and
            // a bottom of 2, the overlay is two units taller than the child.
            Height = child.ActualHeight + Border.BorderThickness.Bottom - Border.BorderThickness.Top;

            Point pos = child.TransformToAncestor(parent).Transform(new Point());

            Canvas.SetTop(this, pos.Y);
            Canvas.SetLeft(this, pos.X);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.ToString());
        }
    }
}
