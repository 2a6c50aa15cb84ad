/*
 * Runs Google Custom Search image queries and fills SearchResults with the accepted hits. Four
 * filter view models feed the request. Any property change on them, a filter reset or a predefined
 * query goes through SearchPicturesCmd, which refuses to run while a search or a reset is in
 * progress. GetRemoteImagesAsync pages through the results on a pool thread, filters them by MIME
 * type, duplicate link and pixel count, and marshals every change to SearchResults onto the UI
 * dispatcher.
 */
using Microsoft.Win32;

using MiraLor;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Cache;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Google.Apis.Customsearch.v1;
using Google.Apis.Customsearch.v1.Data;
using Google.Apis.Services;
using QuareFen.Logging;
using System.Net;

namespace OnlineImageSearch
{
    class ImageSearchViewModel : ViewModelBase
    {
        const string TAG = "OnlineGallery";

        const string API_KEY = "YOUR_API_KEY";
        const string CX = "YOUR_SEARCH_ENGINE_ID";

        /// <summary>
        /// The paging loop stops once this many results are held, or when a page comes back without
        /// items.
        /// </summary>
        const int RESULTS_LIMIT = 50;
        const int RESULTS_PER_PAGE = 10;
        /// <summary>
        /// Results whose height × width is at or above this are skipped: 4000 × 3000 gives
        /// 12,000,000 and is rejected, while 3000 × 3000 gives 9,000,000 and is kept.
        /// </summary>
        const int PIXEL_COUNT_LIMIT = 10000000;
        /// <summary>
        /// A MIME type with nothing after the slash, which IsMIMEOK rejects even if AcceptedMIMEs
        /// lists it.
        /// </summary>
        const string EMPTY_MIME = @"image/";

        /// <summary>
        /// Set only during ClearFiltersCmd, so that the four filter resets, each of which fires
        /// change events, do not each start a search.
        /// </summary>
        bool IsClearing = false;

        /// <summary>
        /// Links accepted during the current search, so an image repeated across pages is added
        /// once; the set is cleared when the search ends.
        /// </summary>
        HashSet<String> AcceptedUris = new HashSet<string>();

        public ImageSizeViewModel ImageSizeViewModel { get; set; } = new ImageSizeViewModel();

        public ImageColorViewModel ImageColorViewModel { get; set; } = new ImageColorViewModel();

        public ImageRightsViewModel ImageRightsViewModel { get; set; } = new ImageRightsViewModel();

        public ImageTimeViewModel ImageTimeViewModel { get; set; } = new ImageTimeViewModel();

        public ObservableCollection<ImageDataViewModel> SearchResults { get; set; } = new ObservableCollection<ImageDataViewModel>();

        /// <summary>
        /// Starts empty, and IsMIMEOK accepts only exact entries of this array, so no result is
        /// shown until a caller fills it.
        /// </summary>
        internal string[] AcceptedMIMEs { get; set; } = new string[0];

        /// <summary>
        /// Evaluated once during construction, which blocks the constructing thread for up to three
        /// seconds.
        /// </summary>
        public bool HasNoInternet { get; private set; } = !CheckForInternetConnection();

        public ImageSearchViewModel()
        {
            // One handler serves all four filters. A setter raises several events, but only the
            // first starts a search, because GetRemoteImagesAsync sets IsSearching before its
            // first await and later CanExecute checks then fail. The setter has already stored the
            // new value when this runs, so the search reads it.
            PropertyChangedEventHandler propChanged = delegate (object sender, PropertyChangedEventArgs arg)
            {
                NotifyPropertyChanged("CanClearFilters");

                //Refresh with new selected image size.
                if (SearchPicturesCmd.CanExecute(null))
                {
                    SearchPicturesCmd.Execute(null);
                }
            };

            ImageSizeViewModel.PropertyChanged += propChanged;
            ImageColorViewModel.PropertyChanged += propChanged;
            ImageRightsViewModel.PropertyChanged += propChanged;
            ImageTimeViewModel.PropertyChanged += propChanged;
        }

        public ICommand ClearFiltersCmd {
            get {
                return new DelegateCommand((value) => {
                    // The four resets fire the handler above repeatedly, and IsClearing makes each
                    // of those CanExecute checks fail; the single search below then runs with
                    // every filter cleared.
                    IsClearing = true;

                    ImageSizeViewModel.ImgSize = null;
                    ImageColorViewModel.ImgColorType = null;
                    ImageRightsViewModel.Rights = ImageRightsViewModel.ALL_RIGHTS;
                    ImageTimeViewModel.DateRestrict = null;

                    IsClearing = false;

                    if (SearchPicturesCmd.CanExecute(null))
                    {
                        SearchPicturesCmd.Execute(null);
                    }
                });
            }
        }

        public bool CanClearFilters {
            get {
                // True when any filter differs from its reset value; the filter handler raises
                // this on every filter change.
                return ImageSizeViewModel.ImgSize != null ||
                       ImageColorViewModel.ImgColorType != null ||
                       ImageRightsViewModel.Rights != ImageRightsViewModel.ALL_RIGHTS ||
                       ImageTimeViewModel.DateRestrict != null;
            }
        }

        public ICommand SearchPicturesCmd
        {
            get
            {
                return new DelegateCommand((value) => {
                    GetRemoteImagesAsync();
                },
                (arg) => {
                    // Evaluated at call time against the current flags; WPF re-queries it after
                    // the InvalidateRequerySuggested call at the end of each search.
                    return !IsSearching && !IsClearing;
                }
                );
            }
        }

        string searchQuery;

        public string SearchQuery
        {
            get
            {
                return searchQuery;
            }
            set
            {
                if (SearchQuery != value)
                {
                    searchQuery = value;

                    NotifyPropertyChanged("SearchQuery");
                }
            }
        }

        internal void Remove(ImageDataViewModel imageDataViewModel)
        {
            SearchResults.Remove(imageDataViewModel);
        }

        /// <summary>
        /// Width and Height would fall back to 0, but GetRemoteImagesAsync calls this only after
        /// PixelCountOK, which needs both dimensions present.
        /// </summary>
        ImageDataViewModel ImageViewModel(Result result, ImageRightsViewModel rights)
        {
            return new ImageDataViewModel()
            {
                Uri = new Uri(result.Link),
                Description = $"{result.Image.Width} × {result.Image.Height} • {result.DisplayLink}",
                ContextLink = result.Image.ContextLink,
                MIME = result.Mime,
                LicenseLink = rights.LicenseLink,
                LicenseAbbreviation = rights.LicenseAbbreviation,
                Width = result.Image.Width.GetValueOrDefault(),
                Height = result.Image.Height.GetValueOrDefault()
            };
        }

        async void GetRemoteImagesAsync()
        {
            // A null or empty query returns before IsSearching is set, so the next trigger can
            // still search.
            if (string.IsNullOrEmpty(SearchQuery))
                return;

            IsSearching = true;
            IsProgressVisible = true;
            SuggestionsVisible = false;
            // WebRequest.DefaultCachePolicy is process-wide; the previous value is restored after
            // the await, and that also happens when the search ended in the catch below.
            var previousCachePolicy = WebRequest.DefaultCachePolicy;
            WebRequest.DefaultCachePolicy = new RequestCachePolicy(RequestCacheLevel.Default);
            // The blocking API calls run on a pool thread, while each change to SearchResults or
            // IsProgressVisible inside goes through Application.Current.Dispatcher, because the UI
            // binds to them.
            await Task.Run(() =>
            {
                var service = new CustomsearchService(new BaseClientService.Initializer { ApiKey = API_KEY });
                var listRequest = service.Cse.List(SearchQuery);
                listRequest.Cx = CX;
                listRequest.SearchType = CseResource.ListRequest.SearchTypeEnum.Image;

                listRequest.ImgSize = ImageSizeViewModel.ImgSize;
                listRequest.ImgColorType = ImageColorViewModel.ImgColorType;
                listRequest.DateRestrict = ImageTimeViewModel.DateRestrict;
                // The rights searched for label the results, even if the filter changes meanwhile.
                var rights = new ImageRightsViewModel { Rights = ImageRightsViewModel.Rights };
                listRequest.Rights = rights.Rights;

                // Start is the 1-based index of the first result, so with 10 per page the loop
                // requests 1, 11, 21 and so on.
                listRequest.Start = 1;
                listRequest.Num = RESULTS_PER_PAGE;
                listRequest.Filter = CseResource.ListRequest.FilterEnum.Value1;
                listRequest.Safe = CseResource.ListRequest.SafeEnum.High;

                Application.Current.Dispatcher.Invoke(() =>
                {
                    foreach (ImageDataViewModel imageDataViewModel in SearchResults)
                    {
                        imageDataViewModel.Active = false;
                    }

                    SearchResults.Clear();
                });

                try
                {
                    IList<Result> Results;
                    do
                    {
                        // A null Items ends the loop after this pass.
                        Results = listRequest.Execute().Items;

                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Hides the progress indicator as soon as the first page arrives,
                            // while later pages still load.
                            IsProgressVisible = false;
                        });

                        // The count check can stop partway through a page: with 47 results held,
                        // only the next three accepted results are added.
                        if (Results != null)
                            for (int i = 0; i < Results.Count && SearchResults.Count < RESULTS_LIMIT; i++)
                            {
                                var result = Results[i];

                                if (!IsMIMEOK(result.Mime))
                                    continue;

                                if (UriAlreadyAccepted(result.Link))
                                    continue;

                                if (PixelCountOK(result.Image.Height * result.Image.Width))
                                {
                                    AcceptedUris.Add(result.Link);

                                    Action<ImageDataViewModel> add = SearchResults.Add;
                                    // Invoke blocks until the UI thread has added the item, so the
                                    // SearchResults.Count checks on this thread already include
                                    // it.
                                    Application.Current.Dispatcher.Invoke(add, ImageViewModel(result, rights));
                                }
                            }

                        listRequest.Start += RESULTS_PER_PAGE;
                    }
                    while ((Results != null) && (SearchResults.Count < RESULTS_LIMIT));
                }
                catch (Exception E)
                {
                    // Any failure, such as a network or API error, stops paging; the stack trace
                    // is logged and results already added stay in the list.
                    Log.WriteRelease(TAG, E.StackTrace);
                }
            }
            );

            // Asks WPF to re-evaluate CanExecute on bound commands, so that controls refused
            // during the search can enable again.
            CommandManager.InvalidateRequerySuggested();
            IsSearching = false;
            IsProgressVisible = false;
            WebRequest.DefaultCachePolicy = previousCachePolicy;

            AcceptedUris.Clear();
        }

        bool IsMIMEOK(string mime)
        {
            return (mime != EMPTY_MIME) &&
                    Array.Exists(AcceptedMIMEs, e => e == mime);
        }

        bool UriAlreadyAccepted(string uri)
        {
            return AcceptedUris.Contains(uri);
        }

        bool PixelCountOK(int? count)
        {
            // A null product means Height or Width was missing, and such results are rejected.
            if (count == null)
                return false;

            return count < PIXEL_COUNT_LIMIT;
        }

        private bool isSearching = false;

        public bool IsSearching {
            get
            {
                return isSearching;
            }
            set
            {
                if (IsSearching != value)
                {
                    isSearching = value;

                    NotifyPropertyChanged("IsSearching");
                }
            }
        }

        bool isProgressVisible = false;

        public bool IsProgressVisible {
            get
            {
                return isProgressVisible;
            }
            set
            {
                if (isProgressVisible != value)
                {
                    isProgressVisible = value;

                    NotifyPropertyChanged("IsProgressVisible");
                }
            }
        }

        bool suggestionsVisible = true;

        public bool SuggestionsVisible
        {
            get
            {
                return suggestionsVisible;
            }
            set
            {
                if (SuggestionsVisible != value)
                {
                    suggestionsVisible = value;

                    NotifyPropertyChanged("SuggestionsVisible");
                }
            }
        }

        public ICommand PredefinedSearchCmd
        {
            get
            {
                return new DelegateCommand((value) => {
                    // The query is replaced only when a search can start, so a click during a
                    // running search leaves SearchQuery unchanged.
                    if (SearchPicturesCmd.CanExecute(null))
                    {
                        SearchQuery = (string)value;

                        SearchPicturesCmd.Execute(null);
                    }
                });
            }
        }

        private static bool CheckForInternetConnection()
        {
            var checkTask = Task.Run(() =>
            {
                // Any exception while opening the connection yields false.
                try
                {
                    using (var client = new WebClient())
                    using (client.OpenRead("http://clients3.google.com/generate_204"))
                        return true;
                }
                catch
                {
                    return false;
                }
            });

            // Wait returns false if the probe takes longer than three seconds, and Result is then
            // not read, so a slow connection also counts as none.
            return checkTask.Wait(3000) //3 sec
                && checkTask.Result;
        }
    }
}
