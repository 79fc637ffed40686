// Data lists: the amended, interim and status screens as FormMain's menu opens them, with
// their search and option forms, then the rules of their filters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shohi35;
using Xunit;

namespace ShohiDemo.Tests
{
    /// <summary>
    /// Shares its collection with ConvertTests, since both replace the static MessageManager.Show.
    /// </summary>
    [Collection("MessageManager.Show")]
    public class ListTests : IDisposable
    {
        /// <summary>
        /// A subfolder of DataFolder unique to this instance. xUnit makes a new instance per fact,
        /// so each fact lists only its own files, and Dispose deletes the subfolder with its
        /// contents.
        /// </summary>
        private readonly string folder = Path.Combine(FormMainBase.DataFolder, "ListTests_" + Guid.NewGuid().ToString("N"));
        private readonly List<string> shown = new List<string>();
        private readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> savedShow = MessageManager.Show;
        private readonly FormMain main = new FormMain();
        /// <summary>
        /// Holds the first exception thrown inside a WhenShown action; Menu rethrows it once the
        /// click returns.
        /// </summary>
        private Exception failure;

        public ListTests()
        {
            Directory.CreateDirectory(folder);
            // Every message is recorded and answered with OK.
            MessageManager.Show = (text_, title_, buttons_, icon_) => { shown.Add(text_); return DialogResult.OK; };
        }

        public void Dispose()
        {
            MessageManager.Show = savedShow;
            main.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>A data file in the test folder: name, kind, edition, 課税期間特例, version.</summary>
        private string Write(string name_, ShinkokuKubunCD kind_, string nendo_ = "2023", string tokurei_ = "0", string version_ = "1.0")
        {
            DataManager d = new DataManager(Program.CHRISTIAN_ERA, 1, Program.VERSION, typeof(FormMain).Assembly, Program.XSDSCHEMA);
            ConvertMain.MenuSet(d, false);
            d["X_NOZEISHANM"].SS = name_;
            // The name's first character becomes X_Number, which the options fact sorts by.
            d["X_Number"].SS = name_.Substring(0, 1);
            // The kind is stored as the number that LambdaMainProperty.ShinkokuKubunNo gives for
            // it.
            d["X_SHINKOKUKBNkubunCD"].I = LambdaMainProperty.ShinkokuKubunNo(kind_);
            d["X_Nendo"].SS = nendo_;
            d["X_Version"].SS = version_;
            d["X_KAZEIKIKANTOKUREI"].SS = tokurei_;
            string path = Path.Combine(folder, name_ + ".xml");
            d.Save(path);
            return path;
        }

        /// <summary>Clicks the menu item of FormMain and, once the form of type T shows, acts on it.</summary>
        private void Menu<T>(string item_, Action<T> act_) where T : Form
        {
            // The watcher starts before the click, and Menu checks failure after the click, so the
            // click is expected to return only once the form has closed.
            WhenShown(act_);
            // Menus are found by their text, access-key ampersand included.
            ToolStripMenuItem create = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == "作成(&C)");
            create.DropDownItems.OfType<ToolStripMenuItem>().First(m => m.Text == item_).PerformClick();
            if (failure != null) throw failure;
        }

        private void WhenShown<T>(Action<T> act_) where T : Form
        {
            // A Windows Forms timer ticks through the UI thread's message loop, so it keeps
            // polling every 50 ms while the shown form runs that loop.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the first visible open form of type T; until one is shown, the tick does
                // nothing.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // The timer is disposed before acting, so the action runs only once.
                timer.Dispose();
                try
                {
                    act_(f);
                }
                catch (Exception ex)
                {
                    // Keeps only the first failure and closes the form, so the click returns and
                    // Menu can rethrow it.
                    failure = failure ?? ex;
                    f.Close();
                }
            };
            timer.Start();
        }

        private void ShowTestFolder(FormDataListBase f_)
        {
            // Points the form's folder tree at the test folder, so the list holds only this fact's
            // files.
            f_.FolderTree.SelectFolder(folder);
        }

        private static List<string> Names(FormDataListBase f_)
        {
            // Reads the taxpayer names of the listed entries from ItItems.
            return f_.DataList.ShownData.ConvertAll(d => d.ItItems["X_NOZEISHANM"]);
        }

        [Fact]
        public void SyuseiListHidesAmendedFinalsAndItsOpenMakesAmendedData()
        {
            string final = Write("確定", ShinkokuKubunCD.確定);
            Write("修正", ShinkokuKubunCD.syuuseikakutei);
            Write("中間", ShinkokuKubunCD.yoteishinkoku);
            Write("前年", ShinkokuKubunCD.確定, nendo_: "2022");
            Write("新版", ShinkokuKubunCD.確定, version_: "2.0");
            List<string> names = null;
            Menu<FormSyusei>("修正申告データ作成", f =>
            {
                // The Open tool's caption on this form.
                Assert.Equal("修正申告データ作成(&O)", f.ToolbarsManager.Tools["Open"].SharedProps.Caption);
                ShowTestFolder(f);
                names = Names(f);
                f.DataList.SelectFile(final);
                f.ToolbarsManager.PerformClick("Open");
            });
            // the amended final, data of the last edition and data of a newer version are not listed
            Assert.Equal(new[] { "中間", "確定" }, names.OrderBy(n => n));
            // The path of the new data is the last line of the single message.
            string created = shown.Single().Split('\n').Last();
            try
            {
                Assert.Equal(FormMainBase.DataFolder, Path.GetDirectoryName(created));
                // Saved as kind 3.
                Assert.Equal("3", new FendevioData(created).ItItems["X_SHINKOKUKBNkubunCD"]);
            }
            finally
            {
                // The new file lands in DataFolder itself, outside the subfolder that Dispose
                // deletes.
                File.Delete(created);
            }
        }

        [Fact]
        public void YoteiListShowsInterimReturnsWithTokureiOfEitherEdition()
        {
            Write("中間特例", ShinkokuKubunCD.yoteishinkoku, tokurei_: "1");
            Write("仮決算特例", ShinkokuKubunCD.yoteikarisaki, tokurei_: "1");
            Write("前年中間特例", ShinkokuKubunCD.yoteishinkoku, nendo_: "2022", tokurei_: "1");
            Write("中間", ShinkokuKubunCD.yoteishinkoku);
            Write("中間空", ShinkokuKubunCD.yoteishinkoku, tokurei_: "");
            Write("確定特例", ShinkokuKubunCD.確定, tokurei_: "1");
            List<string> names = null;
            Menu<FormYotei>("予定申告データ作成", f =>
            {
                ShowTestFolder(f);
                names = Names(f);
                f.Close();
            });
            // Interim returns of either kind with X_KAZEIKIKANTOKUREI at 1, from both editions,
            // are listed. Those with 0 or an empty value are not, and neither is a final return
            // with 1.
            Assert.Equal(new[] { "中間特例", "仮決算特例", "前年中間特例" }.OrderBy(n => n), names.OrderBy(n => n));
            // No message is shown.
            Assert.Empty(shown);
        }

        [Fact]
        public void StatusEditSetsTheStatusOfTheChosenFile()
        {
            string path = Write("山田", ShinkokuKubunCD.確定);
            Write("佐藤", ShinkokuKubunCD.確定);
            List<string> statuses = null;
            Menu<FormStatusEdit>("ステータス編集", f =>
            {
                Assert.Equal("ステータス編集", f.Text);
                ShowTestFolder(f);
                f.DataList.SelectFile(path);
                // The Open tool applies the status set on the form to the selected file.
                f.Status = "確認済";
                f.ToolbarsManager.PerformClick("Open");
                statuses = f.DataList.ShownData.ConvertAll(d => d.ItItems[FormStatusEditBase.StatusItem]);
                f.Close();
            });
            Assert.Equal("確認済", new FendevioData(path).ItItems[FormStatusEditBase.StatusItem]);
            // Only the chosen file gains the status; the other reads empty.
            Assert.Equal(new[] { "", "確認済" }, statuses.OrderBy(s => s));
            DataManager d = new DataManager(Program.CHRISTIAN_ERA, 1, Program.VERSION, typeof(FormMain).Assembly, Program.XSDSCHEMA);
            d.Load(path);
            // The file still loads as data, with its name, after the status is written.
            Assert.Equal("山田", d["X_NOZEISHANM"].S);
        }

        [Fact]
        public void SearchNarrowsTheListToTheName()
        {
            Write("山田商店", ShinkokuKubunCD.確定);
            Write("山田工業", ShinkokuKubunCD.修正確定);
            Write("佐藤", ShinkokuKubunCD.確定);
            List<string> names = null;
            Menu<FormStatusEdit>("ステータス編集", f =>
            {
                ShowTestFolder(f);
                WhenShown<FormSearch>(s =>
                {
                    // A name part shared by two files; the third file's name lacks it.
                    s.SearchName = "山田";
                    s.DialogResult = DialogResult.OK;
                });
                f.ToolbarsManager.PerformClick("Search");
                names = Names(f);
                f.Close();
            });
            // The amended final is listed here too, unlike in the amended-return list.
            Assert.Equal(new[] { "山田商店", "山田工業" }.OrderBy(n => n), names.OrderBy(n => n));
        }

        [Fact]
        public void OptionsHideAColumnAndSortTheList()
        {
            Write("A", ShinkokuKubunCD.確定);
            Write("C", ShinkokuKubunCD.確定);
            Write("B", ShinkokuKubunCD.確定);
            System.Data.DataSet printed = null;
            Menu<FormSyusei>("修正申告データ作成", f =>
            {
                ShowTestFolder(f);
                WhenShown<FormOptionSetting>(o =>
                {
                    // Hides the file name column and sorts by 番号, descending; X_Number holds each
                    // name's first character.
                    o.ShowColumn("ファイル名", false);
                    o.SortColumn = "番号";
                    o.SortDescending = true;
                    o.DialogResult = DialogResult.OK;
                });
                f.ToolbarsManager.PerformClick("Option");
                // ShownDataSet gives the list as shown, without the hidden column.
                printed = f.DataList.ShownDataSet();
                f.Close();
            });
            System.Data.DataTable t = printed.Tables["DataList"];
            Assert.False(t.Columns.Contains("ファイル名"));
            // C, B, A: descending by number, not in the writing order A, C, B.
            Assert.Equal(new[] { "C", "B", "A" }, t.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["番号"]));
        }
    }
}
