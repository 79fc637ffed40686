// Stand-in for the maker's framework (Hand.Fendevio.Lambda.Controls): an input sheet's cell and row.
namespace Hand.Fendevio.Lambda.Controls
{
    public class Cell
    {
        /// <summary>The most characters the cell takes.</summary>
        public int MaxInt { get; set; }
    }

    public class Row
    {
        /// <summary>The text cut to the cell's length limit.</summary>
        public string LimitInputCheckStr(Cell cell_, string text_)
        {
            text_ = text_ ?? string.Empty;
            return cell_.MaxInt > 0 && text_.Length > cell_.MaxInt ? text_.Substring(0, cell_.MaxInt) : text_;
        }
    }
}
