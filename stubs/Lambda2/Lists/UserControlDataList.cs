// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the list of the data files of a
// folder, narrowed by its selected filter, the search and the program's edition.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class UserControlDataList : UserControl
    {
        private class Column
        {
            public string Text;
            public Func<FendevioData, string> Value;
        }

        private readonly ListView view = new ListView();
        private readonly List<Column> columns = new List<Column>();
        private readonly List<FendevioData> folderData = new List<FendevioData>();
        private readonly List<FendevioData> shown = new List<FendevioData>();

        public UserControlDataList()
        {
            view.Dock = DockStyle.Fill;
            view.View = View.Details;
            view.FullRowSelect = true;
            view.HideSelection = false;
            view.MultiSelect = false;
            view.DoubleClick += (s, e) => { if (ItemDoubleClick != null) ItemDoubleClick(this, e); };
            Controls.Add(view);
            AddColumn("ファイル名", d => Path.GetFileName(d.FilePath));

            // The system filter: data written by a newer version than this program is not listed.
            FilterItem standard = new FilterItem();
            standard.FilterDetails.Add(new FilterDetail { Enabled = true, DataType = FilterDataType.Int, ITTagName = "X_Version", IntMin = 0, IntMax = int.MaxValue });
            SystemFilter = new DataListFilter();
            SystemFilter.FilterItems.Add(standard);
            SystemFilter.Select(standard);
            HiddenColumns = new List<string>();
        }

        public event EventHandler ItemDoubleClick;

        public DataListFilter SystemFilter { get; private set; }

        public bool MultiSelect
        {
            get { return view.MultiSelect; }
            set { view.MultiSelect = value; }
        }

        /// <summary>The running program's edition; data of an older edition (X_Nendo) is listed only with IsShowOldBanData. 0: every edition.</summary>
        public int Edition { get; set; }
        public bool IsShowOldBanData { get; set; }

        /// <summary>The search's conditions; null lists every file.</summary>
        public Predicate<FendevioData> SearchCondition { get; set; }

        /// <summary>The options: the columns not shown, the column the rows are sorted by (none: file order), descending.</summary>
        public List<string> HiddenColumns { get; set; }
        public string SortColumn { get; set; }
        public bool SortDescending { get; set; }

        public string Folder { get; private set; }

        /// <summary>The texts of every column, in order.</summary>
        public List<string> ColumnTexts
        {
            get { return columns.ConvertAll(c => c.Text); }
        }

        public void AddColumn(string text_, Func<FendevioData, string> value_)
        {
            columns.Add(new Column { Text = text_, Value = value_ });
        }

        /// <summary>Sets the running program's version: newer data is not listed.</summary>
        public void SetProgramVersion(int edition_, string version_)
        {
            Edition = edition_;
            SystemFilter.FilterItems[0].FilterDetails[0].IntMax = Utility.VersionStringConvert(version_);
        }

        /// <summary>Reads the data files (*.xml) of the folder and lists them.</summary>
        public void ShowFolder(string folder_)
        {
            Folder = folder_;
            folderData.Clear();
            if (Directory.Exists(folder_))
            {
                foreach (string path in Directory.GetFiles(folder_, "*.xml"))
                {
                    try
                    {
                        folderData.Add(new FendevioData(path));
                    }
                    catch (Exception)
                    {
                        // not a data file
                    }
                }
            }
            RefreshList();
        }

        public bool IsShown(FendevioData data_)
        {
            int nendo;
            if (!IsShowOldBanData && int.TryParse(data_.ItItems["X_Nendo"], out nendo) && nendo < Edition) return false;
            if (SystemFilter.Selected != null && !SystemFilter.Selected.IsMatch(data_)) return false;
            return SearchCondition == null || SearchCondition(data_);
        }

        /// <summary>Lists the files of the folder that pass, with the options.</summary>
        public void RefreshList()
        {
            shown.Clear();
            shown.AddRange(folderData.FindAll(IsShown));
            Column sort = columns.Find(c => c.Text == SortColumn);
            if (sort != null)
            {
                // a stable sort, so equal values keep the file order
                List<FendevioData> order = new List<FendevioData>(shown);
                shown.Sort((a, b) =>
                {
                    int r = string.CompareOrdinal(sort.Value(a), sort.Value(b));
                    if (SortDescending) r = -r;
                    return r != 0 ? r : order.IndexOf(a) - order.IndexOf(b);
                });
            }
            List<Column> visible = VisibleColumns();
            view.BeginUpdate();
            view.Items.Clear();
            view.Columns.Clear();
            foreach (Column c in visible) view.Columns.Add(c.Text, 120);
            foreach (FendevioData d in shown)
            {
                ListViewItem item = new ListViewItem(visible.ConvertAll(c => c.Value(d)).ToArray());
                item.Tag = d;
                view.Items.Add(item);
            }
            view.EndUpdate();
        }

        private List<Column> VisibleColumns()
        {
            return columns.FindAll(c => !HiddenColumns.Contains(c.Text));
        }

        /// <summary>The listed files, in the list's order.</summary>
        public List<FendevioData> ShownData
        {
            get { return new List<FendevioData>(shown); }
        }

        public List<FendevioData> SelectedData
        {
            get
            {
                List<FendevioData> list = new List<FendevioData>();
                foreach (ListViewItem item in view.SelectedItems) list.Add((FendevioData)item.Tag);
                return list;
            }
        }

        /// <summary>Selects the listed file of that path, as the user's click does.</summary>
        public void SelectFile(string path_)
        {
            foreach (ListViewItem item in view.Items)
            {
                if (((FendevioData)item.Tag).FilePath == path_) item.Selected = true;
            }
        }

        /// <summary>The listed rows as the list shows them: table DataList, one column a shown column.</summary>
        public DataSet ShownDataSet()
        {
            DataSet ds = new DataSet("DataList");
            DataTable t = ds.Tables.Add("DataList");
            List<Column> visible = VisibleColumns();
            foreach (Column c in visible) t.Columns.Add(c.Text, typeof(string));
            foreach (FendevioData d in shown) t.Rows.Add(visible.ConvertAll(c => (object)c.Value(d)).ToArray());
            return ds;
        }
    }
}
