// Carry forward, amended and interim data: the jobs as FormMain runs them, then their rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shohi35;
using Xunit;

namespace ShohiDemo.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so this class and ListTests,
    /// which both replace the static MessageManager.Show, never overlap.
    /// </summary>
    [Collection("MessageManager.Show")]
    public class ConvertTests : IDisposable
    {
        /// <summary>
        /// Every message text the replacement receives, in order.
        /// </summary>
        private readonly List<string> shown = new List<string>();
        private readonly List<string> files = new List<string>();
        /// <summary>
        /// A unique taxpayer name; Written finds this class's new data in the shared DataFolder by
        /// it.
        /// </summary>
        private readonly string name = "ConvertTests_" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Captured when the instance is made, before the constructor swaps in the replacement, and
        /// put back in Dispose.
        /// </summary>
        private readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> savedShow = MessageManager.Show;
        /// <summary>
        /// The replacement's answer, read at each call, so setting it mid-fact changes only later
        /// prompts.
        /// </summary>
        private DialogResult answer = DialogResult.OK;

        public ConvertTests()
        {
            // Records the text and answers with the current answer, without showing any dialog.
            MessageManager.Show = (text_, title_, buttons_, icon_) => { shown.Add(text_); return answer; };
        }

        public void Dispose()
        {
            MessageManager.Show = savedShow;
            // Removes the temp sources and any new data the conversions wrote under this name,
            // including after facts that failed.
            foreach (string f in files) File.Delete(f);
            foreach (string f in Written()) File.Delete(f);
        }

        /// <summary>New data of FormMain with those items (key, value, …), saved to a temp file.</summary>
        private string Write(FormMain f_, params string[] kv_)
        {
            // NewData comes first, so each source starts from fresh data whatever f_ held before.
            f_.NewData();
            f_.D["X_NOZEISHANM"].SS = name;
            // kv_ is read in key, value pairs after the name is set, so a pair for X_NOZEISHANM
            // would replace it.
            for (int i = 0; i < kv_.Length; i += 2) f_.D[kv_[i]].SS = kv_[i + 1];
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            f_.SaveData(path);
            files.Add(path);
            return path;
        }

        private List<DataManager> Create(FormMain f_, Action<DataManager> convert_, params string[] sources_)
        {
            List<DataManager> result = new List<DataManager>();
            // CreateData returns the paths it saved. Each must be in DataFolder and is loaded into
            // a fresh DataManager, so the checks read the saved file rather than f_'s data.
            foreach (string path in f_.CreateData(sources_, convert_))
            {
                Assert.Equal(FormMainBase.DataFolder, Path.GetDirectoryName(path));
                DataManager d = Plain();
                d.Load(path);
                result.Add(d);
            }
            return result;
        }

        /// <summary>The files that the conversions saved as new data (named after this test's data).</summary>
        private string[] Written()
        {
            // The folder may not exist before any conversion has saved, hence the Exists check.
            return Directory.Exists(FormMainBase.DataFolder) ? Directory.GetFiles(FormMainBase.DataFolder, name + "*") : new string[0];
        }

        private static DataManager Plain(params string[] kv_)
        {
            DataManager d = new DataManager(Program.CHRISTIAN_ERA, 1, Program.VERSION, typeof(FormMain).Assembly, Program.XSDSCHEMA);
            for (int i = 0; i < kv_.Length; i += 2) d[kv_[i]].SS = kv_[i + 1];
            return d;
        }

        /// <summary>
        /// Interim data: kind 2 with X_KAZEIKIKANTOKUREI set to 1, yearly, 12 months, with a
        /// next-period year in K01000_T_2_1_1. The amounts in K01000_T_1_1_34, H02100 and M01001
        /// are what the carried totals are built from.
        /// </summary>
        private static readonly string[] Interim =
        {
            "X_Nendo", "2023", "X_SHINKOKUKBNkubunCD", "2", "X_KAZEIKIKANTOKUREI", "1", "X_Number", "T77",
            "K01000_T_1_1_31", "1", "K01000_T_1_1_35", "12", "K01000_T_2_1_1", "2024", "X_KAZEIKIKANFROMyy", "2023",
            "K01000_T_1_1_34", "999", "H02100_T_1_4_1", "1000", "H02100_T_1_4_2", "200", "M01001_T_5_1_1", "30",
        };

        private static string[] With(string[] kv_, params string[] more_)
        {
            // The array is copied, so the shared Interim array is never changed. Write sets the
            // pairs in order, so a key appended again, as K01000_T_1_1_31 in the cancel fact, is
            // set after its first value.
            List<string> l = new List<string>(kv_);
            l.AddRange(more_);
            return l.ToArray();
        }

        [Fact]
        public void OpeningA2022AmendedReturnCarriesItForwardAsAFinalReturnOfThisEdition()
        {
            using (FormMain f = new FormMain())
            {
                // An amended return of the 2022 edition (kind 3, K01000_T_1_1_14 at 2), with a
                // next period and old-form amounts.
                f.OpenData(Write(f, "X_Nendo", "2022", "X_SHINKOKUKBNkubunCD", "3", "K01000_T_1_1_14", "2",
                    "K01000_T_2_1_1", "2024", "K01000_T_2_1_2", "4", "K01000_T_2_1_4", "2025", "K01000_T_2_1_6", "31",
                    "K01000_T_1_1_31", "1", "K01000_T_1_1_34", "999", "H02100_T_1_4_1", "1000", "H02100_T_1_4_2", "200",
                    "S31000_T_7_1_9", "1", "X_TEISYUTSUDAYyy", "5", "M21000_T_1_1_5", "55"));
                DataManager d = f.D;
                // M21000 is expected to hold no items after the move; its 55 reappears in
                // M31000_T_1_1_2.
                Assert.Empty(d.FormItems("M21000"));
                // Edition 2023 and kind 1, with K01000_T_1_1_14 reset to 0. The from and to values
                // come from the old next period in K01000_T_2_1_1 to _6.
                Assert.Equal(new[] { "2023", "1", "0", "2024", "4", "2025", "31" }, new[] { d["X_Nendo"].S, d["X_SHINKOKUKBNkubunCD"].S,
                    d["K01000_T_1_1_14"].S, d["X_KAZEIKIKANFROMyy"].S, d["X_KAZEIKIKANFROMmm"].S, d["X_KAZEIKIKANTOyy"].S, d["X_KAZEIKIKANTOdd"].S });
                // the old subtotal moves to 25, 34 is the 2022 formula; the old forms' total, the amended mark, the filing date
                Assert.Equal(new[] { "999", "1200", "55", "0", "", "1" }, new[] { d["K01000_T_1_1_25"].S, d["K01000_T_1_1_34"].S,
                    d["M31000_T_1_1_2"].S, d["S31000_T_7_1_9"].S, d["X_TEISYUTSUDAYyy"].S, d["K01000_T_5_1_3"].S });
                // IsHenkanMode is expected to be false once the open has finished.
                Assert.False(d.IsHenkanMode);
            }
        }

        [Fact]
        public void AmendedDataFromAFinalReturnIsSavedAsNewData()
        {
            using (FormMain f = new FormMain())
            {
                string source = Write(f, "X_SHINKOKUKBNkubunCD", "1", "K01000_T_1_1_14", "0", "S31000_T_1_1_11", "500000",
                    "S31000_T_1_1_12", "100000", "S31000_T_1_1_8", "50000", "X_TEISYUTSUDAYyy", "5");
                // Runs ConvertMain.Syusei on a final return (kind 1).
                DataManager d = Create(f, ConvertMain.Syusei, source)[0];
                // Expects kind 3, K01000_T_1_1_14 at 2, NSHOHI_T_1_1_3 at 3, the S31000_T_7_1_9
                // mark set and the filing year cleared. S31000_T_1_1_13 is 500,000 − 100,000 −
                // 50,000 = 350,000.
                Assert.Equal(new[] { "3", "2", "3", "1", "350000", "" }, new[] { d["X_SHINKOKUKBNkubunCD"].S, d["K01000_T_1_1_14"].S,
                    d["NSHOHI_T_1_1_3"].S, d["S31000_T_7_1_9"].S, d["S31000_T_1_1_13"].S, d["X_TEISYUTSUDAYyy"].S });
                // The computed 350,000 carries the Kingaku attribute.
                Assert.Equal(FieldAttribute.Kingaku, d["S31000_T_1_1_13"].A);
            }
        }

        [Fact]
        public void InterimReturnNeedingStatementsBecomesNoFilingDataWithoutAsking()
        {
            using (FormMain f = new FormMain())
            {
                // 480,012 is over the limit, so no question is asked.
                DataManager d = Create(f, ConvertMain.Yotei, Write(f, With(Interim, "S31000_T_1_1_9", "480012", "X_TEISYUTSUDAYyy", "5")))[0];
                Assert.Empty(shown);
                // The prior tax moves to K01000_T_3_1_10, and K01000_T_3_1_2 takes the from year.
                // K01000_T_1_1_34 becomes 1,000 + 200 + 30 = 1,230, where the 2022 open above
                // gives 1,200 without M01001.
                Assert.Equal(new[] { "27", "要", "2023", "480012", "2024", "999", "1230", "" }, new[] { d["X_SHINKOKUKBNkubunCD"].S,
                    d["K01000_T_1_2_36"].S, d["K01000_T_3_1_2"].S, d["K01000_T_3_1_10"].S, d["X_KAZEIKIKANFROMyy"].S,
                    d["K01000_T_1_1_25"].S, d["K01000_T_1_1_34"].S, d["X_TEISYUTSUDAYyy"].S });
                Assert.Equal("KYOTEI_KIHON", d.T.Tables["MainMenu"].Rows[0]["Name"]);
                // The interim menu holds three rows, with KYOTEI_KIHON first.
                Assert.Equal(3, d.T.Tables["MainMenu"].Rows.Count);
            }
        }

        [Fact]
        public void InterimReturnNotNeedingStatementsAsksAndIsWrittenOnlyOnOK()
        {
            using (FormMain f = new FormMain())
            {
                string source = Write(f, With(Interim, "S31000_T_1_1_9", "480000"));
                // 480,000 needs no statements, so a question is shown, and with Cancel the result
                // holds no path and nothing is written.
                answer = DialogResult.Cancel;
                Assert.Empty(f.CreateData(new[] { source }, ConvertMain.Yotei));
                Assert.Empty(Written());
                // The question names the data by X_Number and taxpayer name.
                Assert.Contains("T77 " + name, shown[0]);
                answer = DialogResult.OK;
                DataManager d = Create(f, ConvertMain.Yotei, source)[0];
                // The OK run asks again, which makes the second message.
                Assert.Equal(2, shown.Count);
                Assert.Single(Written());
                Assert.Equal(new[] { "27", "非" }, new[] { d["X_SHINKOKUKBNkubunCD"].S, d["K01000_T_1_2_36"].S });
                Assert.Equal("KYOTEI_KIHON", d.T.Tables["MainMenu"].Rows[0]["Name"]);
            }
        }

        [Fact]
        public void CancelLeavesTheFileAsItWasAndGoesOnWithTheNextOne()
        {
            using (FormMain f = new FormMain())
            {
                // This source sets K01000_T_1_1_31 to 0 after Interim's 1, so it needs no
                // statements and is asked about; the second source needs them and is not asked
                // about.
                string cancelled = Write(f, With(Interim, "S31000_T_1_1_9", "480012", "K01000_T_1_1_31", "0"));
                string before = File.ReadAllText(cancelled);
                answer = DialogResult.Cancel;
                List<DataManager> made = Create(f, ConvertMain.Yotei, cancelled, Write(f, With(Interim, "S31000_T_1_1_9", "480012")));
                Assert.Single(shown);
                Assert.Equal("要", Assert.Single(made)["K01000_T_1_2_36"].S);
                // The cancelled source file's text is unchanged.
                Assert.Equal(before, File.ReadAllText(cancelled));
                // only a cancel is skipped: a failed conversion reaches the caller
                Assert.Throws<LambdaException>(() => f.CreateData(new[] { cancelled }, d_ => { throw new LambdaException("fault"); }));
            }
        }

        [Fact]
        public void SyuseiMakesARequestForCorrectionFromOneAndLeavesOtherKindsAlone()
        {
            DataManager d = Plain("K01000_T_1_1_14", "1", "S33000_T_1_1_11", "100", "S33000_T_1_1_12", "200",
                "S33000_T_1_1_22", "300", "S33000_T_1_1_23", "50", "S33000_T_1_1_19", "20", "KZDAIR_T_1_1_2", "x", "NSHOHI_T_1_1_6", "y");
            ConvertMain.Syusei(d);
            // From K01000_T_1_1_14=1: kind 4 and _14 at 3. S33000_T_1_1_13 is 100 − 200 = −100 and
            // S33000_T_1_1_24 is 300 − 50 − 20 = 230. The KZDAIR and NSHOHI_T_1_1_6 values are
            // cleared and the S33000_T_7_1_10 mark is set.
            Assert.Equal(new[] { "4", "3", "3", "-100", "230", "", "", "1" }, new[] { d["X_SHINKOKUKBNkubunCD"].S, d["K01000_T_1_1_14"].S,
                d["NSHOHI_T_1_1_3"].S, d["S33000_T_1_1_13"].S, d["S33000_T_1_1_24"].S, d["KZDAIR_T_1_1_2"].S, d["NSHOHI_T_1_1_6"].S, d["S33000_T_7_1_10"].S });

            d = Plain("K01000_T_1_1_14", "2", "X_SHINKOKUKBNkubunCD", "3", "NSHOHI_T_1_1_3", "2");
            ConvertMain.Syusei(d);
            // Data already amended (kind 3, _14 at 2) keeps its kind and numbers and only gains
            // the S31000 mark.
            Assert.Equal(new[] { "3", "2", "2", "1" }, new[] { d["X_SHINKOKUKBNkubunCD"].S, d["K01000_T_1_1_14"].S, d["NSHOHI_T_1_1_3"].S, d["S31000_T_7_1_9"].S });
        }

        [Fact]
        public void StatementsAreNeededOnlyWhenSixMonthsOfTheTaxRoundedDownExceed240000()
        {
            // Yearly, with 12 months.
            DataManager d = Plain("K01000_T_1_1_31", "1", "K01000_T_1_1_35", "12", "S31000_T_1_1_9", "480011");
            Assert.False(ConvertYotei.PartExecute(d)); // 40000.9 → 40000 × 6 = 240000
            Assert.Equal("非", d["K01000_T_1_2_36"].S);
            // 480,012 ÷ 12 is 40,001, and × 6 that is 240,006, which is over the limit.
            d["S31000_T_1_1_9"].SS = "480012";
            Assert.True(ConvertYotei.PartExecute(d));
            Assert.Equal("要", d["K01000_T_1_2_36"].S);
            d["K01000_T_1_1_26"].SS = "1"; // simplified taxation reads S33000
            Assert.False(ConvertYotei.PartExecute(d));
            d["S33000_T_1_1_9"].SS = "480012";
            Assert.True(ConvertYotei.PartExecute(d));
            // Not yearly: no statements are needed whatever the tax, and the mark returns to 非.
            d["K01000_T_1_1_31"].SS = "0";
            Assert.False(ConvertYotei.PartExecute(d));
            Assert.Equal("非", d["K01000_T_1_2_36"].S);
        }

        private static readonly string[] Gifts =
        {
            "K01000_T_5_1_2", "1", "S31000_T_3_1_5", "1", "M21000_T_2_1_1", "11", "M21000_T_1_1_5", "55", "M23000_T_1_1_33", "33",
            "M31000_T_1_1_5", "5", "M33000_T_1_1_33", "3",
        };

        private static string[] Common1(bool zennen_, bool yotei_)
        {
            DataManager d = Plain(Gifts);
            // The 2022 edition stands for a prior-year file; the ten values come back in a fixed
            // order for the facts to compare.
            d.FileEdition = zennen_ ? "2022" : "2023";
            ConvertKurikoshi.KurikoshiCommon1(d, zennen_, yotei_);
            return new[] { d["K01000_T_5_1_2"].S, d["K01000_T_5_1_3"].S, d["S31000_T_3_1_6"].S, d["S31000_T_3_1_7"].S, d["M31000_T_2_1_1"].S,
                d["M31000_T_1_1_2"].S, d["M31000_T_1_1_5"].S, d["M33000_T_1_1_32"].S, d["M33000_T_1_1_33"].S, d["T11000_T_1_1_71"].S };
        }

        [Fact]
        public void KurikoshiCommon1FromAPriorYearFileTakesTheOldFormsTotals()
        {
            // From a prior-year file, K01000_T_5_1_2's mark moves to _3, S31000's mark appears in
            // S31000_T_3_1_7, and the old M21000 and M23000 totals go to M31000 and M33000.
            // T11000_T_1_1_71 is set to 1.
            Assert.Equal(new[] { "0", "1", "0", "1", "11", "55", "5", "33", "3", "1" }, Common1(true, false));
            // For interim data, the old totals go to M31000_T_1_1_5 and M33000_T_1_1_33 instead,
            // and M31000_T_1_1_2 and M33000_T_1_1_32 stay empty.
            Assert.Equal(new[] { "0", "1", "0", "1", "11", "", "55", "", "33", "1" }, Common1(true, true));
        }

        [Fact]
        public void KurikoshiCommon1OfThisEditionShiftsItsOwnTotalsExceptForInterimData()
        {
            // This edition's own M31000_T_1_1_5 and M33000_T_1_1_33 are copied into _2 and _32.
            // The marks stay where they were and T11000_T_1_1_71 is 0.
            Assert.Equal(new[] { "1", "", "", "", "", "5", "5", "3", "3", "0" }, Common1(false, false));
            // For interim data of this edition, nothing is copied.
            Assert.Equal(new[] { "1", "", "", "", "", "", "5", "", "3", "0" }, Common1(false, true));
        }
    }
}
