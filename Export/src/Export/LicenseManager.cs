// Stand-in for the license check, which always refuses: no key scheme is known and none is made.
// Every email and key is rejected, so the program always runs as the demo edition.
namespace Export
{
    using FileConverter.Enums;

    internal static class LicenseManager
    {
        internal static bool Validate(string email, string key)
        {
            return false;
        }

        internal static bool IsDemo()
        {
            return true;
        }

        internal static bool IsLicensed()
        {
            return false;
        }

        internal static bool IsStandardEdition()
        {
            return false;
        }

        internal static bool IsProEdition()
        {
            return false;
        }

        internal static bool IsEnterpriseEdition()
        {
            return false;
        }
    }

    internal static class EditionProvider
    {
        internal static EnumEdition GetEdition()
        {
            return EnumEdition.Demo;
        }
    }

    /// <summary>
    /// Runtime state shared by the view models; trial mode follows the license check.
    /// </summary>
    public sealed class GlobalSetting
    {
        public static GlobalSetting CurrentInstance { get; } = new GlobalSetting();

        public bool IsTrial => LicenseManager.IsDemo();
    }
}
