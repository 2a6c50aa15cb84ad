/*
 * Shows a modal picker over image search results and downloads the images the user selects to
 * temporary files. ShowGallery is the only way in: it first asks a locked-feature dialog service
 * whether to go on, then builds and shows the window, and after OK it downloads each selected
 * result into a DisposableList of ImageResult. The window's ImageSearchViewModel comes from
 * DataContext. The mouse handlers share the Active and Selected flags on each result: hovering
 * moves a decorator over one image and marks it active, and clicking the decorator toggles
 * selection. The Insert button and warning panel follow whether anything is selected.
 */
using MSAppNS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;

namespace OnlineImageSearch
{
    /// <summary>
    /// Interaction logic for OnlineGallery.xaml
    /// </summary>
    public partial class OnlineGallery : TileWindow
    {
        private OnlineGallery(string[] mimes, bool singleSelectionMode)
        {
            InitializeComponent();
            SingleSelectionMode = singleSelectionMode;
            ViewModel.AcceptedMIMEs = mimes;
            ViewModel.SearchResults.CollectionChanged += SearchResults_CollectionChanged;
        }

        private void SearchResults_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The selection UI is reset only when the result list becomes empty, for example after
            // a new search clears it.
            if (ViewModel.SearchResults.Count == 0)
            {
                InsertButton.IsEnabled = false;
                WarningPanel.Visibility = Visibility.Hidden;
                Scroller.ScrollToTop();
            }
        }

        /// <summary>
        /// Returns null when sender is not a FrameworkElement or its DataContext is not an
        /// ImageDataViewModel.
        /// </summary>
        private static ImageDataViewModel ViewModelFor(object sender)
        {
            return (sender as FrameworkElement)?.DataContext as ImageDataViewModel;
        }

        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is FrameworkElement imageHost)
            {
                ImageDecorator.DataContext = imageHost.DataContext;
                ImageDecorator.Decorate(ImagesContainer, imageHost);
                // Every result is deactivated first, so only the image under the pointer stays
                // active.
                foreach (ImageDataViewModel img in ActiveImages)
                {
                    img.Active = false;
                }
                ViewModelFor(sender).Active = true;
            }
        }

        private void ImageDecorator_MouseLeave(object sender, MouseEventArgs e)
        {
            // The decorator's DataContext is the hovered image assigned in Image_MouseEnter, so
            // leaving it deactivates that image.
            ViewModelFor(sender).Active = false;
        }

        private void ImageDecorator_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var clicked = ViewModelFor(sender);
            // In single selection mode the other images are cleared before the toggle. Clicking an
            // already selected image therefore leaves nothing selected.
            if (SingleSelectionMode)
            {
                foreach (ImageDataViewModel img in SelectedImages)
                {
                    if (img != clicked)
                    {
                        img.Selected = false;
                    }
                }
            }
            clicked.Selected = !clicked.Selected;
            var anySelected = SelectedImages.Any();
            InsertButton.IsEnabled = anySelected;
            WarningPanel.Visibility = anySelected ? Visibility.Visible : Visibility.Hidden;
        }

        public void ClearFiltersHyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            ViewModel.ClearFiltersCmd.Execute(null);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Both queries are lazy and run again on each enumeration, so ShowGallery reads the
        /// selection as it stands when the dialog closes.
        /// </summary>
        private IEnumerable<ImageDataViewModel> SelectedImages => ViewModel.SearchResults.Where(img => img.Selected);
        private IEnumerable<ImageDataViewModel> ActiveImages => ViewModel.SearchResults.Where(img => img.Active);

        private ImageSearchViewModel ViewModel => DataContext as ImageSearchViewModel;

        private bool SingleSelectionMode { get; set; }

        public static DisposableList<ImageResult> ShowGallery(string[] mimes, bool singleSelectionMode = false, Window owner = null)
        {
            var images = new DisposableList<ImageResult>();

            var lockedFeaturesDialogResult = MSApplication.Current.LockedFeaturesDialogService.ShowLockedFeatureDialogIfNeeded(
                "Insert Online Picture", null,
                MSAppNS.Utils.Analytics.TriggeredBySource.Free);

            // Returns an empty list only when the dialog was shown and the user chose not to
            // continue. If it was not shown, the gallery opens.
            if (lockedFeaturesDialogResult.IsDisplayed && !lockedFeaturesDialogResult.Continue)
            {
                return images;
            }

            var dialog = new OnlineGallery(mimes, singleSelectionMode);
            if (owner != null)
                dialog.Owner = owner;
            // ShowDialog returns a nullable bool. Only true, which OK_Click sets, leads to
            // downloads.
            if (dialog.ShowDialog() == true)
            {
                foreach (var img in dialog.SelectedImages)
                {
                    // A new WebClient is created and disposed for each selected image.
                    using (var wc = new WebClient { CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Default) })
                    {
                        string tempFile = Path.GetTempFileName();
                        try
                        {
                            // A failed download is logged with its stack trace and that image is
                            // left out. The loop then goes on to the remaining images.
                            wc.DownloadFile(img.Uri, tempFile);
                            images.Add(new ImageResult
                            {
                                Path = tempFile,
                                MIME = img.MIME,
                                ContextLink = img.ContextLink,
                                LicenseLink = img.LicenseLink,
                                LicenseAbbreviation = img.LicenseAbbreviation
                            });
                        }
                        catch (Exception e)
                        {
                            QuareFen.Logging.Log.WriteRelease("OnlineGallery", e.StackTrace);
                        }
                    }
                }
            }
            return images;
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            // An image whose source fails to load is removed from the results.
            ViewModel.Remove(ViewModelFor(sender));
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var toDeactivate = ViewModelFor(sender);
            // The null check covers a sender whose DataContext is not an image view model.
            if (toDeactivate != null)
            {
                toDeactivate.Active = false;
            }
        }
    }
}
