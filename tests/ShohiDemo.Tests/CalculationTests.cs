// Return data: new, open and save, the input sheets and the forms' calculations.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shohi35;
using Xunit;

namespace ShohiDemo.Tests
{
    /// <summary>
    /// The facts build their input from space-separated key=value strings and check results with
    /// Eq; three of them go through FormMain's sheets and files, and the rest call one calculation
    /// class, or a few in turn, on DataManager data.
    /// </summary>
    public class CalculationTests
    {
        /// <summary>
        /// Sets both K01000_T_1_1_60 and _61 to 令, and Year adds the from and to dates to it. The
        /// value constants here end in a space, so they can be joined by plain concatenation.
        /// </summary>
        private const string Reiwa = "K01000_T_1_1_60=令 K01000_T_1_1_61=令 ";
        // the prior year 平31/4/1-令2/3/31, 12 months across the era change
        private const string Prior = "K01000_T_1_1_65=平 K01000_T_3_1_2=31 K01000_T_3_1_3=4 K01000_T_3_1_4=1 K01000_T_1_1_66=令 K01000_T_3_1_6=2 K01000_T_3_1_7=3 K01000_T_3_1_8=31 ";
        // the year 令5/4/1-令6/3/31
        private static readonly string Year = Reiwa + Date("X_KAZEIKIKANFROM", 5, 4, 1) + Date("X_KAZEIKIKANTO", 6, 3, 31);

        /// <summary>
        /// Splits on spaces, dropping empty entries, then splits each token at its first '=' only.
        /// A value may therefore contain '=' but never a space. A token with no '=' gives a
        /// one-element array, and the callers' kv[1] then throws IndexOutOfRangeException.
        /// </summary>
        private static IEnumerable<string[]> Pairs(string values_)
        {
            return values_.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(kv => kv.Split(new[] { '=' }, 2));
        }

        /// <summary>
        /// Date("X", 6, 3, 31) gives "Xyy=6 Xmm=3 Xdd=31 ", three keys that share the prefix. No
        /// era is included, so callers add one through Reiwa, heisei or an era key.
        /// </summary>
        private static string Date(string key_, int yy_, int mm_, int dd_)
        {
            return key_ + "yy=" + yy_ + " " + key_ + "mm=" + mm_ + " " + key_ + "dd=" + dd_ + " ";
        }

        private static void Type(FormMDIBase sheet_, string values_)
        {
            // Makes one InputValue call per pair, left to right, so the sheet receives the values
            // in the order they are written.
            foreach (string[] kv in Pairs(values_)) sheet_.InputValue(kv[0], kv[1]);
        }

        /// <summary>New data as FormMain makes it (without the menu), holding the values.</summary>
        private static DataManager Data(string values_)
        {
            DataManager d = new DataManager(Program.CHRISTIAN_ERA, 1, Program.VERSION, typeof(FormMain).Assembly, Program.XSDSCHEMA);
            // Values go in through SS and nothing is calculated here. A fact can therefore change
            // an attribute first (blue, Lock) and then call Calculate itself.
            foreach (string[] kv in Pairs(values_)) d[kv[0]].SS = kv[1];
            return d;
        }

        private static DataManager Run(ICalculate calculate_, string values_)
        {
            DataManager d = Data(values_);
            // The DataManager is passed as the sender, with EventArgs.Empty; this is the only
            // calculation the fact invokes.
            calculate_.Calculate(d, EventArgs.Empty);
            return d;
        }

        /// <summary>Asserts the keys' numbers ("_8": the key before, its last part replaced); a failure names the keys that differ.</summary>
        private static void Eq(DataManager d_, string keys_, params decimal[] want_)
        {
            string[] keys = keys_.Split(' ');
            // A key that starts with '_' is built from the key before it, already expanded, up to
            // that key's last '_'. For example "H05100_T_1_4_20 _21 _37" gives H05100_T_1_4_21 and
            // H05100_T_1_4_37. The first key is never expanded, so it must be whole, and two
            // spaces in a row would make an empty key on which keys[i][0] throws.
            for (int i = 1; i < keys.Length; i++)
                if (keys[i][0] == '_') keys[i] = keys[i - 1].Substring(0, keys[i - 1].LastIndexOf('_')) + keys[i];
            // A key list and a value list of different lengths fail here before any comparison,
            // which catches a dropped or extra key.
            Assert.Equal(keys.Length, want_.Length);
            // Compares each key's decimal C and collects key=S only for the keys that differ. An
            // empty result passes, and a failure shows the text of each differing key.
            Assert.Empty(keys.Where((k, i) => d_[k].C != want_[i]).Select(k => k + "=" + d_[k].S));
        }

        private static string[] MenuNames(string resource_)
        {
            DataSet menu = new DataSet();
            // Reads an embedded menu resource, named under the Hand.Fendevio.Shohi35. prefix, into
            // a DataSet whose MainMenu table holds the names.
            menu.ReadXml(typeof(FormMain).Assembly.GetManifestResourceStream("Hand.Fendevio.Shohi35." + resource_));
            return MenuNames(menu);
        }

        private static string[] MenuNames(DataSet data_)
        {
            // Returns the names in row order, so comparing two of these arrays checks the menu's
            // order as well as its items.
            return data_.Tables["MainMenu"].Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
        }

        [Fact]
        public void ValuesTypedOnTheSheetsOfNewDataAreCalculated()
        {
            using (FormMain f = new FormMain())
            {
                // The sheet is kept so its DataGridView can be found at the end.
                FormMDIBase k = f.ShowSheet("K01000_KIHON");
                Type(k, Year + "K01000_T_1_1_31=1 K01000_T_1_1_26=1 K01000_T_1_1_25=60000000");
                // The sales typed on M03001 are what the expected business type 2 in
                // H05100_T_2_1_1 comes from, as in
                // SingleBusinessTypeTakesItsRateAndNoTypeIsFlagged.
                Type(f.ShowSheet("M03001_SINKOKU"), "M03001_T_2_3_9=1000");

                // final return (no KYOTEI), next period 令6/4/1-令7/3/31, 12 months, over 50,000,000, business type 2
                Eq(f.D, "X_SHINKOKUKBNkubunCD K01000_T_2_1_4 _5 _6 K01000_T_1_1_35 _26 H05100_T_2_1_1",
                    1, 7, 3, 31, 12, 0, 2);
                // A typed value is expected to carry the blue attribute, while K01000_T_1_1_39 is
                // expected as Display.
                Assert.Equal(FieldAttribute.blue, f.D["K01000_T_1_1_25"].A);
                Assert.Equal(FieldAttribute.Display, f.D["K01000_T_1_1_39"].A);
                // Single() requires exactly one DataGridView among the sheet's direct controls.
                DataGridView grid = k.Controls.OfType<DataGridView>().Single();
                // The grid holds key and value as strings in its first two cells; this 7 is the
                // same next-period year that Eq checked above.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "K01000_T_2_1_4" && (string)r.Cells[1].Value == "7");
            }
        }

        private static void WithFile(Action<string> action_)
        {
            // A GUID in "N" form (32 hex digits) makes each temp file name unique.
            string path = Path.Combine(Path.GetTempPath(), "calc-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                action_(path);
            }
            finally
            {
                // Runs even when an assertion inside action_ throws. File.Delete does not throw
                // for a file that was never written, as happens when the action fails before
                // saving.
                File.Delete(path);
            }
        }

        [Fact]
        public void SavedDataOpensWithItsValuesAndMenu()
        {
            WithFile(path =>
            {
                using (FormMain f = new FormMain())
                {
                    // Only the to date and yearly mode are typed, with no from date; the name goes
                    // to K01000_T_1_1_9.
                    Type(f.ShowSheet("K01000_KIHON"), "K01000_T_1_1_9=山田商店 K01000_T_1_1_31=1 " + Reiwa + Date("X_KAZEIKIKANTO", 6, 3, 31));
                    f.SaveData(path);
                }
                // A second FormMain opens the file, so nothing checked can come from the first
                // form's memory.
                using (FormMain g = new FormMain())
                {
                    g.OpenData(path);
                    // The name typed as K01000_T_1_1_9 is expected under
                    // LambdaMainProperty.NameField.
                    Assert.Equal("山田商店", g.D[LambdaMainProperty.NameField].S);
                    // The next period's year, 7, follows the typed to-year 6, and X_KAZEIKIKANTOdd
                    // keeps 31.
                    Eq(g.D, "K01000_T_2_1_4 X_KAZEIKIKANTOdd", 7, 31);
                    // The typed day keeps its blue attribute through save and open.
                    Assert.Equal(FieldAttribute.blue, g.D["X_KAZEIKIKANTOdd"].A);
                    // The opened data's MainMenu table must equal the MenuData.xml resource, row
                    // for row.
                    Assert.Equal(MenuNames("MenuData.xml"), MenuNames(g.D.T));
                }
            });
        }

        [Fact]
        public void OldLayoutFileIsMovedInAndItsKindGivesTheMenu()
        {
            // 申告不要等 data of an older layout (another data set name, a column since dropped)
            DataSet old = Data("X_SHINKOKUKBNkubunCD=27 K01000_T_1_1_9=旧商店 " + Year + Prior).T.Copy();
            // A data set name other than the current one, plus an extra column in H060001, make
            // the file unlike the current layout.
            old.DataSetName = "Shohi2022";
            old.Tables["H060001"].Columns.Add("C99");
            // The row's values fill H060001's columns in order, with the last going into C99.
            // After the open, the 5,000 is expected under C24.
            old.Tables["H060001"].Rows.Add(1, 5000m, "", "", "dropped");
            WithFile(path =>
            {
                // WriteSchema stores the schema in the file, so the file carries the old data set
                // name and the C99 column.
                old.WriteXml(path, XmlWriteMode.WriteSchema);
                using (FormMain f = new FormMain())
                {
                    f.OpenData(path);
                    // OldT is expected to end empty once the old data has been moved into T.
                    Assert.Empty(f.D.OldT.Tables);
                    Assert.Equal("旧商店", f.D["K01000_T_1_1_9"].S);
                    Assert.Equal(5000m, f.D.T.Tables["H060001"].Rows[0]["C24"]);
                    // Kind 27 in X_SHINKOKUKBNkubunCD is expected to select MenuData_Yotei.xml
                    // rather than MenuData.xml.
                    Assert.Equal(MenuNames("MenuData_Yotei.xml"), MenuNames(f.D.T));

                    // KYOTEI (not K01000) runs, then S03000's periods and M16000's totals
                    Type(f.ShowSheet("KYOTEI_KIHON"), "K01000_T_3_1_10=12000000");
                    // With Prior's 12 months, 12,000,000 ÷ 12 is 1,000,000 a month, and 3-month
                    // interims give 3,000,000 each. Three of them fit the 9,000,000 expected as
                    // M16000's total, and the 12 in M15000_T_2_3_7 fits the third period's end
                    // month.
                    Eq(f.D, "X_SHINKOKUKBNkubunCD K01000_T_3_1_12 M15000_T_2_3_7 M16000_T_1_12_8", 27, 3, 12, 9000000);
                }
            });
        }

        /// <summary>Runs K01000 and gives its next period: era year/month/day-era year/month/day.</summary>
        private static string NextPeriod(string values_)
        {
            DataManager d = Run(new CalculateK01000(), values_);
            // Reads the era from K01000_T_2_1_60 and _61 and the dates from _1 to _6. The result
            // is era plus year/month/day, a hyphen, then the same for the end.
            Func<int, string> s = i => d["K01000_T_2_1_" + i].S;
            return s(60) + s(1) + "/" + s(2) + "/" + s(3) + "-" + s(61) + s(4) + "/" + s(5) + "/" + s(6);
        }

        [Fact]
        public void YearlyNextPeriodCrossesTheEraChange()
        {
            const string heisei = "K01000_T_1_1_60=平 K01000_T_1_1_61=平 K01000_T_1_1_31=1 ";
            // In the first case the start stays in 平 while the end falls in 令. In the second, the
            // start is the first day of 令 and is written as 令1, not 平31.
            Assert.Equal("平31/4/1-令2/3/31", NextPeriod(heisei + Date("X_KAZEIKIKANTO", 31, 3, 31)));
            Assert.Equal("令1/5/1-令2/4/30", NextPeriod(heisei + Date("X_KAZEIKIKANTO", 31, 4, 30)));
        }

        [Fact]
        public void MonthlyAndQuarterlyNextPeriodsStartTheNextDayAndEndWithinTheMonth()
        {
            const string monthly = Reiwa + "K01000_T_1_1_31=0 K01000_T_1_1_32=一月ごと ";
            Assert.Equal("令6/1/1-令6/1/31", NextPeriod(monthly + Date("X_KAZEIKIKANTO", 5, 12, 31)));
            // A to-day of 15 makes the next period start on day 16 and end on day 15 of the
            // following month.
            Assert.Equal("令5/12/16-令6/1/15", NextPeriod(monthly + Date("X_KAZEIKIKANTO", 5, 12, 15)));
            // The period starts on day 31, but the following month has no day 31, so the end is
            // cut to that month's last day, 29.
            Assert.Equal("令6/1/31-令6/2/29", NextPeriod(monthly + Date("X_KAZEIKIKANTO", 6, 1, 30)));
            // This 平 period ends before the era change, so both dates stay 平.
            Assert.Equal("平31/4/1-平31/4/30", NextPeriod("K01000_T_1_1_60=平 K01000_T_1_1_61=平 K01000_T_1_1_31=0 K01000_T_1_1_32=一月ごと " + Date("X_KAZEIKIKANTO", 31, 3, 31)));
            const string quarterly = Reiwa + "K01000_T_1_1_31=0 K01000_T_1_1_32=三月ごと ";
            Assert.Equal("令5/11/16-令6/2/15", NextPeriod(quarterly + Date("X_KAZEIKIKANTO", 5, 11, 15)));
            // A to-date on a month's last day starts the next period on the 1st, and the end three
            // months on is cut to day 29.
            Assert.Equal("令5/12/1-令6/2/29", NextPeriod(quarterly + Date("X_KAZEIKIKANTO", 5, 11, 30)));
            // The quarter ends on the last day of 平, just before the change.
            Assert.Equal("平31/2/1-平31/4/30", NextPeriod("K01000_T_1_1_60=平 K01000_T_1_1_61=平 K01000_T_1_1_31=0 K01000_T_1_1_32=三月ごと " + Date("X_KAZEIKIKANTO", 31, 1, 31)));
        }

        [Fact]
        public void PeriodCountTakesTheInterimPeriodOfAnInterimReturnUpToSix()
        {
            // The period runs three months and the interim period eight months.
            string periods = Reiwa + Date("X_KAZEIKIKANFROM", 5, 1, 1) + Date("X_KAZEIKIKANTO", 5, 3, 31)
                + "K01000_T_1_1_62=令 K01000_T_1_1_63=令 " + Date("X_TYUKANKIKANFROM", 4, 4, 1) + Date("X_TYUKANKIKANTO", 4, 11, 30);
            const string keys = "X_SHINKOKUKBNkubunCD K01000_T_1_1_35 X_TYUKANKIKANTOdd";
            // Without K01000_T_1_1_14 the data is expected as kind 1 with the period's 3 months,
            // and the typed interim to-day is cleared to 0.
            Eq(Run(new CalculateK01000(), periods), keys, 1, 3, 0);
            // With K01000_T_1_1_14=1 the data is kind 2, and the interim period's 8 months are
            // capped at 6; the interim day stays 30.
            Eq(Run(new CalculateK01000(), periods + "K01000_T_1_1_14=1"), keys, 2, 6, 30);
        }

        [Fact]
        public void SingleBusinessTypeTakesItsRateAndNoTypeIsFlagged()
        {
            DataManager d = Run(new CalculateH05100(), "M03001_T_2_3_9=1000 H04100_T_1_2_2=12345 H04100_T_1_4_2=12345");
            // 9,876 is 12,345 × 0.8 on both H04100 rows, taken because M03001_T_2_3_9 holds the
            // only sales.
            Eq(d, "H05100_T_2_1_1 H05100_T_1_2_5 H05100_T_1_4_5 H05100_T_1_2_8", 2, 9876, 9876, 0);
            // With no sales at all, H05100_T_2_1_1 reads 7 and no deduction is made.
            Eq(Run(new CalculateH05100(), "H04100_T_1_2_2=12345"), "H05100_T_2_1_1 H05100_T_1_2_5", 7, 0);
        }

        // types 1 and 4 on the 7.8 % column, base 10,000; type 4 has 2,000 of sales and 1,560 of tax
        private const string Types14 = "H04100_T_1_3_2=10000 H04100_T_1_4_2=10000 M03001_T_2_3_20=2000 M03001_T_2_1_20=22000 M03001_T_2_3_35=10000 ";

        [Fact]
        public void TypeWithThreeQuartersOfSalesTakesItsRateOnTheWholeBase()
        {
            // Type 1 sales of 8,000 out of 10,000 give a share of 80 in H05100_T_1_5_7, which is
            // at least three quarters, so H05100_T_2_1_2 is 1. Then _21 takes 10,000 × 0.9 =
            // 9,000, above the weighted 8,400 (0.9 × 8,000 + 0.6 × 2,000) in _20, and _37 takes
            // the 9,000.
            DataManager d = Run(new CalculateH05100(), Types14 + "M03001_T_2_3_5=8000 M03001_T_2_1_5=88000");
            Eq(d, "H05100_T_2_1_1 H05100_T_1_5_7 H05100_T_2_1_2 H05100_T_1_4_20 _21 _37", 0, 80, 1, 8400, 9000, 9000);
            // 7,890 gives a share of 78.9, still at least 75, so the flag stays 1.
            Eq(Run(new CalculateH05100(), Types14 + "M03001_T_2_3_5=7890 M03001_T_2_1_5=78900"), "H05100_T_1_5_7 H05100_T_2_1_2", 78.9m, 1);
        }

        [Fact]
        public void SeveralTypesTakeTheLargestOfTheWeightedAndTwoTypeDeductions()
        {
            // Type 1 has 7,000, type 4 has 2,000, and M03001_T_2_3_30 adds a third type with
            // 1,000, so the share of 70 is under 75 and the flag is 0. The weighted 7,900 fits 0.9
            // × 7,000 + 0.6 × 2,000 + 0.4 × 1,000. The 8,100 fits types 1 and 4 together, 0.9 ×
            // 7,000 + 0.6 × 3,000, and the 7,500 fits 0.9 × 7,000 + 0.4 × 3,000. Being the
            // largest, 8,100 goes to _37 and H05100_T_1_3_37.
            DataManager d = Run(new CalculateH05100(), Types14 + "M03001_T_2_3_5=7000 M03001_T_2_1_5=77000 M03001_T_2_3_30=1000 M03001_T_2_1_30=11000");
            Eq(d, "H05100_T_1_5_7 H05100_T_2_1_2 H05100_T_1_4_20 _24 _26 _35 _37 H05100_T_1_3_37",
                70, 0, 7900, 8100, 7500, 0, 8100, 8100);
        }

        private const string Quarterly = "K01000_T_3_1_12=3 K01000_T_3_1_11=3 ";

        [Fact]
        public void InterimPeriodsCrossTheEraChange()
        {
            DataManager d = Run(new CalculateS03000(), Quarterly + "X_KAZEIKIKANFROMera=4 X_KAZEIKIKANTOera=5 M15000_T_1_1_1=1 "
                + Date("X_KAZEIKIKANFROM", 31, 2, 1) + Date("X_KAZEIKIKANTO", 2, 1, 31));
            // 平31/2/1-平31/4/30, 令1/5/1-令1/7/31 (shown on S03000), 令1/8/1-令1/10/31, no fourth
            Eq(d, "M15000_T_3_1_3 M15000_T_2_1_1 _2 _7 _8 S03000_T_1_1_10 _11 _12 _15 _16 _17 M15000_T_2_3_6 _7 M15000_T_2_4_2",
                2, 4, 31, 4, 30, 5, 1, 5, 1, 7, 31, 1, 10, 0);
            // S03000_T_1_1_32 shows the era of that second period.
            Assert.Equal("令", d["S03000_T_1_1_32"].S);
        }

        [Fact]
        public void MonthlyInterimPeriodsAreElevenAndRollIntoTheNextYear()
        {
            // Monthly, with eleven interims from the start of Year. The tenth (M15000 row 10)
            // falls in year 6, month 1, and S03000 shows the eleventh, which ends on day 29.
            DataManager d = Run(new CalculateS03000(), Year + "K01000_T_3_1_12=1 K01000_T_3_1_11=11 X_KAZEIKIKANFROMera=5 X_KAZEIKIKANTOera=5 M15000_T_1_1_1=10");
            Eq(d, "M15000_T_3_1_2 _3 M15000_T_2_10_2 _3 S03000_T_1_1_11 _12 _16 _17",
                12, 10, 6, 1, 6, 2, 2, 29);
        }

        [Fact]
        public void InterimPeriodsStartedMidMonthEndTheDayBefore()
        {
            // M15000 row 1 holds the first period and S03000 shows the second; each ends the day
            // before the start day, three months on.
            DataManager d = Run(new CalculateS03000(), Quarterly + "X_KAZEIKIKANFROMera=5 X_KAZEIKIKANTOera=5 M15000_T_1_1_1=1 "
                + Date("X_KAZEIKIKANFROM", 5, 11, 15) + Date("X_KAZEIKIKANTO", 6, 11, 14));
            // 令5/11/15-令6/2/14, then 令6/2/15-令6/5/14
            Eq(d, "M15000_T_2_1_2 _6 _7 _8 S03000_T_1_1_11 _12 _13 _16 _17",
                5, 6, 2, 14, 6, 2, 15, 5, 14);
        }

        [Fact]
        public void InterimAmountIsProratedWithTheLocalShareOfItsEra()
        {
            const string prior = Quarterly + "K01000_T_3_1_9=12 SITRAN_T_1_8_3=0 X_KAZEIKIKANFROMera=5 ";
            // _22 is _20 + _21 = 320,511.53, and _26 is _21 less the 70,000 in _25, giving 512.53.
            DataManager d = Run(new CalculateS03000(), prior + "K01000_T_3_1_10=1000000 S03000_T_1_1_23=300000 S03000_T_1_1_25=70000 " + Date("X_KAZEIKIKANFROM", 5, 4, 1));
            // 1,000,000 / 12 floors to 83,333, times 3; local share by 22/78 cut at 11 decimals, then at 2
            Eq(d, "S03000_T_1_1_20 _21 _22 _24 _26 _27",
                249999, 70512.53m, 320511.53m, 0, 512.53m, 512.53m);
            // A start on the first day of 令 takes another share. 630,000 ÷ 12 is 52,500, and times
            // 3 that is 157,500. The expected 42,499.99 fits 157,500 × 17/63 with the ratio cut at
            // 11 decimals, which leaves the product just under 42,500 before the cut at 2.
            d = Run(new CalculateS03000(), prior + "K01000_T_3_1_10=630000 " + Date("X_KAZEIKIKANFROM", 1, 5, 1));
            Eq(d, "S03000_T_1_1_20 _21 _24", 157500, 42499.99m, 0);
        }

        [Fact]
        public void S32000TakesTheSourceOfItsMode()
        {
            // Mode 0 (K01000_T_1_1_27) reads H01100 and H01200, mode 1 (K01000_T_1_1_26) reads
            // H04100, and mode 2 (K01000_T_5_1_1) reads H66666 and S31000.
            const string sources = "H01100_T_1_4_1=100 H04100_T_1_4_1=200 H66666_T_1_3_2=400 H01200_T_1_3_16=7 H01100_T_1_4_11=30000 H01100_T_1_4_12=50000 "
                + "H04100_T_1_4_13=300 S31000_T_1_1_17=100 S31000_T_1_1_18=900 H04100_T_1_4_5=50 H04100_T_1_4_19=60 ";
            const string keys = "S32000_T_2_1_1 S32000_T_1_1_1 _8 _18 _20";
            // Here _20 is 50,000 − 30,000, from H01100 row 4.
            Eq(Run(new CalculateS32000(), sources + "K01000_T_1_1_27=1"), keys, 0, 100, 7, 0, 20000);
            // Here _18 takes H04100_T_1_4_19 and _20 takes H04100_T_1_4_13.
            Eq(Run(new CalculateS32000(), sources + "K01000_T_1_1_26=1"), keys, 1, 200, 0, 60, 300);
            // K01000_T_5_1_1 wins even though _27 is also set, and _20 is 900 − 100 from S31000.
            Eq(Run(new CalculateS32000(), sources + "K01000_T_5_1_1=1 K01000_T_1_1_27=1"), keys, 2, 400, 0, 0, 800);
        }

        [Fact]
        public void M16000TotalsItsRowsAndKeepsBlueAndIkiCells()
        {
            DataManager d = Data("M15000_T_2_1_2=5 M15000_T_2_1_13=令 M15000_T_2_2_2=5 M15000_T_2_4_2=5 S03000_T_1_1_20=195000 S03000_T_1_1_21=55000 "
                + "M16000_T_1_2_8=100000 M16000_T_1_4_7=1 M16000_T_1_4_8=1000");
            // The row is marked blue before Calculate, so its 100,000 is expected to stay.
            d["M16000_T_1_2_8"].A = FieldAttribute.blue;
            new CalculateM16000().Calculate(d, EventArgs.Empty);
            // Row 1 takes year 5 and 195,000 from S03000_T_1_1_20, and its _10 is 195,000 +
            // 55,000. Row 3 has no M15000 year and reads 0, and row 4, marked iki by
            // M16000_T_1_4_7, keeps its 1,000. Row 12 totals them: 296,000 is 195,000 + 100,000 +
            // 1,000, 110,000 comes from two rows of 55,000, and 406,000 is their sum.
            Eq(d, "M16000_T_1_1_1 _8 _10 M16000_T_1_2_8 _10 M16000_T_1_3_8 M16000_T_1_4_10 M16000_T_1_12_8 _9 _10",
                5, 195000, 250000, 100000, 155000, 0, 1000, 296000, 110000, 406000);
            // The era mark from M15000_T_2_1_13 is expected on M16000_T_1_1_11.
            Assert.Equal("令", d["M16000_T_1_1_11"].S);
            // These are the attribute names of rows 1, 2 and 4: calculated, entered as blue, and
            // iki.
            Assert.Equal("black blue iki", string.Join(" ", new[] { 1, 2, 4 }.Select(r => d["M16000_T_1_" + r + "_8"].A)));
        }

        [Fact]
        public void KyoteiCountsFilingsFromTheMonthlyAverageOfThePriorTax()
        {
            Func<string, DataManager> run = tax => Run(new CalculateKYOTEI(), Prior + "K01000_T_3_1_10=" + tax);
            // Prior spans 12 months (K01000_T_3_1_9). 48,000,012 ÷ 12 is 4,000,001 a month, which
            // gives 1 and 11, with kind 27.
            Eq(run("48000012"), "X_SHINKOKUKBNkubunCD K01000_T_3_1_9 _11 _12", 27, 12, 11, 1);
            // Monthly averages of exactly 4,000,000, 50,000 and 40,000 give 3, 6 and 0, so
            // 4,000,000 and 40,000 each fall in the lower band.
            Assert.Equal(new decimal[] { 3, 6, 0 }, new[] { "48000000", "600000", "480000" }.Select(t => run(t)["K01000_T_3_1_12"].C));

            DataManager d = Data(Prior + "K01000_T_3_1_9=6 K01000_T_3_1_10=2400000");
            // A blue 6 is kept in place of the 12 months Prior would give, so 2,400,000 ÷ 6 =
            // 400,000 a month, which yields 3.
            d["K01000_T_3_1_9"].A = FieldAttribute.blue;
            new CalculateKYOTEI().Calculate(d, EventArgs.Empty);
            Eq(d, "K01000_T_3_1_9 _12", 6, 3);
        }

        [Fact]
        public void TodokeFormsStampAndNumberTheirEras()
        {
            DataManager d = Data("T22000_T_1_1_2=1 T22000_T_1_1_36=2 T22000_T_1_1_22=令和 T22000_T_1_1_23=平 T24000_T_1_1_71=1 T24000_T_1_1_72=5000 "
                + "T24000_T_1_1_70=大正 T28014_T_1_1_20=無 TS0103_T_1_1_12=1 TS0103_T_1_1_19=昭和 TS0300_T_1_1_10=1");
            foreach (ICalculate c in new ICalculate[] { new CalculateT22000(), new CalculateT24000(), new CalculateT28014(), new CalculateTS0103(), new CalculateTS0300() })
                c.Calculate(d, EventArgs.Empty);
            // The expected 5, 4, 2 and 3 match the eras 令和, 平, 大正 and 昭和 in the input, whether
            // written in long or short form.
            Eq(d, "T22000_T_1_1_1 _31 _35 _9 _13 T24000_T_1_1_72 _46 _5 T28014_T_1_1_23 TS0103_T_1_1_11 _18 TS0300_T_1_1_9 _1",
                5, 0, 5, 5, 4, 0, 2, 0, 2, 5, 3, 5, 0);
            // With T24000_T_1_1_71 at 1, T24000_T_1_1_72 is expected to be cleared to 0 and
            // disabled.
            Assert.Equal(FieldAttribute.Disable, d["T24000_T_1_1_72"].A);
        }

        [Fact]
        public void KzdairTakesTheAgentAndThePeriodUnlessLocked()
        {
            DataManager d = Data("X_NOZEISHANM=納税者 X_DAIHYONM=代表者 " + Reiwa + Date("X_KAZEIKIKANFROM", 5, 4, 1) + "KZDAIR_T_1_1_2=1 X_ZEIMUSHOzeimushoNM=麹町 X_ZEIRISHIKBN=1 "
                + "X_ZEIRISHINM=税理士 X_ZEIRISHIJIMUSYONM=山田事務所 X_ZEIRISHINumber=123 X_ZEIRISHIHOJINNumber=456 KZDAIR_T_5_3_1=1 KZDAIR_T_5_3_4=9");
            // Locked, so KZDAIR_T_5_3_4 is expected to keep its 9 while the row's other cells are
            // refilled.
            d["KZDAIR_T_5_3_4"].A = FieldAttribute.Lock;
            new CalculateKZDAIR().Calculate(d, EventArgs.Empty);
            // X_ZEIRISHIHOJINNumber is taken over X_ZEIRISHINumber, the office name gains a
            // suffix, and the taxpayer and representative names are joined with a full-width
            // space.
            Assert.Equal(new[] { "5", "麹町税務署長", "山田事務所", "456", "納税者　代表者" },
                new[] { "1_1_1", "1_1_5", "1_1_6", "1_1_18", "2_1_6" }.Select(k => d["KZDAIR_T_" + k].S));
            Eq(d, "KZDAIR_T_5_3_2 _3 _4 _5 _6", 5, 5, 9, 1, 5);
        }
    }
}
