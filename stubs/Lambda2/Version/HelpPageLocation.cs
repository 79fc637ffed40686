// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the help manual's pages of the
// framework's own screens.
namespace Hand.Fendevio.Lambda
{
    public static class HelpPageLocation
    {
        /// <summary>Creating amended data (修正申告) from a list of data files.</summary>
        public const int systemshuuseishissanngimain = 111;
        /// <summary>Creating interim data (予定申告) from a list of data files.</summary>
        public const int systemyoteisinkokuginimain = 113;
    }
}
