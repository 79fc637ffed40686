// Stand-in for the maker's framework (Hand.Fendevio.Lambda.Print): the draw class of one print id.
// It lays out the fields of each page from the data and the print data of the product's print dll,
// and lets the form's rules decide, field by field, what prints and how.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>A field that the print data names: added to the page, or marking a field of the form.</summary>
    internal class PrintField
    {
        public string Name, Element = string.Empty;
        public int Digits, Decimals, Unit;
        public bool MyNumber;
    }

    /// <summary>
    /// The print data of one print id, an element &lt;Print Id Title [Form] [Items] [Rows] [Settings]
    /// [Use]&gt; of the resource PrintData.xml: Form is the form whose items print (else the id's first six
    /// characters), Items the key prefixes of those items this page prints (else all), Rows the detail
    /// rows a page holds, Settings the print-setting items, Use the &lt;Fields&gt; groups it adds to its
    /// own &lt;Field Name [Element] [Digits] [Decimals] [Unit] [MyNumber]&gt; elements.
    /// </summary>
    internal class PrintDataEntry
    {
        public string Title, Form;
        public string[] Items, Settings;
        public int Rows;
        public List<PrintField> Fields = new List<PrintField>();

        private static readonly Dictionary<string, XmlDocument> docs = new Dictionary<string, XmlDocument>();

        public PrintField Field(string name_)
        {
            return Fields.Find(f => f.Name == name_) ?? new PrintField { Name = name_ };
        }

        /// <summary>Reads the entry of the id from the print dll in the program's folder.</summary>
        public static PrintDataEntry Find(string printdll_, string id_)
        {
            XmlDocument doc;
            lock (docs)
            {
                if (!docs.TryGetValue(printdll_, out doc))
                {
                    Assembly asm = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, printdll_));
                    doc = new XmlDocument();
                    using (Stream s = asm.GetManifestResourceStream("PrintData.xml")) doc.Load(s);
                    docs[printdll_] = doc;
                }
            }
            XmlElement p = doc.SelectSingleNode("/PrintData/Print[@Id='" + id_ + "']") as XmlElement;
            if (p == null) throw new LambdaException("印刷データがありません: " + id_);
            PrintDataEntry e = new PrintDataEntry();
            e.Title = p.GetAttribute("Title");
            e.Form = p.HasAttribute("Form") ? p.GetAttribute("Form") : id_.Substring(0, Math.Min(6, id_.Length));
            e.Items = p.HasAttribute("Items") ? p.GetAttribute("Items").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;
            e.Settings = p.GetAttribute("Settings").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            e.Rows = p.HasAttribute("Rows") ? int.Parse(p.GetAttribute("Rows")) : 0;
            List<XmlNode> fields = new List<XmlNode>();
            foreach (XmlNode f in p.SelectNodes("Field")) fields.Add(f);
            foreach (string use in p.GetAttribute("Use").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                foreach (XmlNode f in doc.SelectNodes("/PrintData/Fields[@Name='" + use + "']/Field")) fields.Add(f);
            }
            foreach (XmlElement f in fields)
            {
                e.Fields.Add(new PrintField
                {
                    Name = f.GetAttribute("Name"),
                    Element = f.GetAttribute("Element"),
                    Digits = f.HasAttribute("Digits") ? int.Parse(f.GetAttribute("Digits")) : 0,
                    Decimals = f.HasAttribute("Decimals") ? int.Parse(f.GetAttribute("Decimals")) : 0,
                    Unit = f.HasAttribute("Unit") ? int.Parse(f.GetAttribute("Unit")) : 0,
                    MyNumber = f.GetAttribute("MyNumber") == "1"
                });
            }
            return e;
        }
    }

    /// <summary>
    /// Draws one print id, page by page up to MaxPageNo. A page holds a field for each item of the
    /// form and each field the print data adds, then, for a detail form, one for each column of each
    /// of the page's rows of DataRows. For each field: a zero amount of the form prints only when
    /// onJyokenZero says so; a personal-number field gets its number from onGetMynumber and its
    /// setting from onMyNumberPrintIsPrintSetting; then onJudgeJyoken has the last word.
    /// </summary>
    public class DrawClass
    {
        internal const string FontName = "ＭＳ 明朝";
        private const float Left = 10f, Top = 20f, Width = 190f, Bottom = 287f, LineHeight = 4.5f;

        public event JyokenZero onJyokenZero;
        public event judgeJyoken onJudgeJyoken;
        public event InvokeGetMynumber onGetMynumber;

        internal readonly PrintDataEntry Entry;

        public string ID { get; private set; }
        public DataManager DataManager { get; private set; }
        public DataSet DataSet { get; private set; }
        public int MaxPageNo { get; set; } = 1;
        public int CurPageNo { get; private set; }
        /// <summary>The detail rows, one array a detail table.</summary>
        public DataRow[][] DataRows { get; set; }

        public string Title
        {
            get { return Entry.Title; }
        }

        public DrawClass(string id_, string printdll_, DataManager dm_)
        {
            ID = id_;
            DataManager = dm_;
            Entry = PrintDataEntry.Find(printdll_, id_);
        }

        public DrawClass(string id_, string printdll_, DataSet ds_)
        {
            ID = id_;
            DataSet = ds_;
            Entry = PrintDataEntry.Find(printdll_, id_);
        }

        /// <summary>Decides how a personal-number field prints (shown, masked, hidden).</summary>
        protected virtual void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
        {
        }

        /// <summary>The fields of a page (1-based), each decided by the rules.</summary>
        public List<OutRecClass> GetPrintFields(int pageNo_)
        {
            CurPageNo = pageNo_;
            List<OutRecClass> list = new List<OutRecClass>();
            List<string> names = new List<string>();
            if (DataManager != null)
            {
                foreach (DataItem item in DataManager.FormItems(Entry.Form))
                {
                    if (Entry.Items == null || Array.Exists(Entry.Items, p => item.Key.StartsWith(p))) names.Add(item.Key);
                }
                foreach (PrintField f in Entry.Fields)
                {
                    if (f.Name.IndexOf("_D_") < 0 && !names.Contains(f.Name)) names.Add(f.Name);
                }
            }
            int cols = Math.Max(2, (int)Math.Ceiling(names.Count * LineHeight / (Bottom - Top)));
            int lines = (names.Count + cols - 1) / cols;
            float colWidth = Width / cols;
            for (int k = 0; k < names.Count; k++)
            {
                float x = Left + (k / lines) * colWidth, y = Top + (k % lines) * LineHeight;
                OutRecClass rec = Field(names[k], DataKind.項目, DataManager[names[k]].S, -1,
                    new RectangleF(x + colWidth * 0.4f, y, colWidth * 0.6f, LineHeight));
                rec.Label = names[k];
                rec.LabelAt = new PointF(x, y + 1f);
                list.Add(rec);
            }
            if (DataRows == null) return list;
            float top = Top + (lines + 1) * LineHeight;
            for (int i = 0; i < DataRows.Length; i++)
            {
                DataRow[] rows = DataRows[i];
                int perPage = Entry.Rows > 0 ? Entry.Rows : Math.Max(1, (rows.Length + MaxPageNo - 1) / MaxPageNo);
                int first = (pageNo_ - 1) * perPage;
                for (int r = first; r < Math.Min(rows.Length, first + perPage); r++)
                {
                    DataColumnCollection columns = rows[r].Table.Columns;
                    float w = Width / columns.Count;
                    for (int c = 0; c < columns.Count; c++)
                    {
                        string name = Entry.Form + "_D_" + (i + 1) + "_" + columns[c].ColumnName;
                        OutRecClass rec = Field(name, DataKind.定型項目, Convert.ToString(rows[r][c], CultureInfo.InvariantCulture), r,
                            new RectangleF(Left + c * w, top + (r - first + 1) * LineHeight, w, LineHeight));
                        if (r == first)
                        {
                            rec.Label = columns[c].ColumnName;
                            rec.LabelAt = new PointF(Left + c * w, top + 1f);
                        }
                        list.Add(rec);
                    }
                }
                top += (perPage + 2) * LineHeight;
            }
            return list;
        }

        private OutRecClass Field(string name_, DataKind kind_, string value_, int recno_, RectangleF range_)
        {
            PrintField f = Entry.Field(name_);
            OutRecClass rec = new OutRecClass
            {
                FieldName = new FieldNameClass(name_, kind_),
                IsPrint = true,
                Range = range_,
                Font = new Font(FontName, 3f, FontStyle.Regular, GraphicsUnit.Millimeter),
                IsOCRFont = f.MyNumber
            };
            rec.Jyoken.個別判定要素 = f.Element;
            rec.OutFormat.固定桁数 = f.Digits;
            rec.OutFormat.小数以下桁数 = f.Decimals;
            rec.OutFormat.切捨単位 = f.Unit;
            string text = value_;
            decimal v;
            bool number = decimal.TryParse(value_, NumberStyles.Number, CultureInfo.InvariantCulture, out v);
            if (number)
            {
                if (f.Unit > 1) text = (v = Utility.RoundDown(v / f.Unit, 0)).ToString(CultureInfo.InvariantCulture);
                if (f.Decimals > 0) text = v.ToString("F" + f.Decimals, CultureInfo.InvariantCulture);
                if (f.Digits > 0) text = text.PadLeft(f.Digits);
            }
            rec.Text = new string[] { text };
            // The form's own amounts (its items and detail columns) print a zero only when its rule says so.
            if (number && v == 0 && (kind_ == DataKind.定型項目 || name_.StartsWith(Entry.Form + "_")))
            {
                rec.IsPrint = onJyokenZero != null && onJyokenZero(rec.FieldName, DataManager, recno_);
            }
            if (f.MyNumber)
            {
                if (onGetMynumber != null) rec.Text[0] = onGetMynumber(ref rec, value_, DataManager.CipherD);
                if (rec.IsPrint) onMyNumberPrintIsPrintSetting(ref rec, rec.Text[0], recno_);
            }
            if (onJudgeJyoken != null) onJudgeJyoken(ref rec, DataManager, recno_);
            return rec;
        }
    }
}
