// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the PDF viewer of the help manual.
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public static class ShowHelp
    {
        /// <summary>Says which page of the help manual it would open.</summary>
        public static void ShowPDFHelp(int page_)
        {
            MessageManager.Show("ヘルプ（PDF マニュアル）の " + page_ + " ページを開きます。", "ヘルプ",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
