// Stand-in for Infragistics WinForms (Infragistics.Win.Misc): a group box.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>The inner margin of a group box; setting a side moves its contents.</summary>
    public class ContentPadding
    {
        private readonly Control owner;

        internal ContentPadding(Control owner_)
        {
            owner = owner_;
        }

        public int Left
        {
            get { return owner.Padding.Left; }
            set { owner.Padding = new Padding(value, owner.Padding.Top, owner.Padding.Right, owner.Padding.Bottom); }
        }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public UltraGroupBox()
        {
            ContentPadding = new ContentPadding(this);
        }

        public ContentPadding ContentPadding { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
