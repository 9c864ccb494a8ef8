// Stand-in of the licence library the add-in checks (namespace Cryptlex): it always refuses.
// No key, setting, flag, environment variable or date makes it accept.
using System;

namespace Cryptlex
{
    public static class LexActivator
    {
        public const int LA_OK = LexStatusCodes.LA_OK;

        // The status every check returns: there is no licence.
        private const int NoLicence = 1;

        public enum PermissionFlags : uint
        {
            LA_USER = 1
        }

        public static void SetProductData(string productData) { }

        public static void SetProductId(string productId, PermissionFlags flags) { }

        public static void SetLicenseKey(string licenseKey) { }

        public static int ActivateLicense() { return NoLicence; }

        public static int IsLicenseGenuine() { return NoLicence; }

        public static int IsTrialGenuine() { return NoLicence; }
    }

    public static class LexStatusCodes
    {
        public const int LA_OK = 0;
    }

    public static class LexActivatorStatusCodes
    {
        public const int LA_OK = LexStatusCodes.LA_OK;
    }

    public class LexActivatorException : Exception
    {
        public LexActivatorException(int code) : base("Licence error " + code) { Code = code; }

        public int Code { get; }
    }
}
