/*
 * Static helpers shared across the app for formatting ordinals, turning Unix-epoch seconds into
 * DateTime values, and applying the salon's configuration. The configuration helpers read the
 * static App.AppSettings, so they depend on those settings having been loaded first. The version
 * check also shares the App.IsAppUpgradeMessageAppeared flag with the rest of the app, which
 * limits its true result to once while that flag stays set. The colour helper pushes every theme
 * colour into the application-wide resource dictionary in one pass.
 */
using System;

using Salon.Interfaces;
using Xamarin.Forms;
using System.Globalization;
using Acr.UserDialogs;
using Splat;
using Newtonsoft.Json;
using System.Net.Http;
using Salon.Models;
using Plugin.Connectivity;

namespace Salon.Services {
    public class RENSANORFunctions {
        /// <summary>
        /// Returns only the English ordinal suffix for a number given as text, judged from its last
        /// characters; the number itself is not included. A null argument throws from EndsWith, and
        /// an empty string matches no test and gets "th".
        /// </summary>
        public static string DisplayWithSuffix(string num) {
            // The endings 11, 12 and 13 must be tested before the single digits 1, 2 and 3, or
            // "112" would get "nd" instead of "th". For example, "21" passes these three tests and
            // stops at the "1" test with "st".
            if (num.EndsWith("11", false, System.Globalization.CultureInfo.InvariantCulture))
                return "th";
            if (num.EndsWith("12", false, System.Globalization.CultureInfo.InvariantCulture))
                return "th";
            if (num.EndsWith("13", false, System.Globalization.CultureInfo.InvariantCulture))
                return "th";
            if (num.EndsWith("1", false, System.Globalization.CultureInfo.InvariantCulture))
                return "st";
            if (num.EndsWith("2", false, System.Globalization.CultureInfo.InvariantCulture))
                return "nd";
            if (num.EndsWith("3", false, System.Globalization.CultureInfo.InvariantCulture))
                return "rd";
            // The digits 0 and 4 to 9 land here, as does any text not ending in a digit; for
            // example, "5" gives "th".
            return "th";
        }

        /// <summary>
        /// Converts a Unix timestamp in seconds to the device's local time. The epoch value has
        /// DateTimeKind.Unspecified, and ToLocalTime treats such a value as UTC. For example, 86400
        /// becomes 2 January 1970 00:00 UTC shifted by the device's offset, and negative input
        /// gives times before 1970.
        /// </summary>
        public static DateTime DateTimeFromSeconds(int seconds) {
            try {
                #region Trying to Convert Date for Android

                // Timestamp is seconds past epoch
                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                // seconds past epoch
                dtDateTime = dtDateTime.AddSeconds( seconds );
                // local time zone
                dtDateTime = dtDateTime.ToLocalTime();

                // The result has DateTimeKind.Local, so calling ToLocalTime on it again would not
                // shift it a second time.
                return dtDateTime;

                #endregion
            } catch {
                // Any exception is answered with the current local time rather than an error, so
                // callers get a value either way.
                return System.DateTime.Now;
            }
        }

        /// <summary>
        /// Does the same conversion as DateTimeFromSeconds but skips the local-time shift. The
        /// result is the UTC clock time with DateTimeKind.Unspecified; for example, 3600 gives 1
        /// January 1970 01:00 on every device.
        /// </summary>
        public static DateTime DateTimeFromSecondsGlobal(int seconds) {
            try {
                #region Trying to Convert Date for Android

                // Timestamp is seconds past epoch
                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                // seconds past epoch
                dtDateTime = dtDateTime.AddSeconds(seconds);

                return dtDateTime;

                #endregion
            } catch {
                // On failure this yields DateTime.Now, which is local time rather than the
                // UTC-based value the normal path returns.
                return System.DateTime.Now;
            }
        }

        // the salon's background image: none where its address is empty or not absolute
        public static ImageSource BackgroundImageSource() =>
            Uri.TryCreate(App.AppSettings.BackgroundImage, UriKind.Absolute, out Uri uri) ? ImageSource.FromUri(uri) : null;

        /// <summary>
        /// Returns true when the version configured for the current platform is newer than the
        /// installed one. A true result sets App.IsAppUpgradeMessageAppeared, so the method returns
        /// true at most once while that flag stays set. Version.Parse compares numerically by
        /// component, so "2.10" counts as newer than "2.9". A setting or installed version that is
        /// not a valid version string throws out of this method, since nothing here catches it.
        /// </summary>
        public static bool CheckAppVersion() {
            if (!App.IsAppUpgradeMessageAppeared) {
                // The installed version comes from the platform-specific IAppVersionProvider
                // registered with DependencyService.
                string appVersion = DependencyService.Get<IAppVersionProvider>().AppVersion;
                switch(Device.RuntimePlatform)
                {
                    case Device.Android:
                        // For example, a setting of "3.1.0" against an installed "3.0.9" is
                        // greater, so the flag is set and true is returned. Equal versions return
                        // false and leave the flag unset, so later calls check again.
                        if (Version.Parse(App.AppSettings.AndroidAppversion) > Version.Parse(appVersion))
                        {
                            App.IsAppUpgradeMessageAppeared = true;
                            return true;
                        }
                        break;

                    // The iOS branch mirrors the Android branch but reads IOSAppversion.
                    case Device.iOS:
                        if (Version.Parse(App.AppSettings.IOSAppversion) > Version.Parse(appVersion))
                        {
                            App.IsAppUpgradeMessageAppeared = true;

                            return true;
                        }
                        break;
                }
                
            }
            // Reached when the flag is already set, the configured version is not newer, or the
            // platform is neither Android nor iOS.
            return false;
        }

        /// <summary>
        /// Copies the salon's colour settings, held as hex strings, into
        /// Application.Current.Resources under fixed keys. All assignments share one try block. If
        /// any conversion throws, the keys before it are already replaced, the keys after it keep
        /// their previous values, and the caller sees no error.
        /// </summary>
        public static void SetResourceColor() {
            try
            {
                // Several keys carry names that do not match the setting feeding them; for
                // example, "Separator" takes HeaderLineColor and "LineColor" takes
                // PrimaryAppColor. Code reading a key must go by this mapping, not by the key's
                // name.
                Application.Current.Resources["Separator"] = Color.FromHex(App.AppSettings.HeaderLineColor);
                Application.Current.Resources["LineColor"] = Color.FromHex(App.AppSettings.PrimaryAppColor);
                // "BlackColor" holds HighlightTextColor, whatever colour the salon chose.
                Application.Current.Resources["BlackColor"] = Color.FromHex(App.AppSettings.HighlightTextColor);
                Application.Current.Resources["SubmitButton"] = Color.FromHex(App.AppSettings.SubmitButton);
                Application.Current.Resources["LinkColour"] = Color.FromHex(App.AppSettings.LinkColour);
                // "PinkColor" carries the secondary app colour, and "GrayColor" below carries the
                // text colour.
                Application.Current.Resources["PinkColor"] = Color.FromHex(App.AppSettings.SecondaryAppColor);
                Application.Current.Resources["ButtonNoColor"] = Color.FromHex(App.AppSettings.ButtonNoColor);
                Application.Current.Resources["GrayColor"] = Color.FromHex(App.AppSettings.TextColor);
                Application.Current.Resources["LightGrayColor"] = Color.FromHex(App.AppSettings.LightTextColor);
                Application.Current.Resources["DarkColor"] = Color.FromHex(App.AppSettings.BasketItemsTextColor);

                // "WhiteColor" takes the reverse highlight text colour, the counterpart of
                // "BlackColor" above.
                Application.Current.Resources["WhiteColor"] = Color.FromHex(App.AppSettings.HighlightTextColorReverse);

                Application.Current.Resources["ContactOpeningHoursColor"] = Color.FromHex(App.AppSettings.ContactOpeningHoursColor);
                Application.Current.Resources["ContactOpeningDirectionsColor"] = Color.FromHex(App.AppSettings.ContactOpeningDirectionsColor);
                Application.Current.Resources["ContactOpeningCallColor"] = Color.FromHex(App.AppSettings.ContactOpeningCallColor);
                Application.Current.Resources["ContactOpeningShareColor"] = Color.FromHex(App.AppSettings.ContactOpeningShareColor);
                Application.Current.Resources["BadgeBackgroundColor"] = Color.FromHex(App.AppSettings.BadgeBackgroundColor);

                Application.Current.Resources["ContactTeamMember1Color"] = Color.FromHex(App.AppSettings.ContactTeamMember1Color);
                Application.Current.Resources["ContactTeamMember2Color"] = Color.FromHex(App.AppSettings.ContactTeamMember2Color);
                Application.Current.Resources["ContactTeamMember3Color"] = Color.FromHex(App.AppSettings.ContactTeamMember3Color);

                Application.Current.Resources["PlaceholderColor"] = Color.FromHex(App.AppSettings.PlaceholderColor);

                #region New Colors

                // From here on, most keys are named after the setting they read.
                Application.Current.Resources["HeaderBackgroundColor"] = Color.FromHex(App.AppSettings.HeaderColor);

                Application.Current.Resources["FooterBackgroundColor"] = Color.FromHex(App.AppSettings.FooterColor);

                Application.Current.Resources["BadgeTextColor"] = Color.FromHex(App.AppSettings.BadgeTextColor);

                Application.Current.Resources["BackInHeaderColor"] = Color.FromHex(App.AppSettings.BackInHeaderColor);

                Application.Current.Resources["TimeSlotsLeftRightArrowColor"] = Color.FromHex(App.AppSettings.TimeSlotsLeftRightArrowColor);

                Application.Current.Resources["MeInBottomMenuColor"] = Color.FromHex(App.AppSettings.MeInBottomMenuColor);

                Application.Current.Resources["BookInBottomMenuColor"] = Color.FromHex(App.AppSettings.BookInBottomMenuColor);

                Application.Current.Resources["GiftCardInBottomMenuColor"] = Color.FromHex(App.AppSettings.GiftCardInBottomMenuColor);

                Application.Current.Resources["ContactInBottomMenuColor"] = Color.FromHex(App.AppSettings.ContactInBottomMenuColor);

                Application.Current.Resources["ContactLeftRightArrowColor"] = Color.FromHex(App.AppSettings.ContactLeftRightArrowColor);
                Application.Current.Resources["ContactDetailsIconColor"] = Color.FromHex(App.AppSettings.ContactDetailsIconColor);
                Application.Current.Resources["ContactDirectionsIconColor"] = Color.FromHex(App.AppSettings.ContactDirectionsIconColor);
                Application.Current.Resources["ContactCallIconColor"] = Color.FromHex(App.AppSettings.ContactCallIconColor);
                Application.Current.Resources["ContactShareIconColor"] = Color.FromHex(App.AppSettings.ContactShareIconColor);

                Application.Current.Resources["StarColor"] = Color.FromHex(App.AppSettings.StarColor);
                Application.Current.Resources["SelectedInBottomTabColor"] = Color.FromHex(App.AppSettings.SelectedInBottomTabColor);
                Application.Current.Resources["ContactSendEmailTextColor"] = Color.FromHex(App.AppSettings.ContactSendEmailTextColor);
                Application.Current.Resources["ContactMakeBookingBackgroundColor"] = Color.FromHex(App.AppSettings.ContactMakeBookingBackgroundColor);

                Application.Current.Resources["ChangeDetailsProfileBGColor"] = Color.FromHex(App.AppSettings.ChangeDetailsProfileBGColor);
                Application.Current.Resources["ContactCardBgColor"] = Color.FromHex(App.AppSettings.ContactCardBgColor);
                Application.Current.Resources["ContactWebsiteImageTintColor"] = Color.FromHex(App.AppSettings.ContactWebsiteImageTintColor);
                Application.Current.Resources["ContactMakeBookingTintColor"] = Color.FromHex(App.AppSettings.ContactMakeBookingTintColor);

                Application.Current.Resources["CheckBoxTintColor"] = Color.FromHex(App.AppSettings.CheckBoxTintColor);
                Application.Current.Resources["RadioBoxTintColor"] = Color.FromHex(App.AppSettings.RadioBoxTintColor);


                // The GC keys each take the setting of the same name: three denomination colours,
                // then tints and list backgrounds.
                Application.Current.Resources["GCDenomination1Color"] = Color.FromHex(App.AppSettings.GCDenomination1Color);
                Application.Current.Resources["GCDenomination2Color"] = Color.FromHex(App.AppSettings.GCDenomination2Color);
                Application.Current.Resources["GCDenomination3Color"] = Color.FromHex(App.AppSettings.GCDenomination3Color);

                Application.Current.Resources["LoginScreenDividerLineTintColor"] = Color.FromHex(App.AppSettings.LoginScreenDividerLineTintColor);
                Application.Current.Resources["GCSettingCloseTintColor"] = Color.FromHex(App.AppSettings.GCSettingCloseTintColor);
                Application.Current.Resources["GCMailTintColor"] = Color.FromHex(App.AppSettings.GCMailTintColor);
                Application.Current.Resources["GCBarcodeTintColor"] = Color.FromHex(App.AppSettings.GCBarcodeTintColor);
                Application.Current.Resources["GCListLeftTopBGColor"] = Color.FromHex(App.AppSettings.GCListLeftTopBGColor);
                Application.Current.Resources["GCListLeftBottomBGColor"] = Color.FromHex(App.AppSettings.GCListLeftBottomBGColor);

                Application.Current.Resources["LoyaltyBottomMenuColor"] = Color.FromHex(App.AppSettings.LoyaltyBottomMenuColor);
                Application.Current.Resources["LoyaltyTitleTextColor"] = Color.FromHex(App.AppSettings.LoyaltyTitleTextColor);
                Application.Current.Resources["LoyaltyBackgroundColor"] = Color.FromHex(App.AppSettings.LoyaltyBackgroundColor);
                Application.Current.Resources["LoyaltyTitleBackgroundColor"] = Color.FromHex(App.AppSettings.LoyaltyTitleBackgroundColor);
                Application.Current.Resources["LoyaltyEmptyStampColor"] = Color.FromHex(App.AppSettings.LoyaltyEmptyStampColor);
                Application.Current.Resources["LoyaltyStampTintColor"] = Color.FromHex(App.AppSettings.LoyaltyStampTintColor);

                Application.Current.Resources["ButtonColor"] = Color.FromHex(App.AppSettings.ButtonColor);
                // The last key, "BackgroundColor", reads BackgroundColour, which is spelled
                // differently. Being last, it is the first to be skipped if any earlier conversion
                // throws.
                Application.Current.Resources["BackgroundColor"] = Color.FromHex(App.AppSettings.BackgroundColour);
                #endregion
            }
            catch (Exception)
            {
            }
        }
    }
}
