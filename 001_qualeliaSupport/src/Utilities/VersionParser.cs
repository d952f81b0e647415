/*
 * Parses version strings that may carry a suffix after a space or hyphen, and checks them against
 * a required version, with any suffix marking a pre-release.
 */
using System;

namespace qualelia.Support.Utilities
{
    static class VersionParser
    {
        internal static (Version version, bool isBeta) ParseVersion(string? versionString)
        {
            // These values stay when parsing fails: 0.0 marked beta, which meets no requirement in
            // CheckRequiredVersion.
            var version = new Version(0, 0);
            bool isBeta = true;

            if (string.IsNullOrEmpty(versionString))
                return (version, isBeta);

            try
            {
                int indexDivide = versionString.IndexOf(' ');
                int indexMinus = versionString.IndexOf('-');

                int indexDiv = indexDivide;
                // Cuts at whichever separator comes first: "2.1.3-rc 1" is cut at the hyphen,
                // giving 2.1.3 with isBeta true.
                if (indexDivide < 0 || (indexDivide > indexMinus && indexMinus >= 0))
                    indexDiv = indexMinus;

                string strVersion = (indexDiv < 0) ?
                    versionString : versionString.Substring(0, indexDiv);

                version = new Version(strVersion);

                isBeta = strVersion.Length != versionString.Length;
            }
            catch
            { }

            return (version, isBeta);
        }

        public static bool CheckRequiredVersion(Version reqVersion, string? foundVersionString)
        {
            var (version, isBeta) = ParseVersion(foundVersionString);
            // Equal versions pass only without a suffix: a requirement of 2.1 accepts "2.1" but
            // not "2.1 beta".
            return version > reqVersion ||
                   (version == reqVersion && !isBeta);
        }

    }
}
