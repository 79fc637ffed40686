// Stand-in for the maker's framework (Hand.Fendevio.Lambda.Print): a print of one form id, its draw
// classes, and the kinds the print rules read.
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.FendevioCipher;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>How a document is put out: the preview and blank-form print draw the field names as the
    /// form's captions; the print on preprinted forms and the OCR print draw the data only.</summary>
    public enum PrintMode { PreView, Print, Hakushi, OCR }

    /// <summary>What a field prints: an item of the data, or a column of a detail row (定型項目, the
    /// layout that repeats row by row).</summary>
    public enum DataKind { 項目, 定型項目 }

    /// <summary>Decides whether a field whose amount is zero prints (true) or not.</summary>
    public delegate bool JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_);

    /// <summary>The form's own rule for one field: may change its text, place, font and IsPrint.</summary>
    public delegate void judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_);

    /// <summary>Returns the personal number of a field whose value is its id.</summary>
    public delegate string InvokeGetMynumber(ref OutRecClass outrec_, string id_, CipherDataManager cipherD_);

    /// <summary>One print: a form id and the draw classes (each a page or a run of pages) it prints.</summary>
    public class PrintClass
    {
        protected List<DrawClass> drawClasses = new List<DrawClass>();

        public string ID { get; set; }

        public DataManager DataManager { get; private set; }

        public DataSet DataSet { get; private set; }

        public PrintClass(string id_, DataManager dm_)
        {
            ID = id_;
            DataManager = dm_;
        }

        public PrintClass(string id_, DataSet ds_)
        {
            ID = id_;
            DataSet = ds_;
        }

        /// <summary>The title of the print data of the first draw class.</summary>
        public string DocumentName
        {
            get { return drawClasses.Count > 0 ? drawClasses[0].Title : ID; }
        }

        public List<DrawClass> DrawClasses
        {
            get { return drawClasses; }
        }
    }

    public static class PrintUtility
    {
        /// <summary>The rows of the table that the filter selects; 0 for no table.</summary>
        public static int RecordCount(DataTable table_, string filter_)
        {
            return table_ == null ? 0 : table_.Select(filter_).Length;
        }
    }
}
