/*
 * Checks the client access rules without a server: picking a priority licence by client name
 * through exact names and wildcard patterns, saving and reloading priority and reserved-licence
 * configs, allowing clients by IPv4 address range, comparing licence options, and building SNMP
 * identifiers. Each test builds its configs in memory, with one temp file for the reserved-licence
 * save and load.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using qualelia.CaptureCAM;
using renviMex;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    /// <summary>Client access rules (licences, priorities, address ranges) and the SNMP identifiers of part 003.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Each pattern's priority is its own length, so the priority found also tells which
        /// pattern matched: "PC*" gives 3 and "192.168.1.*" gives 11.
        /// </summary>
        private static SACPriorityConfig Priorities()
        {
            var config = new SACPriorityConfig { EnableSingleRules = true };
            foreach (var name in new[] { "PC*", "pc7", "192.168.1.*", "CAM+", "dev?" })
                config.Licenses.Add(new SACPriorityLicense { Name = name, Priority = name.Length });
            return config;
        }

        [Theory]
        [InlineData(@"pc8\jane", "PC*")]      // the part before '\' is the client name
        [InlineData(@"PC7\jane", "pc7")]      // an exact name beats a wildcard listed before it
        [InlineData("cam12", "CAM+")]
        [InlineData("CAM", null)]             // '+' needs at least one character
        [InlineData("dev", "dev?")]
        [InlineData("192.168.1.5", "192.168.1.*")]
        [InlineData("192x168x1x5", null)]     // dots of the name are literal
        [InlineData("other", null)]
        public void PriorityLicense_ExactNameThenWildcards(string client, string expected)
        {
            // No match gives null, which ?. passes on as the expected null name.
            Assert.Equal(expected, Priorities().GetPriorityLicense(client)?.Name);
        }

        [Fact]
        public void PriorityConfig_XmlRoundTrip_ComparesInOrder_AndOffMeansNoLicense()
        {
            var config = Priorities();
            // Saved under LivePriorities through the XML helpers of ServerConfigTests and loaded
            // back; false as the second argument leaves ReadOnly false.
            var loaded = SACPriorityConfig.LoadFromXml(ServerConfigTests.Node(
                ServerConfigTests.Write(w => SACPriorityConfig.SaveToXml(w, config, "LivePriorities"), null)), false);
            Assert.False(loaded.ReadOnly);
            Assert.True(config.IsSame(loaded));
            // "pc9" matches "PC*" regardless of case, giving priority 3.
            Assert.Equal(3, loaded.GetPriorityLicense("pc9").Priority);

            var copy = (SACPriorityLicense)config.Licenses[0].Clone();
            Assert.True(copy.Equals(config.Licenses[0]));
            copy.Priority++;
            // Equals compares the priority too, so raising it on the clone breaks equality.
            Assert.False(copy.Equals(config.Licenses[0]));

            loaded.Licenses.Reverse();
            // Reversing the list makes IsSame false, so licences are compared position by
            // position.
            Assert.False(config.IsSame(loaded));
            config.EnableSingleRules = false;
            // With single rules off, even the exact name pc7 finds no licence.
            Assert.Null(config.GetPriorityLicense("pc7"));
        }

        [Theory]
        [InlineData("10.0.0.200", true)]
        [InlineData("10.0.0.250", true)]   // last byte above To's last byte, yet inside the range
        [InlineData("10.0.1.10", true)]
        [InlineData("10.0.1.11", false)]
        [InlineData("10.0.0.199", false)]
        [InlineData("::1", false)]         // IPv6 never matches an IPv4 range
        public void ReservedConfig_RangeRule_ComparesWholeAddresses(string client, bool allowed)
        {
            var config = new SACReservedLicenseConfig { EnableRangeRules = true };
            config.Ranges.Add(new SACNetworkRange { Name = "lab", FromAddress = "10.0.0.200", ToAddress = "10.0.1.10" });
            Assert.Equal(allowed, config.IsClientAllowed(IPAddress.Parse(client)));
            config.EnableRangeRules = false;
            // With range rules off, every client is allowed, including IPv6.
            Assert.True(config.IsClientAllowed(IPAddress.Parse(client)));
        }

        [Fact]
        public void ReservedConfig_FileSaveLoad_IsSame_AndListsPdaLicenses()
        {
            var config = new SACReservedLicenseConfig { EnableSingleRules = true, EnableRangeRules = true };
            config.Licenses.Add(new SACReservedLicense { Name = "PDA*" });
            config.Licenses.Add(new SACReservedLicense { Name = "desk", PDALicense = false });
            config.Ranges.Add(new SACNetworkRange { Name = "lab", FromAddress = "10.0.0.200", ToAddress = "10.0.1.10" });
            // Only licences flagged for PDA are listed; "desk" has PDALicense false and is left
            // out.
            Assert.Equal(new[] { "PDA*" }, config.GetReservedLicenses(ReservedLicenseType.PDAConn).Select(l => l.Name));
            // "pda3" matches "PDA*" regardless of case.
            Assert.Equal("PDA*", config.GetReservedLicense("pda3").Name);

            var file = Path.Combine(Path.GetTempPath(), "q003-sac-" + Guid.NewGuid().ToString("N") + ".xml");
            config.Save(file);
            var loaded = new SACReservedLicenseConfig();
            loaded.Load(file);
            // The file is deleted right after loading, before the assertions, so a failure leaves
            // no file behind.
            File.Delete(file);
            Assert.True(config.IsSame(loaded));
            // A false PDALicense survives the save and load rather than falling back to a default.
            Assert.False(((SACReservedLicense)loaded.Licenses[1]).PDALicense);
            // Moving the range end by one address is enough to make IsSame false.
            loaded.Ranges[0].ToAddress = "10.0.1.11";
            Assert.False(config.IsSame(loaded));

            config.EnableSingleRules = false;
            Assert.Null(config.GetReservedLicense("pda3"));
            // Turning single rules off hides every reserved licence, both in lookup and in the PDA
            // list.
            Assert.Empty(config.GetReservedLicenses(ReservedLicenseType.PDAConn));
        }

        [Fact]
        public void LicenseOption_IsSame_ComparesAllFields()
        {
            Assert.True(new LicenseOption(3) { Quantity = 2 }.IsSame(new LicenseOption(3) { Quantity = 2 }));
            // Options equal in id and quantity differ once one has demo days.
            Assert.False(new LicenseOption(3) { Quantity = 2 }.IsSame(new LicenseOption(3) { Quantity = 2, DemoDays = 30 }));
        }

        [Fact]
        public void SnmpCapture_Oids_HangUnderTheCompanyTree()
        {
            Assert.Equal("1.3.6.1.4.1.45120.6.1", SnmpCapture.CaptureSpecificOid.ToString());
            // A child built from the parent and StatusOid appends ".1" to the parent, and it lies
            // under CaptureOid.
            var status = new QualeliaSnmpOid(SnmpCapture.CaptureSpecificOid, SnmpCapture.StatusOid);
            Assert.Equal("1.3.6.1.4.1.45120.6.1.1", status.ToString());
            Assert.True(status.StartsWith(SnmpCapture.CaptureOid));
        }
    }
}
