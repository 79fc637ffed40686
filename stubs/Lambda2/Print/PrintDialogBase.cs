// Stand-in for the maker's framework (Hand.Fendevio.Lambda.Print): the bases of the product's print
// dialogs (preview; blank-form and OCR print of a chosen form) and the page view they show.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>Shows one page of a document at a time.</summary>
    internal class PageView : Panel
    {
        private readonly PictureBox picture = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize };
        private readonly ToolStripLabel label;
        private HandDocument document;
        private int index;

        public PageView(ToolStrip tools_)
        {
            AutoScroll = true;
            Dock = DockStyle.Fill;
            BackColor = Color.DimGray;
            Controls.Add(picture);
            tools_.Items.Add(new ToolStripButton("◀ 前頁", null, (s, e) => Go(index - 1)));
            tools_.Items.Add(new ToolStripButton("次頁 ▶", null, (s, e) => Go(index + 1)));
            tools_.Items.Add(label = new ToolStripLabel());
        }

        public HandDocument Document
        {
            get { return document; }
            set { document = value; Go(0); }
        }

        /// <summary>Draws the page again (after the document was rebuilt).</summary>
        public void Go(int index_)
        {
            int count = document == null ? 0 : document.PageCount;
            index = Math.Max(0, Math.Min(index_, count - 1));
            Image old = picture.Image;
            picture.Image = count == 0 ? null : document.PageImage(index, 100f);
            if (old != null) old.Dispose();
            label.Text = count == 0 ? "" : (index + 1) + " / " + count + " ページ";
        }
    }

    /// <summary>The preview of a document; the product rebuilds it in Reload.</summary>
    public class PrintPreviewDialogBase : Form
    {
        private readonly ToolStrip tools = new ToolStrip();
        private readonly PageView view;
        private readonly DataGridView settings = new DataGridView { Dock = DockStyle.Right, Width = 260, AllowUserToAddRows = false, RowHeadersVisible = false };

        public string ID { get; set; }
        public HandDocument Document { get; set; }
        public DataManager DataManager { get; set; }
        public MessageManager MessageMan { get; set; }
        public FormMainBase FormMainBase { get; set; }
        public bool Option1 { get; set; }
        /// <summary>Shows the print settings (the items the print data names for the id).</summary>
        public bool Option2 { get; set; }
        public bool Option3 { get; set; }

        public PrintPreviewDialogBase()
        {
            Text = "印刷プレビュー";
            Size = new Size(960, 760);
            StartPosition = FormStartPosition.CenterParent;
            tools.Items.Add(new ToolStripButton("印刷", null, (s, e) => PrintDocument()));
            tools.Items.Add(new ToolStripButton("閉じる", null, (s, e) => Close()));
            view = new PageView(tools);
            settings.Columns.Add("Item", "印字設定");
            settings.Columns.Add("Value", "値");
            settings.Columns[0].ReadOnly = true;
            settings.CellEndEdit += (s, e) => ApplySettings();
            Controls.Add(view);
            Controls.Add(settings);
            Controls.Add(tools);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Document != null) Text = "印刷プレビュー - " + Document.DocumentName;
            settings.Visible = Option2 && DataManager != null && Document.DrawClassList.Count > 0;
            if (settings.Visible)
            {
                foreach (string key in Document.DrawClassList[0].Entry.Settings) settings.Rows.Add(key, DataManager[key].S);
            }
            if (DataManager != null) tools.Items.Add(new ToolStripButton("再表示", null, (s, a) => RebuildDocument()));
            view.Document = Document;
        }

        /// <summary>Rebuilds the document's draw classes from the data.</summary>
        protected virtual void Reload()
        {
        }

        /// <summary>Rebuilds the document and shows it again; a failure shows M64.</summary>
        public void RebuildDocument()
        {
            try
            {
                Reload();
            }
            catch (Exception ex)
            {
                MessageMan.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
            view.Go(0);
        }

        private void ApplySettings()
        {
            foreach (DataGridViewRow r in settings.Rows) DataManager[(string)r.Cells[0].Value].SS = Convert.ToString(r.Cells[1].Value);
            RebuildDocument();
        }

        private void PrintDocument()
        {
            Document.PrintMode = PrintMode.Print;
            try
            {
                Document.Print();
            }
            catch (Exception ex)
            {
                MessageMan.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
            Document.PrintMode = PrintMode.PreView;
        }
    }

    /// <summary>
    /// Prints a form of the data chosen from its MainMenu table (blank-form or OCR print); the
    /// product loads the print of the chosen form id in LoadPrint.
    /// </summary>
    public class PrintSelectDialogBase : Form
    {
        private readonly ToolStrip tools = new ToolStrip();
        private readonly PageView view;
        private readonly ListBox forms = new ListBox { Dock = DockStyle.Left, Width = 280, DisplayMember = "Text", ValueMember = "Name" };

        public DataManager DataManager { get; set; }
        public FormMainBase FormMainBase { get; set; }
        /// <summary>The document of the chosen form; null before a choice or when it cannot print.</summary>
        public HandDocument Document { get; private set; }
        protected PrintMode Mode { get; set; }

        public PrintSelectDialogBase()
        {
            Size = new Size(960, 760);
            StartPosition = FormStartPosition.CenterParent;
            tools.Items.Add(new ToolStripButton("印刷", null, (s, e) => PrintDocument()));
            tools.Items.Add(new ToolStripButton("閉じる", null, (s, e) => Close()));
            view = new PageView(tools);
            forms.SelectedIndexChanged += (s, e) => Choose();
            Controls.Add(view);
            Controls.Add(forms);
            Controls.Add(tools);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            forms.DataSource = DataManager.T.Tables["MainMenu"];
            forms.ClearSelected();
        }

        /// <summary>The print of a form id.</summary>
        protected virtual PrintClass LoadPrint(string formId_)
        {
            throw new NotSupportedException();
        }

        private void Choose()
        {
            DataRowView row = forms.SelectedItem as DataRowView;
            if (Document != null) Document.Dispose();
            Document = null;
            if (row != null)
            {
                try
                {
                    PrintClass print = LoadPrint(FormMainBase.FormIdOf((string)row["Name"]));
                    Document = new HandDocument { PrintMode = Mode, DocumentName = print.DocumentName };
                    Document.DrawClassList.AddRange(print.DrawClasses);
                }
                catch (Exception ex)
                {
                    DataManager.MessageMan.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
                }
            }
            view.Document = Document;
        }

        private void PrintDocument()
        {
            if (Document == null) return;
            try
            {
                Document.Print();
            }
            catch (Exception ex)
            {
                DataManager.MessageMan.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
        }

        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && Document != null) Document.Dispose();
            base.Dispose(disposing_);
        }
    }
}
