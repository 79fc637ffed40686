/*
 * Derives display fields for a set of forms, with one ICalculate class per form. Each class
 * reports its form code through FormName, and its Calculate method reads and writes entries of the
 * shared DataManager by string key. Every class sets at least one stamp field to 5 when its paired
 * source field is nonzero and to 0 otherwise. Many classes also turn era-name text into a numeric
 * code through Utility. The KZDAIR form also copies agent and client details from X_ keys and the
 * K01000 form into its own fields, and it fills fiscal-year dates without touching locked fields.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// T22000用の CalculateT22000 の概要の説明です。
    /// </summary>
    public class CalculateT22000 : ICalculate
    {
        /// <summary>
        /// Returns "T22000", the prefix carried by every key this class reads and writes, so the
        /// returned name and the keys must be changed together.
        /// </summary>
        public string FormName
        {
            get { return "T22000"; }
        }

        /// <summary>
        /// Reads three stamp source fields and two era text fields, and writes five derived fields.
        /// None of the written fields is read back, so these statements can run in any order.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T22000_T_1_1_1"].I = D["T22000_T_1_1_2"].I != 0 ? 5 : 0;
            // Any nonzero source value, positive or negative, gives 5; for example, 3 or -1 in
            // T_1_1_32 sets T_1_1_31 to 5, and 0 sets it to 0.
            D["T22000_T_1_1_31"].I = D["T22000_T_1_1_32"].I != 0 ? 5 : 0;
            D["T22000_T_1_1_35"].I = D["T22000_T_1_1_36"].I != 0 ? 5 : 0;

            //元号の通番コード
            D["T22000_T_1_1_9"].C = Fendevio.Lambda.Utility.GengoNo(D["T22000_T_1_1_22"].S);
            // The era text in T_1_1_23 is passed to Utility.GengoNo, and the returned code is
            // stored through the C accessor; the text field itself is left as it is.
            D["T22000_T_1_1_13"].C = Fendevio.Lambda.Utility.GengoNo(D["T22000_T_1_1_23"].S);
        }
    }

    /// <summary>
    /// T23000用の CalculateT23000 の概要の説明です。
    /// </summary>
    public class CalculateT23000 : ICalculate
    {
        /// <summary>
        /// Returns "T23000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T23000"; }
        }

        /// <summary>
        /// Derives one stamp and two era codes from fields of the same form. For example, T_1_1_2 =
        /// 0 leaves T_1_1_1 at 0, and T_1_1_2 = 1 sets it to 5.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T23000_T_1_1_1"].C = D["T23000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T23000_T_1_1_6"].C = Fendevio.Lambda.Utility.GengoNo(D["T23000_T_1_1_22"].S);
            // Each code sits in a lower-numbered field than the text it comes from: 6 is filled
            // from 22, and 10 from 23.
            D["T23000_T_1_1_10"].C = Fendevio.Lambda.Utility.GengoNo(D["T23000_T_1_1_23"].S);
        }
    }

    /// <summary>
    /// T24000用の CalculateT24000 の概要の説明です。
    /// </summary>
    public class CalculateT24000 : ICalculate
    {
        /// <summary>
        /// Returns "T24000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T24000"; }
        }

        /// <summary>
        /// Sets the state of the amount field first, then the stamp, then nine era codes read from
        /// text fields T_1_1_62 through T_1_1_70.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            // 欄を空白にするチェックが入っているとき
            if (D["T24000_T_1_1_71"].C == 1)
            {
                // 消費税額を表示消去
                D["T24000_T_1_1_72"].A = FieldAttribute.Disable;
                // The value is zeroed together with the disable step, so a figure entered before
                // the box was checked does not stay behind in the hidden field.
                D["T24000_T_1_1_72"].C = 0;
            }
            else
            {
                // Any value other than 1 in T_1_1_71, including 0, restores Normal. The value
                // cleared above is not brought back, so the field shows 0 until it is entered
                // again.
                D["T24000_T_1_1_72"].A = FieldAttribute.Normal;
            }

            //受付印
            D["T24000_T_1_1_1"].C = D["T24000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T24000_T_1_1_5"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_62"].S);
            // Together with the line above, text fields 62 to 70 map in order onto code fields 5,
            // 9, 13, 17, 27, 32, 37, 42 and 46. The steps between code numbers are uneven, so each
            // pair has to be checked by key rather than by pattern.
            D["T24000_T_1_1_9"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_63"].S);
            D["T24000_T_1_1_13"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_64"].S);
            D["T24000_T_1_1_17"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_65"].S);
            D["T24000_T_1_1_27"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_66"].S);
            D["T24000_T_1_1_32"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_67"].S);
            D["T24000_T_1_1_37"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_68"].S);
            D["T24000_T_1_1_42"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_69"].S);
            D["T24000_T_1_1_46"].C = Fendevio.Lambda.Utility.GengoNo(D["T24000_T_1_1_70"].S);
        }
    }

    /// <summary>
    /// T25000用の CalculateT25000 の概要の説明です。
    /// </summary>
    public class CalculateT25000 : ICalculate
    {
        /// <summary>
        /// Returns "T25000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T25000"; }
        }

        /// <summary>
        /// Writes one stamp and six era codes; text fields 32 to 37 feed code fields 5, 9, 13, 17,
        /// 22 and 26 in that order.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T25000_T_1_1_1"].C = D["T25000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T25000_T_1_1_5"].C = Fendevio.Lambda.Utility.GengoNo(D["T25000_T_1_1_32"].S);
            D["T25000_T_1_1_9"].C = Fendevio.Lambda.Utility.GengoNo(D["T25000_T_1_1_33"].S);
            D["T25000_T_1_1_13"].C = Fendevio.Lambda.Utility.GengoNo(D["T25000_T_1_1_34"].S);
            D["T25000_T_1_1_17"].C = Fendevio.Lambda.Utility.GengoNo(D["T25000_T_1_1_35"].S);
            D["T25000_T_1_1_22"].C = Fendevio.Lambda.Utility.GengoNo(D["T25000_T_1_1_36"].S);
            D["T25000_T_1_1_26"].C = Fendevio.Lambda.Utility.GengoNo(D["T25000_T_1_1_37"].S);
        }
    }

    /// <summary>
    /// T26002用の CalculateT26002 の概要の説明です。
    /// </summary>
    public class CalculateT26002 : ICalculate
    {
        /// <summary>
        /// Returns "T26002", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T26002"; }
        }

        /// <summary>
        /// Writes one stamp and six era codes; text fields 42 to 47 feed code fields 5 to 25,
        /// stepping by four.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T26002_T_1_1_1"].C = D["T26002_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T26002_T_1_1_5"].C = Fendevio.Lambda.Utility.GengoNo(D["T26002_T_1_1_42"].S);
            D["T26002_T_1_1_9"].C = Fendevio.Lambda.Utility.GengoNo(D["T26002_T_1_1_43"].S);
            D["T26002_T_1_1_13"].C = Fendevio.Lambda.Utility.GengoNo(D["T26002_T_1_1_44"].S);
            D["T26002_T_1_1_17"].C = Fendevio.Lambda.Utility.GengoNo(D["T26002_T_1_1_45"].S);
            D["T26002_T_1_1_21"].C = Fendevio.Lambda.Utility.GengoNo(D["T26002_T_1_1_46"].S);
            D["T26002_T_1_1_25"].C = Fendevio.Lambda.Utility.GengoNo(D["T26002_T_1_1_47"].S);
        }
    }

    /// <summary>
    /// T26003用の CalculateT26003 の概要の説明です。
    /// </summary>
    public class CalculateT26003 : ICalculate
    {
        /// <summary>
        /// Returns "T26003", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T26003"; }
        }

        /// <summary>
        /// Works like the T26002 calculation under its own prefix. It adds a seventh era pair and a
        /// second stamp pair, which is written after all era codes.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T26003_T_1_1_1"].C = D["T26003_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T26003_T_1_1_5"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_42"].S);
            D["T26003_T_1_1_9"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_43"].S);
            D["T26003_T_1_1_13"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_44"].S);
            D["T26003_T_1_1_17"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_45"].S);
            D["T26003_T_1_1_21"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_46"].S);
            D["T26003_T_1_1_25"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_47"].S);
            // This seventh pair, 48 into 29, continues the step of four used by the pairs above
            // it.
            D["T26003_T_1_1_29"].C = Fendevio.Lambda.Utility.GengoNo(D["T26003_T_1_1_48"].S);

            //受付印
            D["T26003_T_1_1_33"].C = D["T26003_T_1_1_34"].C != 0 ? 5 : 0;
        }
    }

    /// <summary>
    /// T28014用の CalculateT28014 の概要の説明です。
    /// </summary>
    class CalculateT28014 : ICalculate
    {
        /// <summary>
        /// Returns "T28014". The class has no access modifier, so unlike most classes here it is
        /// internal to its assembly.
        /// </summary>
        public string FormName
        {
            get { return "T28014"; }
        }

        /// <summary>
        /// The three stamp pairs use if/else instead of the conditional operator, with the same
        /// result: 2 feeds 1, 13 feeds 12, and 17 feeds 16. A yes/no text field is then mapped to a
        /// code.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            if (D["T28014_T_1_1_2"].C != 0)
            {
                D["T28014_T_1_1_1"].C = 5;
            }
            else
            {
                D["T28014_T_1_1_1"].C = 0;
            }

            //受付印
            if (D["T28014_T_1_1_13"].C != 0)
            {
                D["T28014_T_1_1_12"].C = 5;
            }
            else
            {
                D["T28014_T_1_1_12"].C = 0;
            }

            //受付印
            if (D["T28014_T_1_1_17"].C != 0)
            {
                D["T28014_T_1_1_16"].C = 5;
            }
            else
            {
                D["T28014_T_1_1_16"].C = 0;
            }

            // The text is compared exactly. "有" gives 1, "無" gives 2, and anything else gives 0,
            // including an empty string, null, or either word with surrounding spaces.
            switch (D["T28014_T_1_1_20"].S)
            {
                case "有":
                    D["T28014_T_1_1_23"].C = 1;
                    break;
                case "無":
                    D["T28014_T_1_1_23"].C = 2;
                    break;
                default:
                    D["T28014_T_1_1_23"].C = 0;
                    break;
            }
        }
    }
    /// <summary>
    /// T28015用の CalculateT28015 の概要の説明です。
    /// </summary>
    class CalculateT28015 : ICalculate
    {
        /// <summary>
        /// Returns "T28015". Like T28014, this class is internal because it has no access modifier.
        /// </summary>
        public string FormName
        {
            get { return "T28015"; }
        }

        /// <summary>
        /// Handles six stamp pairs, each source one key above its target: 2 to 1, 6 to 5, 10 to 9,
        /// 18 to 17, 22 to 21 and 26 to 25. No era codes are written.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            if (D["T28015_T_1_1_2"].C != 0)
            {
                D["T28015_T_1_1_1"].C = 5;
            }
            else
            {
                D["T28015_T_1_1_1"].C = 0;
            }

            //受付印
            if (D["T28015_T_1_1_6"].C != 0)
            {
                D["T28015_T_1_1_5"].C = 5;
            }
            else
            {
                D["T28015_T_1_1_5"].C = 0;
            }

            //受付印
            if (D["T28015_T_1_1_10"].C != 0)
            {
                D["T28015_T_1_1_9"].C = 5;
            }
            else
            {
                D["T28015_T_1_1_9"].C = 0;
            }

            //受付印
            if (D["T28015_T_1_1_18"].C != 0)
            {
                D["T28015_T_1_1_17"].C = 5;
            }
            else
            {
                D["T28015_T_1_1_17"].C = 0;
            }

            //受付印
            if (D["T28015_T_1_1_22"].C != 0)
            {
                D["T28015_T_1_1_21"].C = 5;
            }
            else
            {
                D["T28015_T_1_1_21"].C = 0;
            }

            //受付印
            if (D["T28015_T_1_1_26"].C != 0)
            {
                D["T28015_T_1_1_25"].C = 5;
            }
            else
            {
                D["T28015_T_1_1_25"].C = 0;
            }
        }
    }

    /// <summary>
    /// T29000用の CalculateT29000 の概要の説明です。
    /// </summary>
    public class CalculateT29000 : ICalculate
    {
        /// <summary>
        /// Returns "T29000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T29000"; }
        }

        /// <summary>
        /// Writes one stamp and two era codes, 22 into 8 and 23 into 12.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T29000_T_1_1_1"].C = D["T29000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T29000_T_1_1_8"].C = Fendevio.Lambda.Utility.GengoNo(D["T29000_T_1_1_22"].S);
            D["T29000_T_1_1_12"].C = Fendevio.Lambda.Utility.GengoNo(D["T29000_T_1_1_23"].S);
        }
    }

    /// <summary>
    /// T30000用の CalculateT30000 の概要の説明です。
    /// </summary>
    public class CalculateT30000 : ICalculate
    {
        /// <summary>
        /// Returns "T30000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T30000"; }
        }

        /// <summary>
        /// Writes one stamp and three era codes: text fields 22, 23 and 24 feed code fields 7, 11
        /// and 15.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T30000_T_1_1_1"].C = D["T30000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T30000_T_1_1_7"].C = Fendevio.Lambda.Utility.GengoNo(D["T30000_T_1_1_22"].S);
            D["T30000_T_1_1_11"].C = Fendevio.Lambda.Utility.GengoNo(D["T30000_T_1_1_23"].S);
            D["T30000_T_1_1_15"].C = Fendevio.Lambda.Utility.GengoNo(D["T30000_T_1_1_24"].S);
        }
    }

    /// <summary>
    /// T31000用の CalculateT31000 の概要の説明です。
    /// </summary>
    public class CalculateT31000 : ICalculate
    {
        /// <summary>
        /// Returns "T31000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T31000"; }
        }

        /// <summary>
        /// Writes one stamp and four era codes: text fields 32 to 35 feed code fields 8, 12, 17 and
        /// 21.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T31000_T_1_1_1"].C = D["T31000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T31000_T_1_1_8"].C = Fendevio.Lambda.Utility.GengoNo(D["T31000_T_1_1_32"].S);
            D["T31000_T_1_1_12"].C = Fendevio.Lambda.Utility.GengoNo(D["T31000_T_1_1_33"].S);
            D["T31000_T_1_1_17"].C = Fendevio.Lambda.Utility.GengoNo(D["T31000_T_1_1_34"].S);
            D["T31000_T_1_1_21"].C = Fendevio.Lambda.Utility.GengoNo(D["T31000_T_1_1_35"].S);
        }
    }

    /// <summary>
    /// T31002用の CalculateT31002 の概要の説明です。
    /// </summary>
    public class CalculateT31002 : ICalculate
    {
        /// <summary>
        /// Returns "T31002". Its key numbers match T31000 under this prefix.
        /// </summary>
        public string FormName
        {
            get { return "T31002"; }
        }

        /// <summary>
        /// Uses the same stamp pair and era pairs as the T31000 calculation, with the T31002
        /// prefix.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T31002_T_1_1_1"].C = D["T31002_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T31002_T_1_1_8"].C = Fendevio.Lambda.Utility.GengoNo(D["T31002_T_1_1_32"].S);
            D["T31002_T_1_1_12"].C = Fendevio.Lambda.Utility.GengoNo(D["T31002_T_1_1_33"].S);
            D["T31002_T_1_1_17"].C = Fendevio.Lambda.Utility.GengoNo(D["T31002_T_1_1_34"].S);
            D["T31002_T_1_1_21"].C = Fendevio.Lambda.Utility.GengoNo(D["T31002_T_1_1_35"].S);
        }
    }

    /// <summary>
    /// T32000用の CalculateT32000 の概要の説明です。
    /// </summary>
    public class CalculateT32000 : ICalculate
    {
        /// <summary>
        /// Returns "T32000". Its key numbers match T30000 under this prefix.
        /// </summary>
        public string FormName
        {
            get { return "T32000"; }
        }

        /// <summary>
        /// Writes one stamp and three era codes, 22, 23 and 24 into 7, 11 and 15.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T32000_T_1_1_1"].C = D["T32000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T32000_T_1_1_7"].C = Fendevio.Lambda.Utility.GengoNo(D["T32000_T_1_1_22"].S);
            D["T32000_T_1_1_11"].C = Fendevio.Lambda.Utility.GengoNo(D["T32000_T_1_1_23"].S);
            D["T32000_T_1_1_15"].C = Fendevio.Lambda.Utility.GengoNo(D["T32000_T_1_1_24"].S);
        }
    }

    /// <summary>
    /// T33000用の CalculateT33000 の概要の説明です。
    /// </summary>
    public class CalculateT33000 : ICalculate
    {
        /// <summary>
        /// Returns "T33000", the prefix of every key used below.
        /// </summary>
        public string FormName
        {
            get { return "T33000"; }
        }

        /// <summary>
        /// Writes one stamp and three era codes: text fields 32, 33 and 34 feed code fields 7, 11
        /// and 15.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T33000_T_1_1_1"].C = D["T33000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T33000_T_1_1_7"].C = Fendevio.Lambda.Utility.GengoNo(D["T33000_T_1_1_32"].S);
            D["T33000_T_1_1_11"].C = Fendevio.Lambda.Utility.GengoNo(D["T33000_T_1_1_33"].S);
            D["T33000_T_1_1_15"].C = Fendevio.Lambda.Utility.GengoNo(D["T33000_T_1_1_34"].S);
        }
    }

    /// <summary>
    /// T34000用の CalculateT34000 の概要の説明です。
    /// </summary>
    public class CalculateT34000 : ICalculate
    {
        /// <summary>
        /// Returns "T34000". Its key numbers match T33000 under this prefix.
        /// </summary>
        public string FormName
        {
            get { return "T34000"; }
        }

        /// <summary>
        /// Uses the same stamp pair and era pairs as the T33000 calculation, with the T34000
        /// prefix.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["T34000_T_1_1_1"].C = D["T34000_T_1_1_2"].C != 0 ? 5 : 0;

            //元号の通番コード
            D["T34000_T_1_1_7"].C = Fendevio.Lambda.Utility.GengoNo(D["T34000_T_1_1_32"].S);
            D["T34000_T_1_1_11"].C = Fendevio.Lambda.Utility.GengoNo(D["T34000_T_1_1_33"].S);
            D["T34000_T_1_1_15"].C = Fendevio.Lambda.Utility.GengoNo(D["T34000_T_1_1_34"].S);
        }
    }
    /// <summary>
    /// KZDAIR用の CalculateKZDAIR の概要の説明です。
    /// </summary>
    public class CalculateKZDAIR : ICalculate
    {
        /// <summary>
        /// Joins X_NOZEISHANM and X_DAIHYONM with a full-width space and passes the joined text,
        /// with a new Cell, to Row.LimitInputCheckStr. The string passed in is never empty, because
        /// with both names empty it is still the single space. If any step throws, the exception is
        /// swallowed and string.Empty is returned.
        /// </summary>
        public static string GetIraishaSimei(DataManager D)
        {
            string Value = string.Empty;
            try
            {
                Row r = new Row();
                Lambda.Controls.Cell c = new Lambda.Controls.Cell();
                // MaxInt is set on a Cell that is not tied to any form field; it only sets the
                // limit used by the check below.
                c.MaxInt = 60;
                Value = r.LimitInputCheckStr(c, D["X_NOZEISHANM"].S + "　" + D["X_DAIHYONM"].S);
            }
            catch 
            {
            }
            return Value;
        }

        /// <summary>
        /// Returns "KZDAIR". Unlike the other forms, this one also reads keys outside its own
        /// prefix, from X_ and K01000_.
        /// </summary>
        public string FormName
        {
            get { return "KZDAIR"; }
        }

        /// <summary>
        /// Fills the first page from agent data and the second from client data, then sets
        /// fiscal-year era text and dates, and writes era codes last. The codes must stay last,
        /// because 5_3_102 and 5_3_106 are rewritten just before them in this same call.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["KZDAIR_T_1_1_1"].C = D["KZDAIR_T_1_1_2"].C != 0 ? 5 : 0;

            // The suffix is always added, so an empty office name still leaves "税務署長" in the
            // field.
            D["KZDAIR_T_1_1_5"].S = D["X_ZEIMUSHOzeimushoNM"].S + "税務署長";
            // X_ZEIRISHIKBN selects the source. With 0 the agent name is used, and with any other
            // value the office name is used. KZDAIR_T_1_1_18 picks the registration number by the
            // same rule, so the two must stay in step.
            D["KZDAIR_T_1_1_6"].S = D["X_ZEIRISHIKBN"].C == 0 ? D["X_ZEIRISHINM"].S : D["X_ZEIRISHIJIMUSYONM"].S;
            // The office name is copied here whatever X_ZEIRISHIKBN holds, so with a nonzero value
            // it appears in both field 6 and field 7.
            D["KZDAIR_T_1_1_7"].S = D["X_ZEIRISHIJIMUSYONM"].S;
            D["KZDAIR_T_1_1_8"].S = D["X_ZEIRISHIADR"].S;
            // The agent's phone number arrives in three parts and stays split across fields 9, 10
            // and 11.
            D["KZDAIR_T_1_1_9"].S = D["X_ZEIRISHITELtel1"].S;
            D["KZDAIR_T_1_1_10"].S = D["X_ZEIRISHITELtel2"].S;
            D["KZDAIR_T_1_1_11"].S = D["X_ZEIRISHITELtel3"].S;
            D["KZDAIR_T_1_1_16"].S = D["X_ZEIRISHISYOZOKU"].S;
            D["KZDAIR_T_1_1_17"].S = D["X_ZEIRISHISHIBU"].S;
            D["KZDAIR_T_1_1_18"].S = D["X_ZEIRISHIKBN"].C == 0 ? D["X_ZEIRISHINumber"].S : D["X_ZEIRISHIHOJINNumber"].S;

            //受付印
            D["KZDAIR_T_2_1_2"].C = D["KZDAIR_T_2_1_3"].C != 0 ? 5 : 0;

            // The client name comes through the helper above, so a failing length check leaves
            // this field empty instead of stopping the calculation.
            D["KZDAIR_T_2_1_6"].S = GetIraishaSimei(D);
            D["KZDAIR_T_2_1_7"].S = D["X_NOZEISHAADR"].S;
            // The client's phone number also stays in three parts, in fields 8, 9 and 10.
            D["KZDAIR_T_2_1_8"].S = D["X_NOZEISHATELte11"].S;
            D["KZDAIR_T_2_1_9"].S = D["X_NOZEISHATELte12"].S;
            D["KZDAIR_T_2_1_10"].S = D["X_NOZEISHATELte13"].S;

            //事業年度
            D["KZDAIR_T_5_3_102"].S = D["KZDAIR_T_5_3_1"].C == 1 ? D["K01000_T_1_1_60"].S : "";
            // The same flag, read here through I, decides whether the year, month and day are
            // copied from the tax-period start. A field marked Lock keeps its value in both
            // branches, so a fixed date survives recalculation.
            if (D["KZDAIR_T_5_3_1"].I == 1)
            {
                if (D["KZDAIR_T_5_3_3"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_3"].I = D["X_KAZEIKIKANFROMyy"].I;
                if (D["KZDAIR_T_5_3_4"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_4"].I = D["X_KAZEIKIKANFROMmm"].I;
                if (D["KZDAIR_T_5_3_5"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_5"].I = D["X_KAZEIKIKANFROMdd"].I;
            }
            else
            {
                // With the flag off, each unlocked date part is reset to 0 rather than left
                // holding an old period.
                if (D["KZDAIR_T_5_3_3"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_3"].I = 0;
                if (D["KZDAIR_T_5_3_4"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_4"].I = 0;
                if (D["KZDAIR_T_5_3_5"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_5"].I = 0;
            }
            // The end-date era text follows the same rule, using K01000_T_1_1_61, and feeds the
            // code written for 5_3_106.
            D["KZDAIR_T_5_3_106"].S = D["KZDAIR_T_5_3_1"].C == 1 ? D["K01000_T_1_1_61"].S : "";
            if (D["KZDAIR_T_5_3_1"].I == 1)
            {
                // The end date comes from the X_KAZEIKIKANTO parts and keeps the same Lock check
                // as the start date.
                if (D["KZDAIR_T_5_3_7"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_7"].I = D["X_KAZEIKIKANTOyy"].I;
                if (D["KZDAIR_T_5_3_8"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_8"].I = D["X_KAZEIKIKANTOmm"].I;
                if (D["KZDAIR_T_5_3_9"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_9"].I = D["X_KAZEIKIKANTOdd"].I;
            }
            else
            {
                if (D["KZDAIR_T_5_3_7"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_7"].I = 0;
                if (D["KZDAIR_T_5_3_8"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_8"].I = 0;
                if (D["KZDAIR_T_5_3_9"].A != FieldAttribute.Lock) D["KZDAIR_T_5_3_9"].I = 0;
            }

            // Era codes for sections 5_1, 5_2 and 5_4 come from text fields that this method never
            // writes, so they reflect whatever those fields already hold.
            D["KZDAIR_T_5_1_2"].C = Utility.GengoNo(D["KZDAIR_T_5_1_102"].S);
            D["KZDAIR_T_5_2_2"].C = Utility.GengoNo(D["KZDAIR_T_5_2_102"].S);
            D["KZDAIR_T_5_2_6"].C = Utility.GengoNo(D["KZDAIR_T_5_2_106"].S);
            // Reads text set earlier in this same call. If this line moved above that assignment,
            // the code would lag one calculation behind the flag.
            D["KZDAIR_T_5_3_2"].C = Utility.GengoNo(D["KZDAIR_T_5_3_102"].S);
            D["KZDAIR_T_5_3_6"].C = Utility.GengoNo(D["KZDAIR_T_5_3_106"].S);
            D["KZDAIR_T_5_4_2"].C = Utility.GengoNo(D["KZDAIR_T_5_4_102"].S);
            D["KZDAIR_T_5_4_6"].C = Utility.GengoNo(D["KZDAIR_T_5_4_106"].S);

        }
        /// <summary>
        /// Assigns the attribute except in one case: an item already at Lock stays Lock when
        /// ReadOnly is requested. Any other request, such as Normal or Disable, replaces Lock.
        /// </summary>
        private void SetFieldAttribute(DataItem Item_, FieldAttribute Value_)
        {
            if (Item_.A == FieldAttribute.Lock && Value_ == FieldAttribute.ReadOnly) return;
            Item_.A = Value_;
        }
    }

    /// <summary>
    /// TS0103用の CalculateTS0103 の概要の説明です。
    /// </summary>
    public class CalculateTS0103 : ICalculate
    {
        /// <summary>
        /// Returns "TS0103", the prefix of every key used below.
        /// </summary>
        public string FormName
        { get { return "TS0103"; } }

        /// <summary>
        /// Writes seven stamp pairs and one era value. The catch only rethrows, so any exception
        /// raised inside reaches the caller just as it would without the try.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                // 受付印
                D["TS0103_T_1_1_1"].I = D["TS0103_T_1_1_2"].I != 0 ? 5 : 0;

                D["TS0103_T_1_1_11"].I = D["TS0103_T_1_1_12"].I != 0 ? 5 : 0;

                // Uses Utility.GetGengo rather than GengoNo, casts its result to int, and stores
                // it through I.
                D["TS0103_T_1_1_18"].I = (int)Utility.GetGengo(D["TS0103_T_1_1_19"].S);

                D["TS0103_T_1_1_29"].I = D["TS0103_T_1_1_30"].I != 0 ? 5 : 0;

                D["TS0103_T_1_1_33"].I = D["TS0103_T_1_1_34"].I != 0 ? 5 : 0;

                D["TS0103_T_1_1_41"].I = D["TS0103_T_1_1_42"].I != 0 ? 5 : 0;

                D["TS0103_T_1_1_53"].I = D["TS0103_T_1_1_54"].I != 0 ? 5 : 0;

                D["TS0103_T_1_1_58"].I = D["TS0103_T_1_1_59"].I != 0 ? 5 : 0;
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// TS0202用の CalculateTS0202 の概要の説明です。
    /// </summary>
    public class CalculateTS0202 : ICalculate
    {
        /// <summary>
        /// Returns "TS0202", the prefix of every key used below.
        /// </summary>
        public string FormName
        { get { return "TS0202"; } }

        /// <summary>
        /// Writes two stamp pairs, 2 into 1 and 6 into 5, through I. The catch rethrows unchanged.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                // 受付印
                D["TS0202_T_1_1_1"].I = D["TS0202_T_1_1_2"].I != 0 ? 5 : 0;
                D["TS0202_T_1_1_5"].I = D["TS0202_T_1_1_6"].I != 0 ? 5 : 0;
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// TS0300用の CalculateTS0300 の概要の説明です。
    /// </summary>
    public class CalculateTS0300 : ICalculate
    {
        /// <summary>
        /// Returns "TS0300", the prefix of every key used below.
        /// </summary>
        public string FormName
        { get { return "TS0300"; } }

        /// <summary>
        /// Writes three stamp pairs through I, 2 into 1, 6 into 5 and 10 into 9, with no try block
        /// and no era codes.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //受付印
            D["TS0300_T_1_1_1"].I = D["TS0300_T_1_1_2"].I != 0 ? 5 : 0;
            D["TS0300_T_1_1_5"].I = D["TS0300_T_1_1_6"].I != 0 ? 5 : 0;
            D["TS0300_T_1_1_9"].I = D["TS0300_T_1_1_10"].I != 0 ? 5 : 0;
        }
    }
}
