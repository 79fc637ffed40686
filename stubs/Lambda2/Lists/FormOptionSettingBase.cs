// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the option form of the data lists:
// the columns shown and the column the rows are sorted by.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class FormOptionSettingBase : Form
    {
        private const string NoSort = "（ファイルの順）";
        private readonly CheckedListBox listColumns = new CheckedListBox { CheckOnClick = true, Dock = DockStyle.Fill };
        private readonly ComboBox comboSort = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly CheckBox checkDescending = new CheckBox { Text = "降順", AutoSize = true };

        public FormOptionSettingBase()
        {
            Text = "表示設定";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 360);
            GroupBox columns = new GroupBox { Text = "表示する列", Dock = DockStyle.Fill };
            columns.Controls.Add(listColumns);
            FlowLayoutPanel sort = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            sort.Controls.Add(new Label { Text = "並べ替え", AutoSize = true });
            sort.Controls.Add(comboSort);
            sort.Controls.Add(checkDescending);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(columns);
            Controls.Add(sort);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Shows the list's settings.</summary>
        public void SetOption(List<string> columns_, List<string> hidden_, string sortColumn_, bool descending_)
        {
            listColumns.Items.Clear();
            comboSort.Items.Clear();
            comboSort.Items.Add(NoSort);
            foreach (string c in columns_)
            {
                listColumns.Items.Add(c, !hidden_.Contains(c));
                comboSort.Items.Add(c);
            }
            comboSort.SelectedItem = columns_.Contains(sortColumn_) ? sortColumn_ : NoSort;
            checkDescending.Checked = descending_;
        }

        /// <summary>Shows or hides a column, as the user's tick does.</summary>
        public void ShowColumn(string column_, bool show_)
        {
            listColumns.SetItemChecked(listColumns.Items.IndexOf(column_), show_);
        }

        public List<string> HiddenColumns
        {
            get
            {
                List<string> hidden = new List<string>();
                for (int i = 0; i < listColumns.Items.Count; i++)
                {
                    if (!listColumns.GetItemChecked(i)) hidden.Add((string)listColumns.Items[i]);
                }
                return hidden;
            }
        }

        public string SortColumn
        {
            get { return (string)comboSort.SelectedItem == NoSort ? null : (string)comboSort.SelectedItem; }
            set { comboSort.SelectedItem = value ?? NoSort; }
        }

        public bool SortDescending
        {
            get { return checkDescending.Checked; }
            set { checkDescending.Checked = value; }
        }
    }
}
