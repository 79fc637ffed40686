// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the screens that list data files (the
// folder tree, the list and the toolbar with the tools Open, ヘルプ, Search, Option and Preview).
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Hand.Fendevio.Lambda
{
    public delegate void InvokeSearchFormShow();
    public delegate void InvokeOptionFormShow();

    public class FormDataListBase : Form
    {
        private readonly IContainer baseComponents = new Container();
        private readonly MessageManager ownMessageMan = new MessageManager();

        protected UltraToolbarsManager ultraToolbarsManager1;
        protected UserControlDataList userControlDataList1;
        protected UserControlFolderTree userControlFolderTree;

        public InvokeSearchFormShow SearchFormShow;
        public InvokeOptionFormShow OptionFormShow;

        public FormDataListBase()
        {
            userControlDataList1 = new UserControlDataList { Dock = DockStyle.Fill };
            userControlFolderTree = new UserControlFolderTree { Dock = DockStyle.Left, Width = 223 };
            Controls.Add(userControlDataList1);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(userControlFolderTree);
            userControlFolderTree.FolderSelected += (s, e) => userControlDataList1.ShowFolder(userControlFolderTree.SelectedFolder);

            ultraToolbarsManager1 = new UltraToolbarsManager(baseComponents);
            ultraToolbarsManager1.DockWithinContainer = this;
            AddTool("Open", "開く(&O)");
            AddTool("Search", "検索(&F)");
            AddTool("Option", "表示設定(&V)");
            AddTool("Preview", "一覧印刷(&P)");
            AddTool("ヘルプ", "ヘルプ(&H)");
            ultraToolbarsManager1.ToolClick += (s, e) => ToolClicked(e.Tool.Key);
            KeyPreview = true;
        }

        private void AddTool(string key_, string caption_)
        {
            ButtonTool tool = new ButtonTool(key_);
            tool.SharedProps.Caption = caption_;
            ultraToolbarsManager1.Tools.Add(tool);
        }

        private void ToolClicked(string key_)
        {
            switch (key_)
            {
                case "Open":
                    OpenTool();
                    break;
                case "Search":
                    if (SearchFormShow != null) SearchFormShow();
                    break;
                case "Option":
                    if (OptionFormShow != null) OptionFormShow();
                    break;
                case "Preview":
                    DataListPreview(userControlDataList1.ShownDataSet());
                    break;
            }
        }

        /// <summary>What the Open tool does on this screen.</summary>
        protected virtual void OpenTool()
        {
        }

        /// <summary>Data of an older edition is listed too.</summary>
        public bool IsShowOldBanData
        {
            get { return userControlDataList1.IsShowOldBanData; }
            set { userControlDataList1.IsShowOldBanData = value; }
        }

        public UserControlDataList DataList
        {
            get { return userControlDataList1; }
        }

        public UserControlFolderTree FolderTree
        {
            get { return userControlFolderTree; }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return ultraToolbarsManager1; }
        }

        private FormMainBase Main
        {
            get { return Owner as FormMainBase; }
        }

        /// <summary>The messages of the open return, else the framework's.</summary>
        protected MessageManager MessageMan
        {
            get { return Main != null && Main.D != null ? Main.D.MessageMan : ownMessageMan; }
        }

        /// <summary>
        /// The list takes the running program's edition and version from the main window before the
        /// screen's own Load handlers change its filter, and lists the data folder after them.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (Main != null && Main.D != null) userControlDataList1.SetProgramVersion(Main.D.Edition, Main.D.Version);
            base.OnLoad(e);
            userControlFolderTree.ShowFolders();
        }

        /// <summary>Shows the search form; on OK the list is narrowed to its conditions.</summary>
        protected void SearchFormShowProc(FormSearchBase f_)
        {
            if (f_.ShowDialog(this) != DialogResult.OK) return;
            userControlDataList1.SearchCondition = f_.GetCondition();
            userControlDataList1.RefreshList();
        }

        /// <summary>Shows the option form with the list's settings; on OK the list takes them.</summary>
        protected void OptionFormShowProc(FormOptionSettingBase f_)
        {
            UserControlDataList list = userControlDataList1;
            f_.SetOption(list.ColumnTexts, list.HiddenColumns, list.SortColumn, list.SortDescending);
            if (f_.ShowDialog(this) != DialogResult.OK) return;
            list.HiddenColumns = f_.HiddenColumns;
            list.SortColumn = f_.SortColumn;
            list.SortDescending = f_.SortDescending;
            list.RefreshList();
        }

        /// <summary>Prints the listed rows; the product writes it.</summary>
        protected virtual void DataListPreview(DataSet _dataSet)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
