/*
 * Holds the usage-rights filter as one of five string constants, which ImageSearchViewModel sends
 * as the request's rights parameter. Three lookup tables keyed by the same constants give the
 * filter's localised label, its licence abbreviation and its licence link. Changing Rights
 * notifies the label and the clear-button visibility, and SetRightsCmd sets it from a command
 * parameter.
 */
using OfficeSuite;
using OfficeSuite.Localization;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace OnlineImageSearch
{
    class ImageRightsViewModel : MiraLor.ViewModelBase
    {
        public static string ALL_RIGHTS = string.Empty;
        /// <summary>
        /// Each value lists licence labels as parenthesised, pipe-separated alternatives. The wider
        /// sets add the non-commercial and no-derivatives labels to public domain and attribution.
        /// </summary>
        public static string SHARE_MODIFY_RIGHTS = "(cc_publicdomain|cc_attribute)";
        public static string SHARE_RIGHTS = "(cc_publicdomain|cc_attribute|cc_nonderived)";
        public static string SHARE_MODIFY_NONCOMMERCIAL_RIGHTS = "(cc_publicdomain|cc_attribute|cc_noncommercial)";
        public static string SHARE_NONCOMMERCIAL_RIGHTS = "(cc_publicdomain|cc_attribute|cc_noncommercial|cc_nonderived)";

        /// <summary>
        /// The values are localisation keys, which are resolved through LocalizersRegistry only
        /// when RightsHumanReadable is read.
        /// </summary>
        static Dictionary<string, string> RIGHTS_HUMAN_TRANSLATIONS = new Dictionary<string, string>()
        {
            { ALL_RIGHTS, "OnlineImageSearch_Rights" },
            { SHARE_MODIFY_RIGHTS, "OnlineImageSearch_SHARE_MODIFY_RIGHTS" },
            { SHARE_RIGHTS, "OnlineImageSearch_SHARE_RIGHTS" },
            { SHARE_MODIFY_NONCOMMERCIAL_RIGHTS, "OnlineImageSearch_SHARE_MODIFY_NONCOMMERCIAL_RIGHTS" },
            { SHARE_NONCOMMERCIAL_RIGHTS, "OnlineImageSearch_SHARE_NONCOMMERCIAL_RIGHTS" },
        };

        static Dictionary<string, string> RIGHTS_ABBREVIATIONS = new Dictionary<string, string>()
        {
            { ALL_RIGHTS, string.Empty },
            { SHARE_MODIFY_RIGHTS, "CC BY" },
            { SHARE_RIGHTS, "CC BY-ND" },
            { SHARE_MODIFY_NONCOMMERCIAL_RIGHTS,"CC BY-NC" },
            { SHARE_NONCOMMERCIAL_RIGHTS, "CC BY-NC-ND" },
        };

        static Dictionary<string, string> RIGHTS_LINKS = new Dictionary<string, string>()
        {
            { ALL_RIGHTS, string.Empty },
            { SHARE_MODIFY_RIGHTS, "https://creativecommons.org/licenses/by/3.0/" },
            { SHARE_RIGHTS, "https://creativecommons.org/licenses/by-nd/3.0/" },
            { SHARE_MODIFY_NONCOMMERCIAL_RIGHTS, "https://creativecommons.org/licenses/by-nc/3.0/" },
            { SHARE_NONCOMMERCIAL_RIGHTS, "https://creativecommons.org/licenses/by-nc-nd/3.0/" },
        };

        /// <summary>
        /// Rights must stay one of the five constants, because the dictionary indexers in the
        /// getters below throw for any other value.
        /// </summary>
        string rights = ALL_RIGHTS;

        public string Rights
        {
            get
            {
                return rights;
            }
            set
            {
                // Skipping unchanged values avoids redundant notifications, each of which would
                // make ImageSearchViewModel try to rerun the search.
                if(Rights != value)
                {
                    rights = value;
                    NotifyPropertyChanged("Rights");
                    NotifyPropertyChanged("ClearRightsVisibility");
                    NotifyPropertyChanged("RightsHumanReadable");
                }
            }
        }

        public Visibility ClearRightsVisibility {
            get
            {
                // The clear button is hidden only while Rights equals ALL_RIGHTS, the value that
                // ClearFiltersCmd resets it to.
                if (Rights == ALL_RIGHTS)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        public string RightsHumanReadable
        {
            get
            {
                return LocalizersRegistry.Localize(RIGHTS_HUMAN_TRANSLATIONS[Rights]);
            }
        }

        /// <summary>
        /// Neither LicenseLink nor LicenseAbbreviation is notified on change; ImageSearchViewModel
        /// reads both from a snapshot copy when it builds each result.
        /// </summary>
        public string LicenseLink
        {
            get
            {
                return RIGHTS_LINKS[Rights];
            }
        }

        public string LicenseAbbreviation {
            get {
                return RIGHTS_ABBREVIATIONS[Rights];
            }
        }

        public ICommand SetRightsCmd
        {
            get
            {
                return new MiraLor.DelegateCommand((value) => {
                    Rights = (string)value;
                });
            }
        }
    }
}
