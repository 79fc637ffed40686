// Stand-in for Infragistics WinForms (Infragistics.Win.UltraWinEditors): a numeric editor
// (NumericUpDown brings ISupportInitialize).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraNumericEditor : NumericUpDown
    {
    }
}
