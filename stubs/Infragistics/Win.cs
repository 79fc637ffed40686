// Stand-in for Infragistics WinForms (Infragistics.Win): the shared setting values and margins.
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>The inner margin of a group box; setting a side moves its contents.</summary>
    public class Margins
    {
        private readonly Control owner;

        internal Margins(Control owner_)
        {
            owner = owner_;
        }

        public int Left
        {
            get { return owner.Padding.Left; }
            set { owner.Padding = new Padding(value, owner.Padding.Top, owner.Padding.Right, owner.Padding.Bottom); }
        }
    }
}
