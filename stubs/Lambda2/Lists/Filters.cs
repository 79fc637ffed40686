// Stand-in for the maker's framework (Hand.Fendevio.Lambda): a data file as a data list shows it,
// and the filters that choose the files a list shows.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Hand.Fendevio.Lambda
{
    /// <summary>The X_ items of a data file; a missing item reads as empty.</summary>
    public class ItItemCollection
    {
        private readonly Dictionary<string, string> items = new Dictionary<string, string>();

        public string this[string key_]
        {
            get
            {
                string v;
                return items.TryGetValue(key_, out v) ? v : string.Empty;
            }
            internal set { items[key_] = value; }
        }
    }

    /// <summary>One data file of a list.</summary>
    public class FendevioData
    {
        public string FilePath { get; private set; }
        public DateTime LastWriteTime { get; private set; }
        public ItItemCollection ItItems { get; private set; }

        /// <summary>Reads the X_ items of the item table of a data file.</summary>
        public FendevioData(string path_)
        {
            FilePath = path_;
            LastWriteTime = File.GetLastWriteTime(path_);
            ItItems = new ItItemCollection();
            DataSet ds = new DataSet();
            ds.ReadXml(path_, XmlReadMode.ReadSchema);
            DataTable items = ds.Tables[DataManager.ItemTable];
            if (items == null) return;
            foreach (DataRow r in items.Rows)
            {
                string key = r[DataManager.KeyColumn] as string ?? "";
                if (key.StartsWith("X_")) ItItems[key] = r[DataManager.ValueColumn] as string ?? "";
            }
        }
    }

    public enum FilterDataType
    {
        String,
        /// <summary>A version number, read by Utility.VersionStringConvert.</summary>
        Int
    }

    public enum StringFilterType
    {
        /// <summary>The item is one of the |-separated values.</summary>
        Equal,
        /// <summary>The item is none of the |-separated values.</summary>
        Discord
    }

    /// <summary>One condition on one item of a data file.</summary>
    public class FilterDetail
    {
        public bool Enabled { get; set; }
        public FilterDataType DataType { get; set; }
        public StringFilterType FilterType { get; set; }
        public string ITTagName { get; set; }
        public string CheckString { get; set; }
        public int IntMin { get; set; }
        public int IntMax { get; set; }

        public bool IsMatch(FendevioData data_)
        {
            if (!Enabled) return true;
            string value = data_.ItItems[ITTagName];
            if (DataType == FilterDataType.Int)
            {
                int n = Utility.VersionStringConvert(value);
                return IntMin <= n && n <= IntMax;
            }
            bool found = Array.IndexOf((CheckString ?? "").Split('|'), value) >= 0;
            return FilterType == StringFilterType.Equal ? found : !found;
        }
    }

    /// <summary>A set of conditions; a file passes when every detail and every AddCheck accepts it.</summary>
    public class FilterItem
    {
        public delegate bool InvokeAddCheck(FendevioData fendevioData_);

        public event InvokeAddCheck AddCheck;

        public FilterItem()
        {
            FilterDetails = new List<FilterDetail>();
        }

        public List<FilterDetail> FilterDetails { get; private set; }

        public bool IsMatch(FendevioData data_)
        {
            if (!FilterDetails.TrueForAll(d => d.IsMatch(data_))) return false;
            if (AddCheck == null) return true;
            foreach (InvokeAddCheck check in AddCheck.GetInvocationList())
            {
                if (!check(data_)) return false;
            }
            return true;
        }
    }

    /// <summary>The filters of a list; the selected one chooses the files it shows.</summary>
    public class DataListFilter
    {
        public DataListFilter()
        {
            FilterItems = new List<FilterItem>();
        }

        public List<FilterItem> FilterItems { get; private set; }
        public FilterItem Selected { get; private set; }

        public void Select(FilterItem filterItem_)
        {
            Selected = filterItem_;
        }
    }
}
