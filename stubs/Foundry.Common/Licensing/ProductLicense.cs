// Replacement for the maker's Foundry.Common library: a licence whose signature was verified.
namespace Foundry.Common.Licensing
{
    /// <summary>
    /// Made only by FoundryLicenseManager, for a licence file whose signature verified.
    /// </summary>
    public sealed class ProductLicense
    {
        internal ProductLicense()
        {
        }
    }
}
