// Stand-in for the maker's framework (Hand.Fendevio.Lambda.Print): the document of a print, a
// PrintDocument over its draw classes that draws each field whose IsPrint stays true as text in its Range.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Hand.Fendevio.Lambda.Print
{
    public class HandDocument : PrintDocument
    {
        /// <summary>A4 in millimetres.</summary>
        public const float PageWidth = 210f, PageHeight = 297f;

        private int printed;

        public List<DrawClass> DrawClassList { get; } = new List<DrawClass>();

        public PrintMode PrintMode { get; set; }

        /// <summary>Every page: the pages of each draw class in turn.</summary>
        public int PageCount
        {
            get
            {
                int n = 0;
                foreach (DrawClass d in DrawClassList) n += d.MaxPageNo;
                return n;
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            printed = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (PageCount == 0) return;
            // On paper the page goes as an image: libgdiplus scales a printer's text by its resolution a second time.
            using (Bitmap page = PageImage(printed++, 300f)) e.Graphics.DrawImage(page, e.PageBounds);
            e.HasMorePages = printed < PageCount;
        }

        /// <summary>Draws a page (0-based index over all draw classes) in millimetres.</summary>
        public void DrawPage(Graphics g_, int index_)
        {
            DrawClass page = null;
            int no = index_ + 1;
            foreach (DrawClass d in DrawClassList)
            {
                if (no <= d.MaxPageNo) { page = d; break; }
                no -= d.MaxPageNo;
            }
            if (page == null) return;
            // Millimetres through the world transform (libgdiplus lays text out wrongly under PageUnit Millimeter).
            g_.PageUnit = GraphicsUnit.Pixel;
            g_.ScaleTransform(g_.DpiX / 25.4f, g_.DpiY / 25.4f);
            bool captions = PrintMode == PrintMode.PreView || PrintMode == PrintMode.Hakushi;
            if (captions) Text(g_, DocumentName + "  " + page.ID + "  " + no + "/" + page.MaxPageNo, new Font(DrawClass.FontName, 10f, FontStyle.Bold),
                Brushes.Black, new RectangleF(10f, 8f, 190f, 6f), 1f, null);
            foreach (OutRecClass rec in page.GetPrintFields(no))
            {
                if (captions && rec.Label != null) Text(g_, rec.Label, new Font(DrawClass.FontName, 5f), Brushes.Gray, new RectangleF(rec.LabelAt, new SizeF(60f, 3f)), 1f, null);
                if (!rec.IsPrint || rec.Text == null) continue;
                Font font = PrintMode == PrintMode.OCR && rec.IsOCRFont ? new Font(FontFamily.GenericMonospace, rec.Font.SizeInPoints) : rec.Font;
                RectangleF range = rec.Range;
                range.Height *= System.Math.Max(1, rec.Text.Length);
                Text(g_, string.Join("\n", rec.Text), font, Brushes.Black, range, rec.Stretch > 0 ? rec.Stretch : 1f, rec.Position);
            }
        }

        /// <summary>Draws text in a box given in millimetres, its font's size turned into millimetres.</summary>
        private static void Text(Graphics g_, string text_, Font font_, Brush brush_, RectangleF range_, float stretch_, StringFormat format_)
        {
            using (Font f = new Font(font_.FontFamily, font_.SizeInPoints * 25.4f / 72f, font_.Style, GraphicsUnit.World))
            {
                GraphicsState state = g_.Save();
                g_.TranslateTransform(range_.X, range_.Y);
                g_.ScaleTransform(stretch_, 1f);
                g_.DrawString(text_, f, brush_, new RectangleF(0, 0, range_.Width / stretch_, range_.Height), format_ ?? StringFormat.GenericDefault);
                g_.Restore(state);
            }
        }

        /// <summary>A page as an image at that resolution (dots per inch), white behind.</summary>
        public Bitmap PageImage(int index_, float dpi_)
        {
            Bitmap b = new Bitmap((int)(PageWidth / 25.4f * dpi_), (int)(PageHeight / 25.4f * dpi_));
            b.SetResolution(dpi_, dpi_);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                DrawPage(g, index_);
            }
            return b;
        }
    }
}
