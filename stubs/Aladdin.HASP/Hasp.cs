// Stand-in for the SDK of the Sentinel HASP licence dongle (namespace Aladdin.HASP), which can't be had here,
// and for the dongle itself, a device that is not rebuilt. It has only the members AuthorizedInfo calls, and no
// dongle is ever present: every login, session query and update fails with KeyNotFound, never StatusOk.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk,
        TooManyUsers,
        /// <summary>No dongle is attached: what every call of this stand-in gives.</summary>
        KeyNotFound
    }

    public class HaspFeature
    {
        private readonly int id;
        private readonly bool isDefault;

        private HaspFeature(int id, bool isDefault)
        {
            this.id = id;
            this.isDefault = isDefault;
        }

        public static HaspFeature Default { get { return new HaspFeature(0, true); } }

        public static HaspFeature FromFeature(int feature) { return new HaspFeature(feature, false); }

        public bool IsDefault { get { return isDefault; } }
    }

    public class Hasp : IDisposable
    {
        /// <summary>The format that asks GetSessionInfo for the key's description.</summary>
        public const string KeyInfo = "<haspformat format=\"keyinfo\"/>";

        public Hasp(HaspFeature feature) { Feature = feature; }

        public HaspFeature Feature { get; private set; }

        public HaspStatus Login(string vendorCode, string scope) { return HaspStatus.KeyNotFound; }

        public bool IsLoggedIn() { return false; }

        public HaspStatus GetSessionInfo(string format, ref string info) { return HaspStatus.KeyNotFound; }

        public static HaspStatus Update(string update, ref string info) { return HaspStatus.KeyNotFound; }

        public void Dispose() { }
    }
}
