// Stand-in for the maker's framework (Hand.Fendevio.Lambda): an input sheet of one form. It lists
// the form's items, lets the user type values and add a key, and runs the calculations after each
// typed value.
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class FormMDIBase : Form
    {
        private readonly FormMainBase main;
        private readonly DataGridView grid = new DataGridView();
        private readonly TextBox newKey = new TextBox();
        private bool filling;

        /// <summary>The form id: the first six characters of the menu row's name.</summary>
        public string FormId { get; private set; }

        public FormMDIBase()
        {
        }

        public FormMDIBase(FormMainBase main_, string menuName_, string caption_)
        {
            main = main_;
            Name = menuName_;
            FormId = FormMainBase.FormIdOf(menuName_);
            Text = caption_ + " (" + FormId + ")";
            Size = new System.Drawing.Size(640, 480);

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.Columns.Add("Key", "項目");
            grid.Columns.Add("Value", "値");
            grid.Columns.Add("Attribute", "属性");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[2].ReadOnly = true;
            grid.Columns[0].Width = 200;
            grid.Columns[1].Width = 260;
            grid.CellValueChanged += (s, e) =>
            {
                if (!filling && e.RowIndex >= 0 && e.ColumnIndex == 1)
                {
                    // The rows are refilled once the grid has finished the edit (Enter moves to the next row).
                    string key = (string)grid.Rows[e.RowIndex].Cells[0].Value, value = Convert.ToString(grid.Rows[e.RowIndex].Cells[1].Value);
                    BeginInvoke((Action)(() => InputValue(key, value)));
                }
            };

            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            Button add = new Button { Text = "項目追加", Dock = DockStyle.Right, Width = 100 };
            newKey.Dock = DockStyle.Fill;
            newKey.Text = FormId + "_";
            add.Click += (s, e) => AddKey(newKey.Text.Trim());
            bottom.Controls.Add(newKey);
            bottom.Controls.Add(add);
            Controls.Add(grid);
            Controls.Add(bottom);
            RefreshItems();
        }

        /// <summary>The user types a value: the item becomes the user's (blue) and the forms are recalculated.</summary>
        public void InputValue(string key_, string value_)
        {
            DataItem item = main.D[key_];
            item.SS = value_ ?? string.Empty;
            item.A = FieldAttribute.blue;
            main.Calculate();
        }

        /// <summary>Adds an item of this form to the sheet.</summary>
        public void AddKey(string key_)
        {
            if (!key_.StartsWith(FormId + "_") || key_.Length <= FormId.Length + 1) return;
            DataItem unused = main.D[key_];
            RefreshItems();
        }

        /// <summary>Shows the form's items as they are now.</summary>
        public void RefreshItems()
        {
            filling = true;
            grid.Rows.Clear();
            foreach (DataItem item in main.D.FormItems(FormId))
            {
                grid.Rows.Add(item.Key, item.S, item.A.ToString());
            }
            filling = false;
        }
    }
}
