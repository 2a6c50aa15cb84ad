/*
 * Drives the four filter view models (size, colour, time span and licence) through their commands.
 * Each command sets the chosen value and raises PropertyChanged for the property shown in the UI.
 * A null argument, or ALL_RIGHTS for licences, returns the model to its "any" state. Expected
 * titles come from LocalizersRegistry.Localize with the same keys, so the checks hold whatever
 * text the table gives, even the key itself when the table has no entry for it. A rights value
 * that appears in none of the tables makes each derived getter throw.
 */
using OfficeSuite.Localization;

using System.Collections.Generic;

using Xunit;

namespace OnlineImageSearch.Tests
{
    public class FilterViewModelTests
    {
        [Fact]
        public void SetSizeCmd_SetsTheSizeAndNullRestoresAny()
        {
            var vm = new ImageSizeViewModel();

            // Assert.PropertyChanged fails unless running the command raises PropertyChanged for
            // IsSizeTypeAny, so notifying ImgSize alone would not pass.
            Assert.PropertyChanged(vm, "IsSizeTypeAny", () => vm.SetSizeCmd.Execute(ImageSizeViewModel.Large));
            Assert.Equal(ImageSizeViewModel.Large, vm.ImgSize);
            Assert.False(vm.IsSizeTypeAny);

            // Null is the "any size" choice: ImgSize goes back to null and IsSizeTypeAny to true.
            vm.SetSizeCmd.Execute(null);
            Assert.Null(vm.ImgSize);
            Assert.True(vm.IsSizeTypeAny);
        }

        [Fact]
        public void SetColorTypeCmd_SetsTheColourAndNullRestoresAny()
        {
            var vm = new ImageColorViewModel();

            // The colour model follows the same pattern, with IsColorTypeAny as the flag that must
            // be notified.
            Assert.PropertyChanged(vm, "IsColorTypeAny", () => vm.SetColorTypeCmd.Execute(ImageColorViewModel.Gray));
            Assert.Equal(ImageColorViewModel.Gray, vm.ImgColorType);
            Assert.False(vm.IsColorTypeAny);

            vm.SetColorTypeCmd.Execute(null);
            Assert.Null(vm.ImgColorType);
            Assert.True(vm.IsColorTypeAny);
        }

        /// <summary>
        /// Each row pairs a span constant with the resource key of its title, so xUnit runs the
        /// theory four times.
        /// </summary>
        public static IEnumerable<object[]> TimeSpans => new[]
        {
            new object[] { ImageTimeViewModel.ONE_DAY, "OnlineImageSearch_ONE_DAY" },
            new object[] { ImageTimeViewModel.ONE_WEEK, "OnlineImageSearch_ONE_WEEK" },
            new object[] { ImageTimeViewModel.ONE_MONTH, "OnlineImageSearch_ONE_MONTH" },
            new object[] { ImageTimeViewModel.ONE_YEAR, "OnlineImageSearch_ONE_YEAR" },
        };

        [Theory]
        [MemberData(nameof(TimeSpans))]
        public void SetDateRestrictCmd_SetsTheSpanWithItsTitleAndNullRestoresAny(string span, string titleKey)
        {
            var vm = new ImageTimeViewModel();

            // The notification checked here is for the derived TimeTitleString, not for
            // DateRestrict itself.
            Assert.PropertyChanged(vm, "TimeTitleString", () => vm.SetDateRestrictCmd.Execute(span));
            Assert.Equal(span, vm.DateRestrict);
            Assert.Equal(LocalizersRegistry.Localize(titleKey), vm.TimeTitleString);
            Assert.False(vm.IsTimeTypeAny);

            // After null, only IsTimeTypeAny is asserted.
            vm.SetDateRestrictCmd.Execute(null);
            Assert.True(vm.IsTimeTypeAny);
        }

        /// <summary>
        /// Each row ties a rights choice to its title key, a Creative Commons abbreviation and a
        /// licence link. The theory checks that all three derived properties match the row.
        /// </summary>
        public static IEnumerable<object[]> RightsChoices => new[]
        {
            new object[] { ImageRightsViewModel.SHARE_MODIFY_RIGHTS, "OnlineImageSearch_SHARE_MODIFY_RIGHTS", "CC BY", "https://creativecommons.org/licenses/by/3.0/" },
            new object[] { ImageRightsViewModel.SHARE_RIGHTS, "OnlineImageSearch_SHARE_RIGHTS", "CC BY-ND", "https://creativecommons.org/licenses/by-nd/3.0/" },
            new object[] { ImageRightsViewModel.SHARE_MODIFY_NONCOMMERCIAL_RIGHTS, "OnlineImageSearch_SHARE_MODIFY_NONCOMMERCIAL_RIGHTS", "CC BY-NC", "https://creativecommons.org/licenses/by-nc/3.0/" },
            new object[] { ImageRightsViewModel.SHARE_NONCOMMERCIAL_RIGHTS, "OnlineImageSearch_SHARE_NONCOMMERCIAL_RIGHTS", "CC BY-NC-ND", "https://creativecommons.org/licenses/by-nc-nd/3.0/" },
        };

        [Theory]
        [MemberData(nameof(RightsChoices))]
        public void SetRightsCmd_GivesTheLicenceOfTheChoiceAndAllRightsRestoresAny(string rights, string titleKey, string abbreviation, string link)
        {
            var vm = new ImageRightsViewModel();

            Assert.PropertyChanged(vm, "RightsHumanReadable", () => vm.SetRightsCmd.Execute(rights));
            Assert.Equal(rights, vm.Rights);
            Assert.Equal(LocalizersRegistry.Localize(titleKey), vm.RightsHumanReadable);
            Assert.Equal(abbreviation, vm.LicenseAbbreviation);
            Assert.Equal(link, vm.LicenseLink);

            // For rights, ALL_RIGHTS rather than null is the "any" choice. It gives the generic
            // title and an empty abbreviation and link.
            vm.SetRightsCmd.Execute(ImageRightsViewModel.ALL_RIGHTS);
            Assert.Equal(LocalizersRegistry.Localize("OnlineImageSearch_Rights"), vm.RightsHumanReadable);
            Assert.Equal(string.Empty, vm.LicenseAbbreviation);
            Assert.Equal(string.Empty, vm.LicenseLink);
        }

        [Fact]
        public void Rights_MissingFromTheTables_Throws()
        {
            var vm = new ImageRightsViewModel();

            // The command accepts a string missing from the tables without complaint;
            // KeyNotFoundException appears only when a derived property is read.
            vm.SetRightsCmd.Execute("(cc_sharealike)");

            // Each getter sits in a lambda so that Assert.Throws runs it and catches the exception
            // itself.
            Assert.Throws<KeyNotFoundException>(() => vm.LicenseLink);
            Assert.Throws<KeyNotFoundException>(() => vm.LicenseAbbreviation);
            Assert.Throws<KeyNotFoundException>(() => vm.RightsHumanReadable);
        }
    }
}
