/*
 * Checks licensing with no dongle present, and the network scan for units. AuthorizedInfo's
 * EncryptionType and AuthorizationCode are static and shared by every test, so a test that changes
 * them restores them in finally. The scan test pumps Windows messages while it waits for the
 * manager's callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galdevia.IPOffice.WhoIs2.Model;
using SafeNetAuthorized;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using Xunit;

namespace BackEnd.Tests
{
    public class LicenceAndDiscoveryTests
    {
        [Fact]
        public void Without_a_dongle_no_module_is_licensed_and_the_dongle_calls_report_failure()
        {
            // With EncryptionType 0 and no dongle attached, every AUTHORITYTYPE value is refused,
            // and the dongle calls report failure through their out values.
            AuthorizedInfo.EncryptionType = 0;
            var info = new AuthorizedInfo();
            foreach (AUTHORITYTYPE module in Enum.GetValues(typeof(AUTHORITYTYPE)))
                Assert.False(info.IsAuthority(module), module.ToString());
            Assert.False(info.CheckSoftDog());
            string error;
            Assert.Equal("", info.GetSafeNetCode(out error));
            Assert.Equal("Error while logging in to Sentinel key", error);
            string result;
            info.CommandV2CFile("<hasp_update/>", out result);
            Assert.StartsWith("授权失败", result);
        }

        [Fact]
        public void An_empty_or_malformed_offline_code_licenses_nothing()
        {
            var info = new AuthorizedInfo();
            try
            {
                // Under EncryptionType 1 the code is read from AuthorizationCode. None of these
                // license anything: an empty code, too few comma-separated parts, eight plain
                // numbers, or eight parts where one holds ‖-separated items.
                AuthorizedInfo.EncryptionType = 1;
                foreach (string code in new[] { "", "a,b,c", "1,2,3,4,5,6,7,8", "1,2,3,4,只有‖三项‖内容,6,7,8" })
                {
                    AuthorizedInfo.AuthorizationCode = code;
                    Assert.False(info.IsAuthority(AUTHORITYTYPE.AUTHORITY_REPORT), code);
                }
            }
            finally { AuthorizedInfo.EncryptionType = 0; AuthorizedInfo.AuthorizationCode = ""; }
        }

        [Fact]
        public void WhoIs2Manager_finds_the_unit_on_127_0_0_1_and_passes_over_an_empty_address()
        {
            using (var unit = new IPOfficeUnitStub.IPOfficeUnit())
            {
                var manager = new WhoIs2Manager { SearchCriteria = "127.0.0.2;127.0.0.1" };
                var found = new List<LocatedIPOffice>();
                var progress = new List<uint>();
                // Found units are added under a lock, since the callback may run on another
                // thread.
                manager.eFoundIPOCallback += lipo => { lock (found) found.Add(lipo); };
                manager.efireProgress += (s, e) => progress.Add(e.Progress);
                Assert.True(manager.StartScan());
                Assert.Equal(2u, manager.MaxScanRange);
                var end = DateTime.Now.AddSeconds(20);
                // Waits up to 20 seconds until progress has reached 2 and one unit has been found.
                // DoEvents lets callbacks that go through the message loop run in the meantime.
                while (DateTime.Now < end && !(progress.Count > 0 && progress.Last() == 2 && found.Count == 1))
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                var ipo = found.Single();
                Assert.Equal("127.0.0.1", ipo.IPAddress);
                Assert.Equal("Office1", ipo.Name);
                Assert.Equal("IP 500 V2", ipo.Type);
                Assert.Equal("11.1.2.0 build 8", ipo.Version);
                Assert.Equal("50804", ipo.BasePort);
                Assert.Equal("Standard", ipo.Mode);
                Assert.Equal(2u, progress.Last());
            }
        }

        [Fact]
        public void A_malformed_search_criteria_is_refused()
        {
            // A criteria string is a ";" list of addresses or ascending a-b ranges. An empty
            // string, three parts, an open or descending range, a three-way range and a host name
            // are all refused, and StartScan returns false for a refused criteria.
            Assert.True(WhoIs2.ValidateSearchCriteria("192.0.2.1;192.0.2.10-192.0.2.20"));
            foreach (string bad in new[] { "", "192.0.2", "192.0.2.1-", "192.0.2.9-192.0.2.1", "1.2.3.4-1.2.3.5-1.2.3.6", "host" })
                Assert.False(WhoIs2.ValidateSearchCriteria(bad), bad);
            Assert.False(new WhoIs2Manager { SearchCriteria = "not an address" }.StartScan());
        }
    }
}
