// Printing: preview, blank-form and OCR print, data-list print as the program joins them,
// then the print rules they rest on.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Shohi35;
using Xunit;
using PrintPreviewDialog = Hand.Fendevio.Shohi35.PrintPreviewDialog;

namespace ShohiDemo.Tests
{
    /// <summary>
    /// Shares a collection with VersionHelpTests because both replace the static
    /// MessageManager.Show, and xUnit runs one collection's tests one at a time.
    /// </summary>
    [Collection("MessageManager.Show")]
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// Texts of each message shown while a test runs, in order, so a test can check the first
        /// question or the last refusal.
        /// </summary>
        private readonly List<string> shown = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the delegate in place
        /// before the constructor replaces it; Dispose puts it back.
        /// </summary>
        private readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> savedShow = MessageManager.Show;
        /// <summary>
        /// What the replaced Show returns; a test sets Cancel to take the refusing branch of a
        /// question.
        /// </summary>
        private DialogResult answer = DialogResult.OK;

        public PrintTests()
        {
            MessageManager.Show = (text_, title_, buttons_, icon_) => { shown.Add(text_); return answer; };
        }

        public void Dispose()
        {
            MessageManager.Show = savedShow;
        }

        /// <summary>
        /// Reads kv_ in pairs, key then value: Data("a", "1") assigns "1" to the SS of key "a";
        /// with no arguments nothing is set.
        /// </summary>
        private static DataManager Data(params string[] kv_)
        {
            DataManager d = new DataManager(Program.CHRISTIAN_ERA, 1, Program.VERSION, typeof(FormMain).Assembly, Program.XSDSCHEMA);
            for (int i = 0; i < kv_.Length; i += 2) d[kv_[i]].SS = kv_[i + 1];
            return d;
        }

        /// <summary>Runs open_, which shows a dialog T; once shown, look_ reads it and it closes.</summary>
        private static R WithDialog<T, R>(Action open_, Func<T, R> look_) where T : Form
        {
            // Stays default when the dialog never appears, so for a HandDocument the call yields
            // null.
            R result = default(R);
            // A Windows Forms timer ticks only while a message loop runs on this thread; the modal
            // dialog that open_ shows runs that loop, so the tick fires inside open_ and can reach
            // the dialog.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    // Stopped before look_ so that a later tick during look_ or Close cannot run
                    // it a second time.
                    timer.Stop();
                    result = look_(dialog);
                    // Closing ends the modal loop, so open_ returns and the result comes back.
                    dialog.Close();
                };
                timer.Start();
                open_();
            }
            return result;
        }

        /// <summary>
        /// Looks up an output record by field name among those that draw class draw_ prints on page
        /// page_; the defaults read page 1 of the first draw class.
        /// </summary>
        private static OutRecClass Field(PrintClass print_, string name_, int page_ = 1, int draw_ = 0)
        {
            return print_.DrawClasses[draw_].GetPrintFields(page_).Find(r => r.FieldName.ToString() == name_);
        }

        private static int Pages(PrintClass print_)
        {
            // Pages are counted the way preview counts them, from a HandDocument holding every
            // draw class of the print.
            using (HandDocument doc = new HandDocument())
            {
                doc.DrawClassList.AddRange(print_.DrawClasses);
                return doc.PageCount;
            }
        }

        [Fact]
        public void PreviewAsksFirstThenShowsTheFormAndAnUnknownCodeShowsM64()
        {
            using (FormMain f = new FormMain())
            {
                f.D["K01000_T_1_1_14"].SS = "1";
                HandDocument doc = WithDialog<PrintPreviewDialog, HandDocument>(() => new PrintShohi(f.D).Preview("K01000", -1, f), d => d.Document);
                // Preview asks its question before any dialog opens, so the first message is that
                // question, starting with the form's title and code.
                Assert.StartsWith("「基本情報」(K01000)", shown[0]);
                Assert.Equal(1, doc.PageCount);
                // Load builds the same print without a window, so the printed label of the stored
                // "1" can be checked directly.
                Assert.Equal("中間", Field(PrintShohi.Load("K01000", f.D), "K01000_T_1_1_14").Text[0]);

                // With Cancel, Preview returns without showing a dialog; no modal loop runs, the
                // timer never ticks and WithDialog gives null.
                answer = DialogResult.Cancel;
                Assert.Null(WithDialog<PrintPreviewDialog, HandDocument>(() => new PrintShohi(f.D).Preview("K01000", -1, f), d => d.Document));

                answer = DialogResult.OK;
                // No dialog opens for KZKIHO, so Preview is called directly and the last message
                // holds the refusal.
                new PrintShohi(f.D).Preview("KZKIHO", -1, f);
                Assert.Contains("印刷できません", shown.Last());
            }
        }

        [Fact]
        public void PreviewOffersPrintSettingsAndReloadsFromTheData()
        {
            DataManager d = Data("K01000_T_1_1_28", "1");
            bool option2 = WithDialog<PrintPreviewDialog, bool>(() => new PrintShohi(d).Preview("S31000"), p =>
            {
                // Changing d while the preview is open and rebuilding shows the document is loaded
                // again from the current data: S31000 now loads draw class S31001.
                d["S31000_T_7_1_3"].SS = "1";
                p.RebuildDocument();
                Assert.Equal("S31001", p.Document.DrawClassList[0].ID);
                // Values are returned rather than asserted inside the tick, then checked once the
                // dialog has closed.
                return p.Option2 && !Field(PrintShohi.Load("S31000", d), "X_ZEIRISHINM").IsPrint;
            });
            Assert.True(option2);
        }

        [Fact]
        public void BlankFormAndOcrPrintTheChosenFormOfTheData()
        {
            using (FormMain f = new FormMain())
            {
                f.D["K01000_T_1_1_28"].SS = "1";
                int width = 0;
                // Func is contravariant in its argument, so one delegate over
                // PrintSelectDialogBase serves both the blank-form and the OCR dialog.
                Func<PrintSelectDialogBase, HandDocument> choose = p =>
                {
                    width = p.Width;
                    ListBox list = p.Controls.OfType<ListBox>().First();
                    // Items are DataRowView rows; the form is picked by its Name column, and the
                    // test relies on the selection updating p.Document before it is read.
                    list.SelectedIndex = list.Items.Cast<DataRowView>().ToList().FindIndex(r => (string)r["Name"] == "S31000_SINKOKU");
                    return p.Document;
                };
                HandDocument hakushi = WithDialog<PrintHakushiDialog, HandDocument>(() => new PrintShohi(f.D).Hakushi(f), choose);
                Assert.Equal(PrintMode.Hakushi, hakushi.PrintMode);
                Assert.InRange(width, 1, f.Width); // centred on the main window, it lies within its width
                Assert.Equal("S31001", hakushi.DrawClassList[0].ID);
                HandDocument ocr = WithDialog<PrintOCRDialog, HandDocument>(() => new PrintShohi(f.D).OCR(f), choose);
                Assert.Equal(PrintMode.OCR, ocr.PrintMode);
                Assert.Equal("情報提供に関する同意書（連携）", ocr.DocumentName);
            }
        }

        [Fact]
        public void DataListPrintsTheRowsItShowsFortyAPage()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("List");
            t.Columns.Add("X_NOZEISHANM");
            // 41 rows make a full page of 40 and a second page holding only the last row, which
            // Single checks.
            for (int i = 1; i <= 41; i++) t.Rows.Add("納税者" + i);
            HandDocument doc = WithDialog<PrintPreviewDialog, HandDocument>(() => new PrintShohi(ds, new MessageManager()).Preview("DATLST"), p => p.Document);
            Assert.Equal(2, doc.PageCount);
            OutRecClass last = doc.DrawClassList[0].GetPrintFields(2).Single();
            Assert.Equal("納税者41", last.Text[0]);
            // A long file name stays on one line, cut at its column's edge, so its start shows.
            Assert.True(last.Position.FormatFlags.HasFlag(StringFormatFlags.NoWrap));
            Assert.Equal("処理履歴一覧", PrintShohi.Load("LOGLST", ds).DocumentName);
        }

        [Fact]
        public void ReIDAndLoadMapTheCodes()
        {
            DataManager d = Data("T24000_T_1_1_71", "0", "K01000_T_1_1_28", "1");
            string reid = "";
            // reid is overwritten on each call, so each assert sees only that code's mapping; with
            // T24000_T_1_1_71 at "0", T24000 maps to T09000.
            PrintShohi.ReID("T13001", ref reid, d);
            Assert.Equal("T13002", reid);
            PrintShohi.ReID("T24000", ref reid, d);
            Assert.Equal("T09000", reid);
            PrintShohi.ReID("S33000", ref reid, d);
            Assert.Equal("S33001", reid);
            PrintShohi.ReID("H06000", ref reid, d);
            Assert.Equal("H06000", reid);

            // Load maps on its own terms: H06000, which ReID leaves unchanged, loads as H06001,
            // and once the flag is "1" T09000 loads T24003.
            Assert.Equal("H06001", PrintShohi.Load("H06000", d).ID);
            Assert.Equal("S03001", PrintShohi.Load("S03000", d).ID);
            d["T24000_T_1_1_71"].SS = "1";
            Assert.Equal("T24003", PrintShohi.Load("T09000", d).ID);
            Assert.Equal(new[] { "M04001", "M04001_1" }, PrintShohi.Load("M04001", d).DrawClasses.Select(c => c.ID));
            // Asked of a DataManager rather than a DataSet, loading DATLST throws FormatException.
            Assert.Throws<FormatException>(() => PrintShohi.Load("DATLST", d));
        }

        [Fact]
        public void PageCountsFollowTheDataAndTheDetailRows()
        {
            DataManager d = Data();
            // With empty data both forms print three pages; each flag set below adds one page to
            // its own form.
            Assert.Equal(3, Pages(PrintShohi.Load("KZTMP1", d)));
            Assert.Equal(3, Pages(PrintShohi.Load("KZKSA1", d)));
            d["KZTMP1_T_6_2_3"].SS = "1";
            Assert.Equal(4, Pages(PrintShohi.Load("KZTMP1", d)));
            // Cleared so that only KZKSA1's flag is set for the next check.
            d["KZTMP1_T_6_2_3"].SS = "";
            d["KZTMP1_T_7_3_3"].SS = "1";
            Assert.Equal(4, Pages(PrintShohi.Load("KZKSA1", d)));

            Assert.Equal(1, Pages(PrintShohi.Load("M00381", d)));
            // Detail rows go straight into the data's tables, values by column position; seven
            // rows spread M00381 over three pages.
            for (int i = 1; i <= 7; i++) d.T.Tables["M003811"].Rows.Add(i, "a", "b");
            Assert.Equal(3, Pages(PrintShohi.Load("M00381", d)));
            for (int i = 1; i <= 3; i++) d.T.Tables["M003821"].Rows.Add(i, "a", "b");
            Assert.Equal(2, Pages(PrintShohi.Load("M00382", d)));

            // Four rows fit on page 1; a fifth row starts page 2.
            for (int i = 1; i <= 4; i++) d.T.Tables["H060001"].Rows.Add(i, 100m * i, "", "");
            Assert.Equal(1, Pages(PrintShohi.Load("H06000", d)));
            d.T.Tables["H060001"].Rows.Add(5, 500m, "", "");
            d["X_NOZEISHANM"].SS = "山田";
            d["X_SEIRIBANGO"].SS = "12";
            PrintClass h = PrintShohi.Load("H06000", d);
            Assert.Equal(2, Pages(h));
            // page 2: the fifth row, the reference number, no header
            Assert.Equal("500", Field(h, "H06000_D_1_C24", 2).Text[0]);
            // Digits print full-width: "12" shows as "１２".
            Assert.Equal("１２", Field(h, "X_SEIRIBANGO", 2).Text[0]);
            Assert.False(Field(h, "X_NOZEISHANM", 2).IsPrint);
        }

        [Fact]
        public void PersonalNumbersFollowTheirPrintSetting()
        {
            // The number sits in the CipherD table under key "A1", and the detail row refers to it
            // by that key in its third column.
            DataManager d = Data("K01000_T_1_1_28", "1", "X_Cloud", "0");
            d.CipherD.T.Tables["NUMBER1"].Rows.Add("A1", "123456789012");
            d.T.Tables["H060001"].Rows.Add(1, 0m, "A1", "");
            // One expected value for each setting 0, 1 and 2: as stored, one asterisk per digit,
            // or not printed, which the ternary below turns into null.
            string[] expect = { "123456789012", "************", null };
            for (int setting = 0; setting <= 2; setting++)
            {
                d["K01000_T_1_1_44"].SS = setting.ToString();
                OutRecClass c37 = Field(PrintShohi.Load("H06000", d), "H06000_D_1_C37");
                Assert.Equal(expect[setting], c37.IsPrint ? c37.Text[0] : null);
            }
            Assert.False(Field(PrintShohi.Load("H06000", d), "H06000_D_1_C38").IsPrint);
            d["K01000_T_1_1_28"].SS = "0";
            Assert.False(Field(PrintShohi.Load("H06000", d), "H06000_D_1_C37").IsPrint);

            d["K01000_T_1_1_42"].SS = "1234567890123";
            d["S31000_T_7_1_7"].SS = "1";
            // With setting "1" on S31000, the 13 digits mask to 13 full-width asterisks, printed
            // without the OCR font; "2" hides the field.
            OutRecClass masked = Field(PrintShohi.Load("S31000", d), "K01000_T_1_1_42");
            Assert.Equal("＊＊＊＊＊＊＊＊＊＊＊＊＊", masked.Text[0]);
            Assert.False(masked.IsOCRFont);
            d["S31000_T_7_1_7"].SS = "2";
            Assert.False(Field(PrintShohi.Load("S31000", d), "K01000_T_1_1_42").IsPrint);
        }

        [Fact]
        public void NshohiAmountPrintsWithYenSignInItsWidth()
        {
            DataManager d = Data("NSHOHI_T_1_1_10", "12000");
            // Eight characters, right-aligned: the sign and 12000 take six, so two spaces lead.
            Assert.Equal("  \\12000", Field(PrintShohi.Load("NSHOHI", d), "NSHOHI_T_1_1_10").Text[0]);
        }

        [Fact]
        public void EraAndFilingKindLabels()
        {
            DataManager d = Data("K01000_T_1_1_60", "令", "X_TEISYUTSUDAYera", "4", "X_KAZEIKIKANFROMera", "5", "K01000_T_1_1_14", "0");
            // A one-character era code prints as its full label, "令" becoming "令和".
            Assert.Equal("令和", Field(PrintShohi.Load("KZTMP1", d), "K01000_T_1_1_60").Text[0]);
            PrintClass t = PrintShohi.Load("T24000", d);
            // T24000 prints the label for X_TEISYUTSUDAYera's 4 but leaves X_KAZEIKIKANFROMera's 5
            // unprinted.
            Assert.Equal("平成", Field(t, "X_TEISYUTSUDAYera").Text[0]);
            Assert.False(Field(t, "X_KAZEIKIKANFROMera").IsPrint);
            Assert.Equal("確定", Field(t, "K01000_T_1_1_14").Text[0]);
            // Filing kind 0 prints K01000_T_1_1_60 and hides K01000_T_1_1_62; kind 3 swaps the
            // two.
            Assert.True(Field(t, "K01000_T_1_1_60").IsPrint);
            Assert.False(Field(t, "K01000_T_1_1_62").IsPrint);
            d["K01000_T_1_1_14"].SS = "3";
            t = PrintShohi.Load("T24000", d);
            Assert.Equal("修正中間", Field(t, "K01000_T_1_1_14").Text[0]);
            Assert.False(Field(t, "K01000_T_1_1_60").IsPrint);
            Assert.True(Field(t, "K01000_T_1_1_62").IsPrint);
            d["K01000_T_1_1_14"].SS = "1";
            Assert.Equal("中間", Field(PrintShohi.Load("SITRAN", d), "K01000_T_1_1_14").Text[0]);
        }
    }
}
