// Stand-in for the maker's framework (Hand.Fendevio.Lambda): version strings as numbers.
namespace Hand.Fendevio.Lambda
{
    public static partial class Utility
    {
        /// <summary>
        /// A version ("1.0", "2015.0.0", or "体験 - 0.0" with the edition's name before " - ") as a
        /// number that orders versions: each of the first three parts counts in thousands, so "1.0"
        /// is 1000000 and "2015.0.0" 2015000000.
        /// </summary>
        public static int VersionStringConvert(string version_)
        {
            string v = version_ ?? "";
            int dash = v.LastIndexOf(" - ");
            if (dash >= 0) v = v.Substring(dash + 3);
            string[] parts = v.Trim().Split('.');
            int n = 0;
            for (int i = 0; i < 3; i++)
            {
                int p;
                n = n * 1000 + (i < parts.Length && int.TryParse(parts[i], out p) ? p : 0);
            }
            return n;
        }
    }
}
