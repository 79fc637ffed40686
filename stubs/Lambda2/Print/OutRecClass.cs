// Stand-in for the maker's framework (Hand.Fendevio.Lambda.Print): one field of a printed page and
// the parts of its name and print data that the print rules read.
using System.Drawing;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// A field name: an item "H06000_T_1_1_9" (タグ名 H06000, 要素１..３ 1, 1, 9), a detail column
    /// "H06000_D_1_C37" (要素１ the 1-based index into DataRows, Column C37) or a name such as X_SEIRIBANGO.
    /// </summary>
    public class FieldNameClass
    {
        private readonly string name;

        public FieldNameClass(string name_, DataKind kind_)
        {
            name = name_;
            _データ種類 = kind_;
            string[] parts = name_.Split('_');
            タグ名 = parts[0];
            要素１ = 要素２ = 要素３ = Column = string.Empty;
            if (parts.Length >= 3 && (parts[1] == "T" || parts[1] == "D"))
            {
                要素１ = parts[2];
                if (parts[1] == "D") Column = string.Join("_", parts, 3, parts.Length - 3);
                else
                {
                    if (parts.Length > 3) 要素２ = parts[3];
                    if (parts.Length > 4) 要素３ = parts[4];
                }
            }
        }

        public string タグ名 { get; private set; }
        public string 要素１ { get; private set; }
        public string 要素２ { get; private set; }
        public string 要素３ { get; private set; }
        public string Column { get; private set; }
        public DataKind _データ種類 { get; private set; }

        public override string ToString()
        {
            return name;
        }
    }

    public class JyokenClass
    {
        /// <summary>The condition element that a form's rule reads (年号, 確定, カンマ …); empty if none.</summary>
        public string 個別判定要素 { get; set; } = string.Empty;
    }

    public class OutFormatClass
    {
        /// <summary>Width a number is right-aligned to; 0 for none.</summary>
        public int 固定桁数 { get; set; }
        /// <summary>Decimals a number prints with.</summary>
        public int 小数以下桁数 { get; set; }
        /// <summary>Unit a number is cut to (1000: prints thousands); 0 for none.</summary>
        public int 切捨単位 { get; set; }
    }

    /// <summary>One field of a page: its text lines, whether it prints, and where and how.</summary>
    public class OutRecClass
    {
        public FieldNameClass FieldName { get; set; }
        public string[] Text { get; set; }
        public bool IsPrint { get; set; }
        public JyokenClass Jyoken { get; set; } = new JyokenClass();
        public OutFormatClass OutFormat { get; set; } = new OutFormatClass();
        /// <summary>The box the text is drawn in, in millimetres.</summary>
        public RectangleF Range { get; set; }
        public StringFormat Position { get; set; } = new StringFormat();
        public Font Font { get; set; }
        /// <summary>Horizontal scale of the text.</summary>
        public float Stretch { get; set; } = 1.0f;
        /// <summary>Drawn in the OCR (monospaced) font when the document is an OCR print.</summary>
        public bool IsOCRFont { get; set; }

        /// <summary>The caption drawn beside the field in the preview and blank-form print.</summary>
        internal string Label;
        internal PointF LabelAt;
    }
}
