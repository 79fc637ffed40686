// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the screen that sets the status
// (X_Status) of the chosen data files and saves them.
using System.Data;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class FormStatusEditBase : FormDataListBase
    {
        public const string StatusItem = "X_Status";
        private readonly ComboBox status = new ComboBox();

        public FormStatusEditBase()
        {
            Text = "ステータス編集";
            Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            status.DropDownStyle = ComboBoxStyle.DropDownList;
            status.Items.AddRange(new object[] { "", "作成中", "確認待ち", "確認済", "申告済" });
            status.SelectedIndex = 0;
            status.SetBounds(90, 5, 160, 22);
            bar.Controls.Add(new Label { Text = "ステータス", AutoSize = true, Left = 12, Top = 8 });
            bar.Controls.Add(status);
            Controls.Add(bar);
            ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = "ステータス設定(&O)";
            ultraToolbarsManager1.Tools["Open"].SharedProps.ToolTipText = "選んだデータにステータスを設定します";
        }

        /// <summary>The status that the Open tool sets.</summary>
        public string Status
        {
            get { return (string)status.SelectedItem; }
            set { status.SelectedItem = value; }
        }

        /// <summary>Writes the status into each chosen file and lists the folder again.</summary>
        protected override void OpenTool()
        {
            foreach (FendevioData d in userControlDataList1.SelectedData) SetStatus(d.FilePath, Status);
            userControlDataList1.ShowFolder(userControlDataList1.Folder);
        }

        private static void SetStatus(string path_, string status_)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path_, XmlReadMode.ReadSchema);
            DataTable items = ds.Tables[DataManager.ItemTable];
            DataRow[] rows = items.Select(DataManager.KeyColumn + " = '" + StatusItem + "'");
            DataRow row = rows.Length > 0 ? rows[0] : items.NewRow();
            row[DataManager.KeyColumn] = StatusItem;
            row[DataManager.ValueColumn] = status_;
            if (rows.Length == 0) items.Rows.Add(row);
            ds.WriteXml(path_, XmlWriteMode.WriteSchema);
        }
    }
}
