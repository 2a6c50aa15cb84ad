/*
 * One search result as shown in the results list. ImageSearchViewModel.ImageViewModel fills in its
 * link, description line, MIME type, licence data and pixel size, and two flags, Selected and
 * Active, each also notify CheckBoxVisible when they change.
 */
using System;

namespace OnlineImageSearch
{
    class ImageDataViewModel : MiraLor.ViewModelBase
    {
        bool isSelected = false;
        bool isActive = false;

        public Uri Uri { get; set; }

        public string Description { get; set; }

        public string MIME { get; set; }

        public string ContextLink { get; set; } = string.Empty;

        public string LicenseLink { get; set; }

        public string LicenseAbbreviation { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool Selected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Only an actual change raises events; ImageSearchViewModel clears Active on every
                // item before it discards the old results.
                if(value != Selected)
                {
                    isSelected = value;
                    NotifyPropertyChanged("Selected");
                    NotifyPropertyChanged("CheckBoxVisible");
                }
            }
        }

        public bool Active
        {
            get
            {
                return isActive;
            }
            set
            {
                if (value != Active)
                {
                    isActive = value;
                    NotifyPropertyChanged("Active");
                    NotifyPropertyChanged("CheckBoxVisible");
                }
            }
        }

        public bool CheckBoxVisible
        {
            get
            {
                // CheckBoxVisible has no backing field, so both the Selected and Active setters
                // raise it; it is true while either flag is set.
                return Selected || Active;
            }
        }
    }
}
