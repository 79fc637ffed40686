/*
 * The main window, which plugs this product's handlers into the framework's shell. The constructor
 * finds every concrete ICalculate in the assembly and registers one instance of each.
 * CreateDataManager builds each return's DataManager and adds the product's own prompt to it. An
 * opened file is either carried forward from the prior year or brought in line with this edition.
 * The correction and scheduled-return menus load each chosen file into its own DataManager,
 * convert it and save it under a new path. Print, help and version commands open their dialogs on
 * the current data D.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// メイン画面：フレームワークのシェルに、この製品の計算・変換・印刷・ヘルプをつなぐ
    /// </summary>
    public class FormMain : FormMainBase
    {
        public FormMain()
        {
            Text = Program.DISPLAYNAME;

            // この製品の計算クラスをすべて登録する（実行はメニュー順）
            foreach (Type t in typeof(FormMain).Assembly.GetTypes())
            {
                // The ICalculate interface itself counts as abstract, so it is skipped; each
                // concrete match needs a public parameterless constructor, or CreateInstance
                // throws.
                if (typeof(ICalculate).IsAssignableFrom(t) && !t.IsAbstract)
                    AddCalculate((ICalculate)Activator.CreateInstance(t));
            }

            NewData();
        }

        protected override DataManager CreateDataManager()
        {
            DataManager dm = new DataManager(Program.CHRISTIAN_ERA, 1, Program.VERSION, typeof(FormMain).Assembly, Program.XSDSCHEMA);
            // The message is registered on every DataManager made here, including the ones
            // CreateData builds. So the conversions can show SHOHI004, filling {0} and {1}, with
            // OK and Cancel.
            dm.MessageManKobetu.Add("SHOHI004", "予定申告データ作成",
                "{0} {1}" + Environment.NewLine + "内訳書等の作成は不要と判定されました。" + Environment.NewLine + "予定申告データを作成しますか？",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return dm;
        }

        protected override void InitNewData(DataManager dm_)
        {
            ConvertMain.MenuSet(dm_, false);
        }

        /// <summary>前年版のファイルは繰越し、この版のファイルは版の整合をとる</summary>
        protected override void ConvertOpenedData(DataManager dm_)
        {
            // A file of the previous year's edition is carried forward. IsHenkanMode is true only
            // while Kurikoshi runs. Any other edition, this one included, goes through Open.
            if (dm_.FileEdition == Program.OLDCHRISTIAN_ERA)
            {
                dm_.IsHenkanMode = true;
                ConvertMain.Kurikoshi(dm_);
                dm_.IsHenkanMode = false;
            }
            else
            {
                ConvertMain.Open(dm_);
            }
        }

        /// <summary>選んだファイルを変換して、新しいデータとして保存する。作成したファイルを返す。</summary>
        public List<string> CreateData(IEnumerable<string> files_, Action<DataManager> convert_)
        {
            List<string> created = new List<string>();
            foreach (string file in files_)
            {
                // Each file gets a fresh DataManager, so nothing carries over from the previous
                // file, and the document open in the window (D) is not touched.
                DataManager dm = CreateDataManager();
                dm.Load(file);
                try
                {
                    convert_(dm);
                }
                catch (LambdaCancelException)
                {
                    // A LambdaCancelException skips only this file: it is neither saved nor
                    // listed. Any other exception leaves the loop, and files saved before it stay
                    // on disk.
                    continue;
                }
                string path = NewFilePath(dm);
                dm.Save(path);
                // The list keeps the input order. For example, three files with the second
                // cancelled return two paths.
                created.Add(path);
            }
            return created;
        }

        private void CreateDataFromList(FormOpenBase form_, Action<DataManager> convert_)
        {
            // The using disposes the dialog on every path, including when the user cancels it.
            using (form_)
            {
                if (form_.ShowDialog(this) != DialogResult.OK) return;
                List<string> created = CreateData(form_.SelectedFiles, convert_);
                MessageManager.Show(created.Count + " 件のデータを作成しました。" + Environment.NewLine + string.Join(Environment.NewLine, created.ToArray()),
                    form_.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void SyuseiDataCreate()
        {
            // FormSyusei lists the files to convert, and ConvertMain.Syusei turns each one into a
            // correction return.
            CreateDataFromList(new FormSyusei(), ConvertMain.Syusei);
        }

        protected override void YoteiDataCreate()
        {
            // FormYotei lists the files to convert, and ConvertMain.Yotei turns each one into a
            // scheduled (予定) return.
            CreateDataFromList(new FormYotei(), ConvertMain.Yotei);
        }

        protected override void StatusEdit()
        {
            using (FormStatusEdit f = new FormStatusEdit())
            {
                f.ShowDialog(this);
            }
        }

        protected override void PrintPreview(string formId_)
        {
            new PrintShohi(D).Preview(formId_, -1, this);
        }

        protected override void PrintHakushi()
        {
            new PrintShohi(D).Hakushi(this);
        }

        protected override void PrintOCR()
        {
            new PrintShohi(D).OCR(this);
        }

        protected override void ShowHelpPage()
        {
            FormMDIBase sheet = ActiveMdiChild as FormMDIBase;
            // With no active sheet, or a sheet that has no help page (0), nothing opens.
            int page = sheet != null ? ShohiHelp.GetTableHelpPageNo(sheet) : 0;
            if (page != 0) ShowHelp.ShowPDFHelp(page);
        }

        protected override void ShowVersion()
        {
            using (FormVersionInfo f = new FormVersionInfo(D))
            {
                f.ShowDialog(this);
            }
        }
    }
}
