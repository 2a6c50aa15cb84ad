/*
 * Holds the image-colour filter as a nullable enum, with null meaning no colour filter.
 * SetColorTypeCmd sets it from a command parameter, and the setter raises both ImgColorType and
 * IsColorTypeAny, which ImageSearchViewModel listens to so it can rerun the search.
 */
using Google.Apis.Customsearch.v1;

using MiraLor;
using System.Windows.Input;

namespace OnlineImageSearch
{
    class ImageColorViewModel : ViewModelBase
    {
        public static CseResource.ListRequest.ImgColorTypeEnum Color = CseResource.ListRequest.ImgColorTypeEnum.Color;
        public static CseResource.ListRequest.ImgColorTypeEnum Gray = CseResource.ListRequest.ImgColorTypeEnum.Gray;
        public static CseResource.ListRequest.ImgColorTypeEnum Mono = CseResource.ListRequest.ImgColorTypeEnum.Mono;

        CseResource.ListRequest.ImgColorTypeEnum? imgColorType = null;

        public CseResource.ListRequest.ImgColorTypeEnum? ImgColorType {
            get
            {
                return imgColorType;
            }
            set
            {
                // Reassigning the current value raises nothing, so no extra search starts.
                if (ImgColorType != value)
                {
                    imgColorType = value;

                    NotifyPropertyChanged("ImgColorType");
                    NotifyPropertyChanged("IsColorTypeAny");
                }
            }
        }

        public ICommand SetColorTypeCmd
        {
            get
            {
                return new DelegateCommand((value) => {
                    // The parameter must be null or a boxed ImgColorTypeEnum; any other type makes
                    // the unboxing cast throw.
                    ImgColorType = (CseResource.ListRequest.ImgColorTypeEnum?)value;
                });
            }
        }

        public bool IsColorTypeAny {
            get {
                return !ImgColorType.HasValue;
            }
        }
    }
}
