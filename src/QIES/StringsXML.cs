/*
 * Holds the message for a manifest that lacks its Package/Applications/Application node.
 */
namespace QIES
{
    internal static class StringsXML
    {
        public const string XMLPackageApp = "The manifest has no Package/Applications/Application node.";
    }
}
