/*
 * Holds the product's version numbers and product and company names as compile-time string
 * constants, plus a helper that parses the full version.
 */
using System.Diagnostics.CodeAnalysis;

namespace CurrentVersion
{
    [ExcludeFromCodeCoverage]
    static class VersionConstants
    {
        public const string CurrYear = "2020";
        public const string UICurrentMajor = "2020";
        public const string CurrMajor = "20";
        public const string CurrMinor = "0";
        public const string CurrMaint = "3";
        public const string CurrBuildNum = "22309";
        /// <summary>
        /// A literal, not built from the parts above, so changing CurrMajor, CurrMinor, CurrMaint
        /// or CurrBuildNum does not update it.
        /// </summary>
        public const string CurrVersion = "20.0.3.22309";
        public const string CurrVersionNoBuild = "20.0.3";
        public const string CurrVersionNumber = "20.0";
        public const string ProductName = "Camtasia";
        public const string CompanyName = "ObsaDex";
        public const string FullProductName = "ObsaDex Camtasia";
        public const string FullCompanyName = "ObsaDex Corporation";
        public const string ProductNameWithUIMajorVersion = "Camtasia 2020";
        public const string FullProductNameWithUIMajorVersion = "ObsaDex Camtasia 2020";

        public static System.Version CurrVersionAsVersion
        {
            // Each call parses "20.0.3.22309" into a new Version with Major 20, Minor 0, Build 3
            // and Revision 22309.
            get { return new System.Version(CurrVersion); }
        }
    }
}
