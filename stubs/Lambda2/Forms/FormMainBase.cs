// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the application shell. The product's
// FormMain derives from it and joins the product's parts through the virtual methods.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class FormMainBase : Form
    {
        private readonly List<ICalculate> calculators = new List<ICalculate>();
        private readonly ToolStripMenuItem menuForms = new ToolStripMenuItem("様式(&Y)");

        /// <summary>The open return.</summary>
        public DataManager D { get; protected set; }

        /// <summary>My Documents/魔法陣/魔法陣データ, the folder the post-install tool creates.</summary>
        public static string DataFolder
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "魔法陣"), "魔法陣データ"); }
        }

        public FormMainBase()
        {
            IsMdiContainer = true;
            KeyPreview = true;
            Size = new System.Drawing.Size(1024, 720);
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(NewMenu("ファイル(&F)",
                Item("新規作成(&N)", (s, e) => NewData()),
                Item("開く(&O)...", (s, e) => OpenDataDialog()),
                Item("保存(&S)", (s, e) => SaveDataDialog())));
            menu.Items.Add(menuForms);
            menu.Items.Add(NewMenu("作成(&C)",
                Item("修正申告データ作成", (s, e) => SyuseiDataCreate()),
                Item("予定申告データ作成", (s, e) => YoteiDataCreate()),
                Item("ステータス編集", (s, e) => StatusEdit())));
            menu.Items.Add(NewMenu("印刷(&P)",
                Item("印刷プレビュー(&V)", (s, e) => { if (D != null) PrintPreview(ActiveFormId()); }),
                Item("白紙印刷", (s, e) => { if (D != null) PrintHakushi(); }),
                Item("OCR印刷", (s, e) => { if (D != null) PrintOCR(); })));
            menu.Items.Add(NewMenu("ヘルプ(&H)",
                Item("ヘルプ(&H)", (s, e) => ShowHelpPage()),
                Item("バージョン情報(&A)", (s, e) => ShowVersion())));
            MainMenuStrip = menu;
            Controls.Add(menu);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F1) ShowHelpPage(); };
        }

        private static ToolStripMenuItem NewMenu(string text_, params ToolStripItem[] items_)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text_);
            m.DropDownItems.AddRange(items_);
            return m;
        }

        private static ToolStripMenuItem Item(string text_, EventHandler click_)
        {
            return new ToolStripMenuItem(text_, null, click_);
        }

        /// <summary>Registers a form's calculation.</summary>
        public void AddCalculate(ICalculate calculate_)
        {
            calculators.Add(calculate_);
        }

        /// <summary>Runs the calculation of every form of the data's MainMenu, in menu order.</summary>
        public void Calculate()
        {
            foreach (DataRow r in D.T.Tables["MainMenu"].Rows)
            {
                string formId = FormIdOf((string)r["Name"]);
                foreach (ICalculate c in calculators)
                {
                    if (c.FormName == formId) c.Calculate(D, EventArgs.Empty);
                }
            }
            foreach (Form f in MdiChildren)
            {
                FormMDIBase sheet = f as FormMDIBase;
                if (sheet != null) sheet.RefreshItems();
            }
        }

        public static string FormIdOf(string menuName_)
        {
            return menuName_.Length > 6 ? menuName_.Substring(0, 6) : menuName_;
        }

        /// <summary>The form id of the active input sheet, else of the first form of the menu.</summary>
        public string ActiveFormId()
        {
            FormMDIBase sheet = ActiveMdiChild as FormMDIBase;
            if (sheet != null) return sheet.FormId;
            return FormIdOf((string)D.T.Tables["MainMenu"].Rows[0]["Name"]);
        }

        /// <summary>A new, empty return of this program.</summary>
        protected virtual DataManager CreateDataManager()
        {
            throw new NotImplementedException();
        }

        /// <summary>Makes new data (the product sets its menu) and shows it.</summary>
        public void NewData()
        {
            DataManager dm = CreateDataManager();
            // 新しいデータにはこのプログラムの版を記録する
            dm["X_Nendo"].SS = dm.Edition.ToString();
            dm["X_Ban"].SS = dm.Ban.ToString();
            dm["X_Version"].SS = dm.Version;
            InitNewData(dm);
            SetData(dm);
        }

        protected virtual void InitNewData(DataManager dm_)
        {
        }

        /// <summary>Reads a data file and lets the product convert it, then shows it.</summary>
        public void OpenData(string path_)
        {
            DataManager dm = CreateDataManager();
            dm.Load(path_);
            ConvertOpenedData(dm);
            SetData(dm);
        }

        protected virtual void ConvertOpenedData(DataManager dm_)
        {
        }

        public void SaveData(string path_)
        {
            D.Save(path_);
        }

        /// <summary>Makes the data the open return: closes the sheets and lists its forms.</summary>
        protected void SetData(DataManager dm_)
        {
            foreach (Form f in MdiChildren) f.Close();
            D = dm_;
            menuForms.DropDownItems.Clear();
            foreach (DataRow r in D.T.Tables["MainMenu"].Rows)
            {
                string name = (string)r["Name"];
                menuForms.DropDownItems.Add(Item((string)r["Text"], (s, e) => ShowSheet(name)));
            }
        }

        /// <summary>Opens the input sheet of a menu row (such as K01000_KIHON).</summary>
        public FormMDIBase ShowSheet(string menuName_)
        {
            foreach (Form f in MdiChildren)
            {
                if (f.Name == menuName_) { f.Activate(); return (FormMDIBase)f; }
            }
            DataRow[] rows = D.T.Tables["MainMenu"].Select("Name = '" + menuName_.Replace("'", "''") + "'");
            FormMDIBase sheet = new FormMDIBase(this, menuName_, rows.Length > 0 ? (string)rows[0]["Text"] : menuName_);
            sheet.MdiParent = this;
            sheet.Show();
            return sheet;
        }

        private void OpenDataDialog()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = DataFolder;
                dlg.Filter = "データ (*.xml)|*.xml";
                if (dlg.ShowDialog(this) == DialogResult.OK) OpenData(dlg.FileName);
            }
        }

        private void SaveDataDialog()
        {
            if (D == null) return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.InitialDirectory = DataFolder;
                dlg.Filter = "データ (*.xml)|*.xml";
                dlg.FileName = D.FilePath != null ? Path.GetFileName(D.FilePath) : NewFileName(D);
                if (dlg.ShowDialog(this) == DialogResult.OK) SaveData(dlg.FileName);
            }
        }

        /// <summary>A new file name in the data folder for the data: its name item and the time.</summary>
        public static string NewFilePath(DataManager dm_)
        {
            Directory.CreateDirectory(DataFolder);
            return Path.Combine(DataFolder, NewFileName(dm_));
        }

        private static string NewFileName(DataManager dm_)
        {
            string name = dm_[LambdaMainProperty.NameField].S;
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return (name.Length > 0 ? name : "新規データ") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml";
        }

        /// <summary>Asks before a preview; true when the user goes on.</summary>
        public virtual bool MessageShowCautionPrintPreview(string id_, string documentName_, int rowIndex_, bool a_, bool b_)
        {
            return MessageManager.Show("「" + documentName_ + "」(" + id_ + ") のプレビューを表示します。", "印刷プレビュー",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }

        protected virtual void SyuseiDataCreate() { }
        protected virtual void YoteiDataCreate() { }
        protected virtual void StatusEdit() { }
        protected virtual void PrintPreview(string formId_) { }
        protected virtual void PrintHakushi() { }
        protected virtual void PrintOCR() { }
        protected virtual void ShowHelpPage() { }
        protected virtual void ShowVersion() { }
    }
}
