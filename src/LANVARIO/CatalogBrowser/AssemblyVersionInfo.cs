/*
 * String constants for the four version parts, which together read 4.5.0.1.
 */
namespace LANVARIO.CatalogBrowser
{
    class AssemblyVersionInfo
    {
        public const string MajorVersion = "4";
        public const string MinorVersion = "5";
        public const string BuildNumber = "0";
        public const string Revision = "1";
    }
}
