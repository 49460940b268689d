/*
 * Wraps the application settings store: each getter reads one property of Settings.Default and
 * each setter assigns that property and then saves the store at once. Callers never need a
 * separate save step, but every setter call writes to disk.
 */
namespace Export
{
    using FileConverter.Properties;

    /// <summary>
    /// The user's settings, saved on every change so they are kept between runs.
    /// </summary>
    internal static class UserSettings
    {
        internal static string GetLicensedEmail()
        {
            return Settings.Default.LicensedEmail;
        }

        internal static void SetLicensedEmail(string value)
        {
            Settings.Default.LicensedEmail = value;
            // Save writes all settings properties, not just this one, so any change another caller
            // has made to Settings.Default but not yet saved is persisted here too.
            Settings.Default.Save();
        }

        internal static string GetLicenseKey()
        {
            return Settings.Default.LicenseKey;
        }

        internal static void SetLicenseKey(string value)
        {
            Settings.Default.LicenseKey = value;
            Settings.Default.Save();
        }

        internal static int GetHeight()
        {
            return Settings.Default.Height;
        }

        internal static void SetHeight(int value)
        {
            Settings.Default.Height = value;
            Settings.Default.Save();
        }

        internal static int GetWidth()
        {
            return Settings.Default.Width;
        }

        internal static void SetWidth(int value)
        {
            Settings.Default.Width = value;
            Settings.Default.Save();
        }

        internal static bool GetResize()
        {
            return Settings.Default.Resize;
        }

        internal static void SetResize(bool value)
        {
            Settings.Default.Resize = value;
            Settings.Default.Save();
        }
    }
}
