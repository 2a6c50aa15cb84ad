/*
 * Holds the date-restriction filter as a code string, passed unchanged as the request's
 * DateRestrict, with null meaning no restriction. Changes notify the filter itself, a localised
 * title and IsTimeTypeAny, and SetDateRestrictCmd sets the filter from a command parameter.
 */
using OfficeSuite.Localization;

using System.Windows.Input;

namespace OnlineImageSearch
{
    class ImageTimeViewModel : MiraLor.ViewModelBase
    {
        /// <summary>
        /// Each code is a unit letter followed by a count, so d1 is one day, w1 one week, m1 one
        /// month and y1 one year.
        /// </summary>
        public static string ONE_DAY = "d1";
        public static string ONE_WEEK = "w1";
        public static string ONE_MONTH = "m1";
        public static string ONE_YEAR = "y1";

        string dateRestrict;

        public string DateRestrict
        {
            get
            {
                return dateRestrict;
            }
            set
            {
                if (DateRestrict != value)
                {
                    dateRestrict = value;

                    NotifyPropertyChanged("DateRestrict");
                    NotifyPropertyChanged("TimeTitleString");
                    NotifyPropertyChanged("IsTimeTypeAny");
                }
            }
        }

        public ICommand SetDateRestrictCmd
        {
            get
            {
                return new MiraLor.DelegateCommand((value) => {
                    // A null parameter clears the filter, and a non-string parameter makes the
                    // cast throw.
                    DateRestrict = (string)value;
                });
            }
        }
        public string TimeTitleString
        {
            get
            {
                // Maps each of the four codes to its localisation key; any other value, including
                // null, passes string.Empty to Localize.
                return LocalizersRegistry.Localize(DateRestrict == ONE_DAY ? "OnlineImageSearch_ONE_DAY" :
                            DateRestrict == ONE_WEEK ? "OnlineImageSearch_ONE_WEEK" :
                            DateRestrict == ONE_MONTH ? "OnlineImageSearch_ONE_MONTH" :
                            DateRestrict == ONE_YEAR ? "OnlineImageSearch_ONE_YEAR" : string.Empty);
            }
        }

        public bool IsTimeTypeAny
        {
            get
            {
                return DateRestrict == null;
            }
        }
    }
}
