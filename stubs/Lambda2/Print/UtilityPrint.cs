// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the print rule of Utility.
using System.Collections.Generic;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Lambda
{
    public static partial class Utility
    {
        /// <summary>
        /// Fits an address to the width (in half-width characters; a full-width one counts two): a
        /// longer address is broken into lines of that width.
        /// </summary>
        public static void ZeirishiAddressStringAdjust(ref OutRecClass outrec_, int width_)
        {
            List<string> lines = new List<string>();
            string line = string.Empty;
            int w = 0;
            foreach (char c in string.Join("", outrec_.Text))
            {
                int cw = c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F) ? 1 : 2;
                if (w + cw > width_ && line.Length > 0)
                {
                    lines.Add(line);
                    line = string.Empty;
                    w = 0;
                }
                line += c;
                w += cw;
            }
            lines.Add(line);
            outrec_.Text = lines.ToArray();
        }
    }
}
