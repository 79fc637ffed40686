// Stand-in for Infragistics WinForms (Infragistics.Win.Misc): a group box.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public UltraGroupBox()
        {
            ContentPadding = new Margins(this);
        }

        public Margins ContentPadding { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
