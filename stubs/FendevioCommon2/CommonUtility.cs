// Stand-in for the maker's FendevioCommon2: the product's edition names.
namespace Hand.Fendevio.FendevioCommon2
{
    public enum ProductType { Product, Demo }

    public static class CommonUtility
    {
        /// <summary>The edition as the title shows it: the year name (体験 for the trial edition).</summary>
        public static string GetBanString(string nendo_, ProductType type_)
        {
            return nendo_;
        }
    }
}
