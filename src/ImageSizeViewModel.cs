/*
 * Holds the image-size filter as a nullable enum sent with the search request; null is the
 * unrestricted value that ClearFiltersCmd restores. SetSizeCmd sets it from a command parameter,
 * and the setter raises ImgSize and IsSizeTypeAny, which make ImageSearchViewModel rerun the
 * search.
 */
using Google.Apis.Customsearch.v1;

using MiraLor;
using System.Windows.Input;

namespace OnlineImageSearch
{
    class ImageSizeViewModel : ViewModelBase
    {
        /// <summary>
        /// Static fields that expose the five API size values under short names.
        /// </summary>
        public static CseResource.ListRequest.ImgSizeEnum Icon = CseResource.ListRequest.ImgSizeEnum.Icon;
        public static CseResource.ListRequest.ImgSizeEnum Large = CseResource.ListRequest.ImgSizeEnum.Large;
        public static CseResource.ListRequest.ImgSizeEnum Medium = CseResource.ListRequest.ImgSizeEnum.Medium;
        public static CseResource.ListRequest.ImgSizeEnum Small = CseResource.ListRequest.ImgSizeEnum.Small;
        public static CseResource.ListRequest.ImgSizeEnum Xlarge = CseResource.ListRequest.ImgSizeEnum.Xlarge;

        private CseResource.ListRequest.ImgSizeEnum? imgSize;

        public CseResource.ListRequest.ImgSizeEnum? ImgSize
        {
            get
            {
                return imgSize;
            }
            set
            {
                // Unchanged values raise nothing, so selecting the current size starts no new
                // search.
                if (ImgSize != value)
                {
                    imgSize = value;

                    NotifyPropertyChanged("ImgSize");
                    NotifyPropertyChanged("IsSizeTypeAny");
                }
            }
        }

        public ICommand SetSizeCmd
        {
            get
            {
                return new DelegateCommand((value) => {
                    // The parameter must be null or a boxed ImgSizeEnum; otherwise the unboxing
                    // cast throws.
                    ImgSize = (CseResource.ListRequest.ImgSizeEnum?)value;
                });
            }
        }

        public bool IsSizeTypeAny
        {
            get
            {
                return ImgSize == null;
            }
        }
    }
}
