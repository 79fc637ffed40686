/*
 * Recomputes the H05100 fields of a DataManager from K01000, H04100, H05222 and M03001 fields in
 * one pass, in which later steps read values written by earlier ones. It sets display attributes,
 * copies base amounts and picks a method code in T_2_1_1 from six type totals. It then derives
 * per-type amounts, percentage shares and rows 13 to 19. Rows 20 to 36 hold competing results: one
 * weighted result, one single-type result and fifteen two-type results. Row 37 keeps the largest,
 * and the T_2_1_3 flag decides whether T_1_4 values add the other three series or are computed on
 * their own.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// Implements ICalculate for the form named by FormName. It declares no fields, so every value
    /// it produces lives in the DataManager passed to Calculate. Each call starts from whatever
    /// those fields hold at that moment.
    /// </summary>
    class CalculateH05100 : ICalculate
    {
        #region ICalculate members

        /// <summary>
        /// Returns the same prefix that every key written by Calculate starts with, so the form
        /// name and the written keys match.
        /// </summary>
        public string FormName
        {
            get { return "H05100"; }
        }

        /// <summary>
        /// Writes its results straight into D by key string and never reads eventArgs_. The order
        /// of steps is load-bearing. T_2_1_1 must exist before rows 5 to 36 read it, and the T_1_5
        /// shares before the single-type step. The T_2_1_3 flag must exist before any T_1_4 value
        /// from row 14 on, and rows 20 to 36 before row 37 compares them. Each field it writes gets
        /// a value on every path, so nothing from an earlier call survives a recalculation.
        /// </summary>
        public void Calculate(DataManager D, System.EventArgs eventArgs_)
        {
            // When K01000_T_5_1_2 equals Sikisan, rows 14 to 19 of the T_1_2 and T_1_3 series are
            // shown with DisabledWhiteStyle. Their values are still computed further down, because
            // those steps test T_2_1_1 rather than Sikisan. Attributes are set before any value is
            // touched, and SetFieldAttribute leaves a field that is already Disabled as it is.
            if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan)
            {
                SetFieldAttribute(D["H05100_T_1_2_14"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_2_15"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_2_16"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_2_17"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_2_18"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_2_19"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_3_14"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_3_15"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_3_16"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_3_17"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_3_18"], FieldAttribute.DisabledWhiteStyle);
                SetFieldAttribute(D["H05100_T_1_3_19"], FieldAttribute.DisabledWhiteStyle);
            }
            else
            {
                // Otherwise the same twelve fields go back to Normal. Unlike the branch above,
                // this also replaces a Disabled attribute, since SetFieldAttribute only guards the
                // DisabledWhiteStyle request.
                SetFieldAttribute(D["H05100_T_1_2_14"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_2_15"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_2_16"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_2_17"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_2_18"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_2_19"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_3_14"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_3_15"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_3_16"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_3_17"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_3_18"], FieldAttribute.Normal);
                SetFieldAttribute(D["H05100_T_1_3_19"], FieldAttribute.Normal);
            }
            // The T_1_1 series is filled only when K01000_T_1_1_27 equals Jigyoyou. Each T_1_1_n
            // then copies H05222_T_1_4_n with the same n; otherwise it is set to 0, so a copy from
            // an earlier call is cleared. The same test is repeated before every T_1_1 row down to
            // row 37, and the setting is read again each time rather than cached.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_1"].C = D["H05222_T_1_4_1"].C;
            }
            else
            {
                D["H05100_T_1_1_1"].C = 0;
            }
            // Rows 1 to 3 of the T_1_2, T_1_3 and T_1_4 series copy H04100 with a shift: row 1
            // takes H04100 row 2, row 2 takes row 3, and row 3 takes row 5, each within the same
            // series. H04100 row 4 is not read here.
            D["H05100_T_1_2_1"].C = D["H04100_T_1_2_2"].C;
            D["H05100_T_1_3_1"].C = D["H04100_T_1_3_2"].C;
            D["H05100_T_1_4_1"].C = D["H04100_T_1_4_2"].C;
            // T_1_1_2 copies H05222_T_1_4_2 under the same Jigyoyou test; rows 3 and 4 of T_1_1
            // follow the same pattern just below.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_2"].C = D["H05222_T_1_4_2"].C;
            }
            else
            {
                D["H05100_T_1_1_2"].C = 0;
            }
            D["H05100_T_1_2_2"].C = D["H04100_T_1_2_3"].C;
            D["H05100_T_1_3_2"].C = D["H04100_T_1_3_3"].C;
            D["H05100_T_1_4_2"].C = D["H04100_T_1_4_3"].C;
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_3"].C = D["H05222_T_1_4_3"].C;
            }
            else
            {
                D["H05100_T_1_1_3"].C = 0;
            }
            D["H05100_T_1_2_3"].C = D["H04100_T_1_2_5"].C;
            D["H05100_T_1_3_3"].C = D["H04100_T_1_3_5"].C;
            D["H05100_T_1_4_3"].C = D["H04100_T_1_4_5"].C;
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_4"].C = D["H05222_T_1_4_4"].C;
            }
            else
            {
                D["H05100_T_1_1_4"].C = 0;
            }
            // Row 4 is row 1 plus row 2 minus row 3, floored at zero, per series; for example
            // 10,000 + 500 − 12,000 = −1,500 gives 0. T_1_4_4 comes from the T_1_4 copies, not
            // from adding the other three series' row 4, so the two can disagree. The row 5 step
            // below checks for that disagreement before choosing how to fill T_1_4_5.
            D["H05100_T_1_2_4"].C = Utility.NegativeToZero(D["H05100_T_1_2_1"].C + D["H05100_T_1_2_2"].C - D["H05100_T_1_2_3"].C);
            D["H05100_T_1_3_4"].C = Utility.NegativeToZero(D["H05100_T_1_3_1"].C + D["H05100_T_1_3_2"].C - D["H05100_T_1_3_3"].C);
            D["H05100_T_1_4_4"].C = Utility.NegativeToZero(D["H05100_T_1_4_1"].C + D["H05100_T_1_4_2"].C - D["H05100_T_1_4_3"].C);
            // Six type totals, each summing five consecutive M03001_T_2_3 fields: type 1 takes
            // fields 1 to 5, type 2 takes 6 to 10, and so on up to type 6 with 26 to 30. Only
            // whether each total is positive, zero or negative matters, and the totals are used
            // only to pick the code in T_2_1_1.
            decimal type1Total = D["M03001_T_2_3_1"].C + D["M03001_T_2_3_2"].C + D["M03001_T_2_3_3"].C + D["M03001_T_2_3_4"].C + D["M03001_T_2_3_5"].C;
            decimal type2Total = D["M03001_T_2_3_6"].C + D["M03001_T_2_3_7"].C + D["M03001_T_2_3_8"].C + D["M03001_T_2_3_9"].C + D["M03001_T_2_3_10"].C;
            decimal type3Total = D["M03001_T_2_3_11"].C + D["M03001_T_2_3_12"].C + D["M03001_T_2_3_13"].C + D["M03001_T_2_3_14"].C + D["M03001_T_2_3_15"].C;
            decimal type4Total = D["M03001_T_2_3_16"].C + D["M03001_T_2_3_17"].C + D["M03001_T_2_3_18"].C + D["M03001_T_2_3_19"].C + D["M03001_T_2_3_20"].C;
            decimal type5Total = D["M03001_T_2_3_21"].C + D["M03001_T_2_3_22"].C + D["M03001_T_2_3_23"].C + D["M03001_T_2_3_24"].C + D["M03001_T_2_3_25"].C;
            decimal type6Total = D["M03001_T_2_3_26"].C + D["M03001_T_2_3_27"].C + D["M03001_T_2_3_28"].C + D["M03001_T_2_3_29"].C + D["M03001_T_2_3_30"].C;
            // Start values for the two result codes. The chain below assigns T_2_1_1 on each of
            // its paths, and T_2_1_2 is assigned again by the single-type step further down.
            D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
            D["H05100_T_2_1_2"].C = 0;
            // T_2_1_1 gets a single-type code only when exactly one total is positive and the five
            // others are exactly zero. For example, totals of 50,000, 0, 0, 0, 0, 0 give
            // Hachigoyon, while 50,000 in type 1 and 10 in type 2 give Nashi. The first positive
            // total, in order 1 to 6, picks the branch. An earlier negative total is skipped for
            // that choice, but because it is nonzero it still makes the chosen branch store Nashi.
            if (type1Total > 0)
            {
                // Type 1 is the only positive total and every other total is zero, so its code
                // Hachigoyon is stored; any other nonzero total falls to Nashi.
                if (type2Total == 0 && type3Total == 0 && type4Total == 0 && type5Total == 0 && type6Total == 0)
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Hachigoyon;
                }
                else
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
                }
            }
            else if (type2Total > 0)
            {
                // Type 1 can only be zero or negative here, because a positive type 1 would have
                // taken the first branch; the zero test therefore rejects a negative type 1.
                if (type1Total == 0 && type3Total == 0 && type4Total == 0 && type5Total == 0 && type6Total == 0)
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nanagojuzan;
                }
                else
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
                }
            }
            else if (type3Total > 0)
            {
                if (type1Total == 0 && type2Total == 0 && type4Total == 0 && type5Total == 0 && type6Total == 0)
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Rokugosogo;
                }
                else
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
                }
            }
            else if (type4Total > 0)
            {
                if (type1Total == 0 && type2Total == 0 && type3Total == 0 && type5Total == 0 && type6Total == 0)
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Goshisango;
                }
                else
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
                }
            }
            else if (type5Total > 0)
            {
                if (type1Total == 0 && type2Total == 0 && type3Total == 0 && type4Total == 0 && type6Total == 0)
                {
                    // Type 5 reaches this test only when types 1 to 4 are not positive; it stores
                    // Yonjuroku only if those four are exactly zero and type 6 is zero as well.
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Yonjuroku;
                }
                else
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
                }
            }
            else if (type6Total > 0)
            {
                if (type1Total == 0 && type2Total == 0 && type3Total == 0 && type4Total == 0 && type5Total == 0)
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Sangojugo;
                }
                else
                {
                    D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Nashi;
                }
            }
            else
            {
                // Reached when no total is positive, which covers six zeros and any mix of zeros
                // and negatives. With Hituyouarimono, as with any code other than Nashi and the
                // six single-type codes, rows 5 to 36 of the T_1_2 and T_1_3 series all come out
                // 0.
                D["H05100_T_2_1_1"].I = (int)_30102._120.KeisanKazeihoushiki.Hituyouarimono;
            }
            // T_1_1_5 copies H05222 directly, while row 5 of the other series is computed below
            // from its own row 4.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_5"].C = D["H05222_T_1_4_5"].C;
            }
            else
            {
                D["H05100_T_1_1_5"].C = 0;
            }
            // Row 5 of T_1_2 applies one rate to row 4, chosen by T_2_1_1: Hachigoyon 90,
            // Nanagojuzan 80, Rokugosogo 70, Goshisango 60, Yonjuroku 50 and Sangojugo 40 percent.
            // The result is truncated to a whole number, and any other code, Nashi included, gives
            // 0. Example: a row 4 of 12,347 under Nanagojuzan gives 12,347 × 80 / 100 = 9,877.6,
            // stored as 9,877.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Hachigoyon)
            {
                D["H05100_T_1_2_5"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 90 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nanagojuzan)
            {
                D["H05100_T_1_2_5"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 80 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Rokugosogo)
            {
                D["H05100_T_1_2_5"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 70 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Goshisango)
            {
                D["H05100_T_1_2_5"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 60 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Yonjuroku)
            {
                D["H05100_T_1_2_5"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 50 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Sangojugo)
            {
                D["H05100_T_1_2_5"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 40 / 100, 0);
            }
            else
            {
                D["H05100_T_1_2_5"].C = 0;
            }
            // The same rate table applied to T_1_3_4. Both series read the same T_2_1_1, so they
            // always use the same rate.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Hachigoyon)
            {
                D["H05100_T_1_3_5"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 90 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nanagojuzan)
            {
                D["H05100_T_1_3_5"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 80 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Rokugosogo)
            {
                D["H05100_T_1_3_5"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 70 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Goshisango)
            {
                D["H05100_T_1_3_5"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 60 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Yonjuroku)
            {
                D["H05100_T_1_3_5"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 50 / 100, 0);
            }
            else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Sangojugo)
            {
                D["H05100_T_1_3_5"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 40 / 100, 0);
            }
            else
            {
                D["H05100_T_1_3_5"].C = 0;
            }
            // T_1_4_5 is the sum of the three series' row 5 only when their row 4 values add up to
            // T_1_4_4 and T_1_4_2 is zero; otherwise the rate is applied to T_1_4_4 itself. The
            // two can differ through truncation. At 90 percent, two rows of 1,005 give 904 + 904 =
            // 1,808, while their total of 2,010 gives 1,809.
            if (D["H05100_T_1_1_4"].C + D["H05100_T_1_2_4"].C + D["H05100_T_1_3_4"].C == D["H05100_T_1_4_4"].C && D["H05100_T_1_4_2"].C == 0)
            {
                D["H05100_T_1_4_5"].C = D["H05100_T_1_1_5"].C + D["H05100_T_1_2_5"].C + D["H05100_T_1_3_5"].C;
            }
            else
            {
                // Fallback when the series do not add up to T_1_4_4 or T_1_4_2 is nonzero. It uses
                // the same code-to-rate table as row 5 above, now on the total, with 0 for any
                // code outside the six.
                if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Hachigoyon)
                {
                    D["H05100_T_1_4_5"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 90 / 100, 0);
                }
                else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nanagojuzan)
                {
                    D["H05100_T_1_4_5"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 80 / 100, 0);
                }
                else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Rokugosogo)
                {
                    D["H05100_T_1_4_5"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 70 / 100, 0);
                }
                else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Goshisango)
                {
                    D["H05100_T_1_4_5"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 60 / 100, 0);
                }
                else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Yonjuroku)
                {
                    D["H05100_T_1_4_5"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 50 / 100, 0);
                }
                else if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Sangojugo)
                {
                    D["H05100_T_1_4_5"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 40 / 100, 0);
                }
                else
                {
                    D["H05100_T_1_4_5"].C = 0;
                }
            }
            // Rows 7 to 12 and then row 6 of T_1_1 are copied under the Jigyoyou test. Row 6 is
            // written last, but nothing reads it until all seven are set.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_7"].C = D["H05222_T_1_4_7"].C;
            }
            else
            {
                D["H05100_T_1_1_7"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_8"].C = D["H05222_T_1_4_8"].C;
            }
            else
            {
                D["H05100_T_1_1_8"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_9"].C = D["H05222_T_1_4_9"].C;
            }
            else
            {
                D["H05100_T_1_1_9"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_10"].C = D["H05222_T_1_4_10"].C;
            }
            else
            {
                D["H05100_T_1_1_10"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_11"].C = D["H05222_T_1_4_11"].C;
            }
            else
            {
                D["H05100_T_1_1_11"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_12"].C = D["H05222_T_1_4_12"].C;
            }
            else
            {
                D["H05100_T_1_1_12"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_6"].C = D["H05222_T_1_4_6"].C;
            }
            else
            {
                D["H05100_T_1_1_6"].C = 0;
            }
            // Under Nashi, T_1_2 rows 7 to 12 take the fourth field of each five-field type group
            // in M03001_T_2_3 (fields 4, 9, 14, 19, 24 and 29). With any other code they are 0, so
            // once a single-type code is chosen, no per-type amounts or shares build up in this
            // series.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_7"].C = D["M03001_T_2_3_4"].C;
            }
            else
            {
                D["H05100_T_1_2_7"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_8"].C = D["M03001_T_2_3_9"].C;
            }
            else
            {
                D["H05100_T_1_2_8"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_9"].C = D["M03001_T_2_3_14"].C;
            }
            else
            {
                D["H05100_T_1_2_9"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_10"].C = D["M03001_T_2_3_19"].C;
            }
            else
            {
                D["H05100_T_1_2_10"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_11"].C = D["M03001_T_2_3_24"].C;
            }
            else
            {
                D["H05100_T_1_2_11"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_12"].C = D["M03001_T_2_3_29"].C;
            }
            else
            {
                D["H05100_T_1_2_12"].C = 0;
            }
            // Row 6 reads M03001_T_2_3_34, which lies past the thirty fields grouped into type
            // totals. It is therefore a separate input, not the sum of rows 7 to 12, and it
            // becomes the divisor for the shares below.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_2_6"].C = D["M03001_T_2_3_34"].C;
            }
            else
            {
                D["H05100_T_1_2_6"].C = 0;
            }
            // T_1_3 rows 7 to 12 take the fifth field of each type group (fields 5, 10, 15, 20, 25
            // and 30), and row 6 takes field 35, again only under Nashi.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_7"].C = D["M03001_T_2_3_5"].C;
            }
            else
            {
                D["H05100_T_1_3_7"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_8"].C = D["M03001_T_2_3_10"].C;
            }
            else
            {
                D["H05100_T_1_3_8"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_9"].C = D["M03001_T_2_3_15"].C;
            }
            else
            {
                D["H05100_T_1_3_9"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_10"].C = D["M03001_T_2_3_20"].C;
            }
            else
            {
                D["H05100_T_1_3_10"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_11"].C = D["M03001_T_2_3_25"].C;
            }
            else
            {
                D["H05100_T_1_3_11"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_12"].C = D["M03001_T_2_3_30"].C;
            }
            else
            {
                D["H05100_T_1_3_12"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                D["H05100_T_1_3_6"].C = D["M03001_T_2_3_35"].C;
            }
            else
            {
                D["H05100_T_1_3_6"].C = 0;
            }
            // T_1_4 rows 6 to 12 add the three series row by row and floor the sum at zero. A
            // negative T_1_1 copy can lower a row but never make it negative. These seven values
            // feed both the percentage shares and every two-type test from row 22 on.
            D["H05100_T_1_4_7"].C = Utility.NegativeToZero(D["H05100_T_1_1_7"].C + D["H05100_T_1_2_7"].C + D["H05100_T_1_3_7"].C);
            D["H05100_T_1_4_8"].C = Utility.NegativeToZero(D["H05100_T_1_1_8"].C + D["H05100_T_1_2_8"].C + D["H05100_T_1_3_8"].C);
            D["H05100_T_1_4_9"].C = Utility.NegativeToZero(D["H05100_T_1_1_9"].C + D["H05100_T_1_2_9"].C + D["H05100_T_1_3_9"].C);
            D["H05100_T_1_4_10"].C = Utility.NegativeToZero(D["H05100_T_1_1_10"].C + D["H05100_T_1_2_10"].C + D["H05100_T_1_3_10"].C);
            D["H05100_T_1_4_11"].C = Utility.NegativeToZero(D["H05100_T_1_1_11"].C + D["H05100_T_1_2_11"].C + D["H05100_T_1_3_11"].C);
            D["H05100_T_1_4_12"].C = Utility.NegativeToZero(D["H05100_T_1_1_12"].C + D["H05100_T_1_2_12"].C + D["H05100_T_1_3_12"].C);
            D["H05100_T_1_4_6"].C = Utility.NegativeToZero(D["H05100_T_1_1_6"].C + D["H05100_T_1_2_6"].C + D["H05100_T_1_3_6"].C);
            // Each type's share of total sales is a percentage truncated to one decimal. Example:
            // 7,890 / 10,000 × 100 = 78.9, which reaches the 75 % rule below. A zero total gives 0
            // instead of dividing, and the result is capped at 100.
            D["H05100_T_1_5_7"].C = D["H05100_T_1_4_6"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_7"].C / D["H05100_T_1_4_6"].C * 100, 1);
            if (D["H05100_T_1_5_7"].C > 100)
            {
                D["H05100_T_1_5_7"].C = 100;
            }
            // Truncating to one decimal can leave a share just under the line used later. For
            // example, 7,499 of 10,000 is 74.99, stored as 74.9, so it fails the 75 test. Types 2
            // to 6 follow the same pattern, each divided by T_1_4_6.
            D["H05100_T_1_5_8"].C = D["H05100_T_1_4_6"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_8"].C / D["H05100_T_1_4_6"].C * 100, 1);
            if (D["H05100_T_1_5_8"].C > 100)
            {
                D["H05100_T_1_5_8"].C = 100;
            }
            D["H05100_T_1_5_9"].C = D["H05100_T_1_4_6"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_9"].C / D["H05100_T_1_4_6"].C * 100, 1);
            if (D["H05100_T_1_5_9"].C > 100)
            {
                D["H05100_T_1_5_9"].C = 100;
            }
            D["H05100_T_1_5_10"].C = D["H05100_T_1_4_6"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_10"].C / D["H05100_T_1_4_6"].C * 100, 1);
            if (D["H05100_T_1_5_10"].C > 100)
            {
                D["H05100_T_1_5_10"].C = 100;
            }
            D["H05100_T_1_5_11"].C = D["H05100_T_1_4_6"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_11"].C / D["H05100_T_1_4_6"].C * 100, 1);
            if (D["H05100_T_1_5_11"].C > 100)
            {
                D["H05100_T_1_5_11"].C = 100;
            }
            D["H05100_T_1_5_12"].C = D["H05100_T_1_4_6"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_12"].C / D["H05100_T_1_4_6"].C * 100, 1);
            if (D["H05100_T_1_5_12"].C > 100)
            {
                D["H05100_T_1_5_12"].C = 100;
            }
            // Rows 14 to 19 and then row 13 of T_1_1 are copied under the Jigyoyou test. Unlike
            // the T_1_2 and T_1_3 versions, T_1_1_13 is copied rather than added up from its own
            // rows 14 to 19.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_14"].C = D["H05222_T_1_4_14"].C;
            }
            else
            {
                D["H05100_T_1_1_14"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_15"].C = D["H05222_T_1_4_15"].C;
            }
            else
            {
                D["H05100_T_1_1_15"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_16"].C = D["H05222_T_1_4_16"].C;
            }
            else
            {
                D["H05100_T_1_1_16"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_17"].C = D["H05222_T_1_4_17"].C;
            }
            else
            {
                D["H05100_T_1_1_17"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_18"].C = D["H05222_T_1_4_18"].C;
            }
            else
            {
                D["H05100_T_1_1_18"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_19"].C = D["H05222_T_1_4_19"].C;
            }
            else
            {
                D["H05100_T_1_1_19"].C = 0;
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_13"].C = D["H05222_T_1_4_13"].C;
            }
            else
            {
                D["H05100_T_1_1_13"].C = 0;
            }
            // Under Nashi, T_1_2_14 uses the fourth field of type group 1 in M03001_T_2_1 and
            // T_2_2. Each field is scaled and truncated on its own, the T_2_2 result is
            // subtracted, and the difference is floored at zero. M03001_T_1_1_1 picks the scale: ×
            // 6.24 / 108 when it is zero, × 624 / 10000 otherwise. Example with a zero: 108,000
            // and 10,800 give 6,240 − 624 = 5,616. With a nonzero value, 100,000 and 10,000 give
            // the same 5,616.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_2_14"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_4"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_4"].C * 6.24m / 108, 0));
                }
                else
                {
                    D["H05100_T_1_2_14"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_4"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_4"].C * 624 / 10000, 0));
                }
            }
            else
            {
                D["H05100_T_1_2_14"].C = 0;
            }
            // Rows 15 to 19 repeat this with fields 9, 14, 19, 24 and 29, the fourth field of type
            // groups 2 to 6, using the same two scales.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_2_15"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_9"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_9"].C * 6.24m / 108, 0));
                }
                else
                {
                    D["H05100_T_1_2_15"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_9"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_9"].C * 624 / 10000, 0));
                }
            }
            else
            {
                D["H05100_T_1_2_15"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_2_16"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_14"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_14"].C * 6.24m / 108, 0));
                }
                else
                {
                    D["H05100_T_1_2_16"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_14"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_14"].C * 624 / 10000, 0));
                }
            }
            else
            {
                D["H05100_T_1_2_16"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_2_17"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_19"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_19"].C * 6.24m / 108, 0));
                }
                else
                {
                    D["H05100_T_1_2_17"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_19"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_19"].C * 624 / 10000, 0));
                }
            }
            else
            {
                D["H05100_T_1_2_17"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_2_18"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_24"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_24"].C * 6.24m / 108, 0));
                }
                else
                {
                    D["H05100_T_1_2_18"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_24"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_24"].C * 624 / 10000, 0));
                }
            }
            else
            {
                D["H05100_T_1_2_18"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_2_19"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_29"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_29"].C * 6.24m / 108, 0));
                }
                else
                {
                    D["H05100_T_1_2_19"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_29"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_29"].C * 624 / 10000, 0));
                }
            }
            else
            {
                D["H05100_T_1_2_19"].C = 0;
            }
            // T_1_2_13 is the plain sum of rows 14 to 19. Each of those is either floored at zero
            // or set to 0, so the sum is never negative. It is the divisor for every T_1_2 result
            // from row 20 on.
            D["H05100_T_1_2_13"].C = D["H05100_T_1_2_14"].C + D["H05100_T_1_2_15"].C + D["H05100_T_1_2_16"].C + D["H05100_T_1_2_17"].C + D["H05100_T_1_2_18"].C + D["H05100_T_1_2_19"].C;
            // T_1_3 rows 14 to 19 use the fifth field of each type group (fields 5, 10, 15, 20, 25
            // and 30). The scale is × 7.8 / 110 when M03001_T_1_1_1 is zero and × 78 / 1000
            // otherwise. Example: 110,000 gives 7,800 under the first scale, and 100,000 gives
            // 7,800 under the second.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_3_14"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_5"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_5"].C * 7.8m / 110, 0));
                }
                else
                {
                    D["H05100_T_1_3_14"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_5"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_5"].C * 78 / 1000, 0));
                }
            }
            else
            {
                D["H05100_T_1_3_14"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_3_15"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_10"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_10"].C * 7.8m / 110, 0));
                }
                else
                {
                    D["H05100_T_1_3_15"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_10"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_10"].C * 78 / 1000, 0));
                }
            }
            else
            {
                D["H05100_T_1_3_15"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_3_16"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_15"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_15"].C * 7.8m / 110, 0));
                }
                else
                {
                    D["H05100_T_1_3_16"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_15"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_15"].C * 78 / 1000, 0));
                }
            }
            else
            {
                D["H05100_T_1_3_16"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_3_17"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_20"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_20"].C * 7.8m / 110, 0));
                }
                else
                {
                    D["H05100_T_1_3_17"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_20"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_20"].C * 78 / 1000, 0));
                }
            }
            else
            {
                D["H05100_T_1_3_17"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_3_18"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_25"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_25"].C * 7.8m / 110, 0));
                }
                else
                {
                    D["H05100_T_1_3_18"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_25"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_25"].C * 78 / 1000, 0));
                }
            }
            else
            {
                D["H05100_T_1_3_18"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["M03001_T_1_1_1"].C == 0)
                {
                    D["H05100_T_1_3_19"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_30"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_30"].C * 7.8m / 110, 0));
                }
                else
                {
                    D["H05100_T_1_3_19"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_30"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_30"].C * 78 / 1000, 0));
                }
            }
            else
            {
                D["H05100_T_1_3_19"].C = 0;
            }
            // T_1_3_13 sums rows 14 to 19 the same way and is the divisor for each T_1_3 result
            // from row 20 on. Every one of those divisions is guarded against zero.
            D["H05100_T_1_3_13"].C = D["H05100_T_1_3_14"].C + D["H05100_T_1_3_15"].C + D["H05100_T_1_3_16"].C + D["H05100_T_1_3_17"].C + D["H05100_T_1_3_18"].C + D["H05100_T_1_3_19"].C;
            // T_2_1_3 becomes 1 only when H05222_T_2_1_3 is nonzero, every row 7 to 12 of the
            // T_1_1, T_1_2 and T_1_3 series is zero or more, and T_1_4_2 is zero. With the flag at
            // 1, T_1_4 rows 20 to 37 are sums of the three series and rows 14 to 19 never take the
            // M03001 recompute. With the flag at 0, those rows are computed from T_1_4's own rows
            // 4 and 13 to 19.
            if (D["H05222_T_2_1_3"].C != 0 && D["H05100_T_1_1_7"].C >= 0 && D["H05100_T_1_1_8"].C >= 0 && D["H05100_T_1_1_9"].C >= 0 && D["H05100_T_1_1_10"].C >= 0 && D["H05100_T_1_1_11"].C >= 0 && D["H05100_T_1_1_12"].C >= 0 && D["H05100_T_1_2_7"].C >= 0 && D["H05100_T_1_2_8"].C >= 0 && D["H05100_T_1_2_9"].C >= 0 && D["H05100_T_1_2_10"].C >= 0 && D["H05100_T_1_2_11"].C >= 0 && D["H05100_T_1_2_12"].C >= 0 && D["H05100_T_1_3_7"].C >= 0 && D["H05100_T_1_3_8"].C >= 0 && D["H05100_T_1_3_9"].C >= 0 && D["H05100_T_1_3_10"].C >= 0 && D["H05100_T_1_3_11"].C >= 0 && D["H05100_T_1_3_12"].C >= 0 && D["H05100_T_1_4_2"].C == 0)
            {
                D["H05100_T_2_1_3"].C = 1;
            }
            else
            {
                D["H05100_T_2_1_3"].C = 0;
            }
            // T_1_4_14 has three cases. A code other than Nashi gives 0. Nashi with Sikisan and
            // the flag at 0 recomputes from all five fields of type group 1 in M03001. Any other
            // Nashi case adds the three series' row 14. The recompute reads fields 1 to 5, so it
            // can include amounts that the T_1_2 and T_1_3 rows leave out, since those use only
            // fields 4 and 5.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan && D["H05100_T_2_1_3"].C == 0)
                {
                    if (D["M03001_T_1_1_1"].C == 0)
                    {
                        // Each of the five field pairs is scaled and truncated separately, with
                        // T_2_2 subtracted from T_2_1. Only the grand total is floored at zero, so
                        // one pair may go negative and offset another. Scales when M03001_T_1_1_1
                        // is zero are × 3 / 103, × 4 / 105, × 6.3 / 108, × 6.24 / 108 and × 7.8 /
                        // 110 for fields 1 to 5. Example: 103,000 in field 1 alone gives 3,000.
                        D["H05100_T_1_4_14"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_1"].C * 3 / 103, 0) - Utility.RoundDown(D["M03001_T_2_2_1"].C * 3 / 103, 0) + Utility.RoundDown(D["M03001_T_2_1_2"].C * 4 / 105, 0) - Utility.RoundDown(D["M03001_T_2_2_2"].C * 4 / 105, 0) + Utility.RoundDown(D["M03001_T_2_1_3"].C * 6.3m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_3"].C * 6.3m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_4"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_4"].C * 6.24m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_5"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_5"].C * 7.8m / 110, 0));
                    }
                    else
                    {
                        // With M03001_T_1_1_1 nonzero the scales become 3 / 100, 4 / 100, 63 /
                        // 1000, 624 / 10000 and 78 / 1000. For example, 100,000 in field 3 alone
                        // gives 6,300, and the subtraction and the single floor work as above.
                        D["H05100_T_1_4_14"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_1"].C * 3 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_1"].C * 3 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_2"].C * 4 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_2"].C * 4 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_3"].C * 63 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_3"].C * 63 / 1000, 0) + Utility.RoundDown(D["M03001_T_2_1_4"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_4"].C * 624 / 10000, 0) + Utility.RoundDown(D["M03001_T_2_1_5"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_5"].C * 78 / 1000, 0));
                    }
                }
                else
                {
                    // Taken when Sikisan does not hold or the flag is 1. It is the sum of
                    // T_1_1_14, T_1_2_14 and T_1_3_14 with no floor, so a negative T_1_1 copy
                    // passes straight through.
                    D["H05100_T_1_4_14"].C = D["H05100_T_1_1_14"].C + D["H05100_T_1_2_14"].C + D["H05100_T_1_3_14"].C;
                }
            }
            else
            {
                D["H05100_T_1_4_14"].C = 0;
            }
            // Rows 15 to 19 repeat the three cases with type groups 2 to 6, that is M03001 fields
            // 6 to 10, 11 to 15, 16 to 20, 21 to 25 and 26 to 30, using the same scales in the
            // same order.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan && D["H05100_T_2_1_3"].C == 0)
                {
                    if (D["M03001_T_1_1_1"].C == 0)
                    {
                        D["H05100_T_1_4_15"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_6"].C * 3 / 103, 0) - Utility.RoundDown(D["M03001_T_2_2_6"].C * 3 / 103, 0) + Utility.RoundDown(D["M03001_T_2_1_7"].C * 4 / 105, 0) - Utility.RoundDown(D["M03001_T_2_2_7"].C * 4 / 105, 0) + Utility.RoundDown(D["M03001_T_2_1_8"].C * 6.3m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_8"].C * 6.3m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_9"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_9"].C * 6.24m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_10"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_10"].C * 7.8m / 110, 0));
                    }
                    else
                    {
                        D["H05100_T_1_4_15"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_6"].C * 3 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_6"].C * 3 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_7"].C * 4 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_7"].C * 4 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_8"].C * 63 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_8"].C * 63 / 1000, 0) + Utility.RoundDown(D["M03001_T_2_1_9"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_9"].C * 624 / 10000, 0) + Utility.RoundDown(D["M03001_T_2_1_10"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_10"].C * 78 / 1000, 0));
                    }
                }
                else
                {
                    D["H05100_T_1_4_15"].C = D["H05100_T_1_1_15"].C + D["H05100_T_1_2_15"].C + D["H05100_T_1_3_15"].C;
                }
            }
            else
            {
                D["H05100_T_1_4_15"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan && D["H05100_T_2_1_3"].C == 0)
                {
                    if (D["M03001_T_1_1_1"].C == 0)
                    {
                        D["H05100_T_1_4_16"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_11"].C * 3 / 103, 0) - Utility.RoundDown(D["M03001_T_2_2_11"].C * 3 / 103, 0) + Utility.RoundDown(D["M03001_T_2_1_12"].C * 4 / 105, 0) - Utility.RoundDown(D["M03001_T_2_2_12"].C * 4 / 105, 0) + Utility.RoundDown(D["M03001_T_2_1_13"].C * 6.3m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_13"].C * 6.3m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_14"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_14"].C * 6.24m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_15"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_15"].C * 7.8m / 110, 0));
                    }
                    else
                    {
                        D["H05100_T_1_4_16"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_11"].C * 3 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_11"].C * 3 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_12"].C * 4 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_12"].C * 4 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_13"].C * 63 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_13"].C * 63 / 1000, 0) + Utility.RoundDown(D["M03001_T_2_1_14"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_14"].C * 624 / 10000, 0) + Utility.RoundDown(D["M03001_T_2_1_15"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_15"].C * 78 / 1000, 0));
                    }
                }
                else
                {
                    D["H05100_T_1_4_16"].C = D["H05100_T_1_1_16"].C + D["H05100_T_1_2_16"].C + D["H05100_T_1_3_16"].C;
                }
            }
            else
            {
                D["H05100_T_1_4_16"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan && D["H05100_T_2_1_3"].C == 0)
                {
                    if (D["M03001_T_1_1_1"].C == 0)
                    {
                        D["H05100_T_1_4_17"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_16"].C * 3 / 103, 0) - Utility.RoundDown(D["M03001_T_2_2_16"].C * 3 / 103, 0) + Utility.RoundDown(D["M03001_T_2_1_17"].C * 4 / 105, 0) - Utility.RoundDown(D["M03001_T_2_2_17"].C * 4 / 105, 0) + Utility.RoundDown(D["M03001_T_2_1_18"].C * 6.3m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_18"].C * 6.3m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_19"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_19"].C * 6.24m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_20"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_20"].C * 7.8m / 110, 0));
                    }
                    else
                    {
                        D["H05100_T_1_4_17"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_16"].C * 3 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_16"].C * 3 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_17"].C * 4 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_17"].C * 4 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_18"].C * 63 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_18"].C * 63 / 1000, 0) + Utility.RoundDown(D["M03001_T_2_1_19"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_19"].C * 624 / 10000, 0) + Utility.RoundDown(D["M03001_T_2_1_20"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_20"].C * 78 / 1000, 0));
                    }
                }
                else
                {
                    D["H05100_T_1_4_17"].C = D["H05100_T_1_1_17"].C + D["H05100_T_1_2_17"].C + D["H05100_T_1_3_17"].C;
                }
            }
            else
            {
                D["H05100_T_1_4_17"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan && D["H05100_T_2_1_3"].C == 0)
                {
                    if (D["M03001_T_1_1_1"].C == 0)
                    {
                        D["H05100_T_1_4_18"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_21"].C * 3 / 103, 0) - Utility.RoundDown(D["M03001_T_2_2_21"].C * 3 / 103, 0) + Utility.RoundDown(D["M03001_T_2_1_22"].C * 4 / 105, 0) - Utility.RoundDown(D["M03001_T_2_2_22"].C * 4 / 105, 0) + Utility.RoundDown(D["M03001_T_2_1_23"].C * 6.3m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_23"].C * 6.3m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_24"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_24"].C * 6.24m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_25"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_25"].C * 7.8m / 110, 0));
                    }
                    else
                    {
                        D["H05100_T_1_4_18"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_21"].C * 3 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_21"].C * 3 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_22"].C * 4 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_22"].C * 4 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_23"].C * 63 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_23"].C * 63 / 1000, 0) + Utility.RoundDown(D["M03001_T_2_1_24"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_24"].C * 624 / 10000, 0) + Utility.RoundDown(D["M03001_T_2_1_25"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_25"].C * 78 / 1000, 0));
                    }
                }
                else
                {
                    D["H05100_T_1_4_18"].C = D["H05100_T_1_1_18"].C + D["H05100_T_1_2_18"].C + D["H05100_T_1_3_18"].C;
                }
            }
            else
            {
                D["H05100_T_1_4_18"].C = 0;
            }
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["K01000_T_5_1_2"].I == (int)KazeiKeisanHouhou.Sikisan && D["H05100_T_2_1_3"].C == 0)
                {
                    if (D["M03001_T_1_1_1"].C == 0)
                    {
                        D["H05100_T_1_4_19"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_26"].C * 3 / 103, 0) - Utility.RoundDown(D["M03001_T_2_2_26"].C * 3 / 103, 0) + Utility.RoundDown(D["M03001_T_2_1_27"].C * 4 / 105, 0) - Utility.RoundDown(D["M03001_T_2_2_27"].C * 4 / 105, 0) + Utility.RoundDown(D["M03001_T_2_1_28"].C * 6.3m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_28"].C * 6.3m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_29"].C * 6.24m / 108, 0) - Utility.RoundDown(D["M03001_T_2_2_29"].C * 6.24m / 108, 0) + Utility.RoundDown(D["M03001_T_2_1_30"].C * 7.8m / 110, 0) - Utility.RoundDown(D["M03001_T_2_2_30"].C * 7.8m / 110, 0));
                    }
                    else
                    {
                        D["H05100_T_1_4_19"].C = Utility.NegativeToZero(Utility.RoundDown(D["M03001_T_2_1_26"].C * 3 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_26"].C * 3 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_27"].C * 4 / 100, 0) - Utility.RoundDown(D["M03001_T_2_2_27"].C * 4 / 100, 0) + Utility.RoundDown(D["M03001_T_2_1_28"].C * 63 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_28"].C * 63 / 1000, 0) + Utility.RoundDown(D["M03001_T_2_1_29"].C * 624 / 10000, 0) - Utility.RoundDown(D["M03001_T_2_2_29"].C * 624 / 10000, 0) + Utility.RoundDown(D["M03001_T_2_1_30"].C * 78 / 1000, 0) - Utility.RoundDown(D["M03001_T_2_2_30"].C * 78 / 1000, 0));
                    }
                }
                else
                {
                    D["H05100_T_1_4_19"].C = D["H05100_T_1_1_19"].C + D["H05100_T_1_2_19"].C + D["H05100_T_1_3_19"].C;
                }
            }
            else
            {
                D["H05100_T_1_4_19"].C = 0;
            }
            // T_1_4_13 sums the six T_1_4 rows, whichever case produced them. When the flag is 0,
            // it is the divisor for T_1_4 results from row 20 on.
            D["H05100_T_1_4_13"].C = D["H05100_T_1_4_14"].C + D["H05100_T_1_4_15"].C + D["H05100_T_1_4_16"].C + D["H05100_T_1_4_17"].C + D["H05100_T_1_4_18"].C + D["H05100_T_1_4_19"].C;
            // T_1_1_20 is copied as before. Every row from 20 to 37 has such a T_1_1 copy, and it
            // only enters the T_1_4 value when the flag is 1.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_20"].C = D["H05222_T_1_4_20"].C;
            }
            else
            {
                D["H05100_T_1_1_20"].C = 0;
            }
            // Row 20 weights each type's row 14 to 19 amount by 90, 80, 70, 60, 50 and 40 percent,
            // truncating each, then scales row 4 by weightedTax over row 13; a zero row 13 gives
            // 0. Example: rows 14 and 15 of 600 and 400 make row 13 equal 1,000 and weightedTax
            // 540 + 320 = 860. A row 4 of 10,000 then gives 10,000 × 860 / 1,000 = 8,600.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_14"].C * 90 / 100, 0) + Utility.RoundDown(D["H05100_T_1_2_15"].C * 80 / 100, 0) + Utility.RoundDown(D["H05100_T_1_2_16"].C * 70 / 100, 0) + Utility.RoundDown(D["H05100_T_1_2_17"].C * 60 / 100, 0) + Utility.RoundDown(D["H05100_T_1_2_18"].C * 50 / 100, 0) + Utility.RoundDown(D["H05100_T_1_2_19"].C * 40 / 100, 0);
                D["H05100_T_1_2_20"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_20"].C = 0;
            }
            // T_1_3_20 applies the same weighting to the T_1_3 rows, with T_1_3_4 as the amount
            // and T_1_3_13 as the divisor.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_14"].C * 90 / 100, 0) + Utility.RoundDown(D["H05100_T_1_3_15"].C * 80 / 100, 0) + Utility.RoundDown(D["H05100_T_1_3_16"].C * 70 / 100, 0) + Utility.RoundDown(D["H05100_T_1_3_17"].C * 60 / 100, 0) + Utility.RoundDown(D["H05100_T_1_3_18"].C * 50 / 100, 0) + Utility.RoundDown(D["H05100_T_1_3_19"].C * 40 / 100, 0);
                D["H05100_T_1_3_20"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_20"].C = 0;
            }
            // With the flag at 1, T_1_4_20 is the plain sum of the three series. Otherwise it
            // repeats the weighting on T_1_4 rows 4, 13 and 14 to 19, and it is 0 unless T_2_1_1
            // is Nashi.
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_20"].C = D["H05100_T_1_1_20"].C + D["H05100_T_1_2_20"].C + D["H05100_T_1_3_20"].C;
            }
            else
            {
                if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_14"].C * 90 / 100, 0) + Utility.RoundDown(D["H05100_T_1_4_15"].C * 80 / 100, 0) + Utility.RoundDown(D["H05100_T_1_4_16"].C * 70 / 100, 0) + Utility.RoundDown(D["H05100_T_1_4_17"].C * 60 / 100, 0) + Utility.RoundDown(D["H05100_T_1_4_18"].C * 50 / 100, 0) + Utility.RoundDown(D["H05100_T_1_4_19"].C * 40 / 100, 0);
                    D["H05100_T_1_4_20"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_20"].C = 0;
                }
            }
            // The 75% single-type rule. The first type, in order 1 to 6, whose share is 75 or more
            // sets 2_1_2 to its number, and that type's rate applies to the whole base.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                // Shares are compared after truncation to one decimal, so 74.99 stored as 74.9
                // fails here, while exactly 75.0 passes. When two types both reach 75, which the
                // cap at 100 and the separate divisor allow, the lower type number wins.
                if (D["H05100_T_1_5_7"].C >= 75)
                {
                    D["H05100_T_2_1_2"].C = 1;
                }
                else if (D["H05100_T_1_5_8"].C >= 75)
                {
                    D["H05100_T_2_1_2"].C = 2;
                }
                else if (D["H05100_T_1_5_9"].C >= 75)
                {
                    D["H05100_T_2_1_2"].C = 3;
                }
                else if (D["H05100_T_1_5_10"].C >= 75)
                {
                    D["H05100_T_2_1_2"].C = 4;
                }
                else if (D["H05100_T_1_5_11"].C >= 75)
                {
                    D["H05100_T_2_1_2"].C = 5;
                }
                else if (D["H05100_T_1_5_12"].C >= 75)
                {
                    D["H05100_T_2_1_2"].C = 6;
                }
                else
                {
                    D["H05100_T_2_1_2"].C = 0;
                }
            }
            else
            {
                // With any code other than Nashi no type is chosen, so T_2_1_2 is 0, and row 21 of
                // T_1_2 and T_1_3 is 0 as well.
                D["H05100_T_2_1_2"].C = 0;
            }
            // T_1_1_21 is copied under the Jigyoyou test like the other T_1_1 rows.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_21"].C = D["H05222_T_1_4_21"].C;
            }
            else
            {
                D["H05100_T_1_1_21"].C = 0;
            }
            // The tests run in the same order as for T_2_1_2, so row 21 always uses the rate of
            // the type stored there. Example: shares of 10.0 for type 1 and 80.5 for type 2 give
            // row 4 × 80 / 100, so 10,000 becomes 8,000. No qualifying share gives 0.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["H05100_T_1_5_7"].C >= 75)
                {
                    D["H05100_T_1_2_21"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 90 / 100, 0);
                }
                else if (D["H05100_T_1_5_8"].C >= 75)
                {
                    D["H05100_T_1_2_21"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 80 / 100, 0);
                }
                else if (D["H05100_T_1_5_9"].C >= 75)
                {
                    D["H05100_T_1_2_21"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 70 / 100, 0);
                }
                else if (D["H05100_T_1_5_10"].C >= 75)
                {
                    D["H05100_T_1_2_21"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 60 / 100, 0);
                }
                else if (D["H05100_T_1_5_11"].C >= 75)
                {
                    D["H05100_T_1_2_21"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 50 / 100, 0);
                }
                else if (D["H05100_T_1_5_12"].C >= 75)
                {
                    D["H05100_T_1_2_21"].C = Utility.RoundDown(D["H05100_T_1_2_4"].C * 40 / 100, 0);
                }
                else
                {
                    D["H05100_T_1_2_21"].C = 0;
                }
            }
            else
            {
                D["H05100_T_1_2_21"].C = 0;
            }
            // T_1_3_21 uses the same shares, which come from the T_1_4 totals. All series
            // therefore pick the same type, even when their own mix of types differs.
            if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
            {
                if (D["H05100_T_1_5_7"].C >= 75)
                {
                    D["H05100_T_1_3_21"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 90 / 100, 0);
                }
                else if (D["H05100_T_1_5_8"].C >= 75)
                {
                    D["H05100_T_1_3_21"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 80 / 100, 0);
                }
                else if (D["H05100_T_1_5_9"].C >= 75)
                {
                    D["H05100_T_1_3_21"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 70 / 100, 0);
                }
                else if (D["H05100_T_1_5_10"].C >= 75)
                {
                    D["H05100_T_1_3_21"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 60 / 100, 0);
                }
                else if (D["H05100_T_1_5_11"].C >= 75)
                {
                    D["H05100_T_1_3_21"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 50 / 100, 0);
                }
                else if (D["H05100_T_1_5_12"].C >= 75)
                {
                    D["H05100_T_1_3_21"].C = Utility.RoundDown(D["H05100_T_1_3_4"].C * 40 / 100, 0);
                }
                else
                {
                    D["H05100_T_1_3_21"].C = 0;
                }
            }
            else
            {
                D["H05100_T_1_3_21"].C = 0;
            }
            // When the flag is 0, T_1_4_21 applies the chosen rate to T_1_4_4 rather than summing
            // the series, and it is 0 unless T_2_1_1 is Nashi.
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_21"].C = D["H05100_T_1_1_21"].C + D["H05100_T_1_2_21"].C + D["H05100_T_1_3_21"].C;
            }
            else
            {
                if (D["H05100_T_2_1_1"].I == (int)_30102._120.KeisanKazeihoushiki.Nashi)
                {
                    if (D["H05100_T_1_5_7"].C >= 75)
                    {
                        D["H05100_T_1_4_21"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 90 / 100, 0);
                    }
                    else if (D["H05100_T_1_5_8"].C >= 75)
                    {
                        D["H05100_T_1_4_21"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 80 / 100, 0);
                    }
                    else if (D["H05100_T_1_5_9"].C >= 75)
                    {
                        D["H05100_T_1_4_21"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 70 / 100, 0);
                    }
                    else if (D["H05100_T_1_5_10"].C >= 75)
                    {
                        D["H05100_T_1_4_21"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 60 / 100, 0);
                    }
                    else if (D["H05100_T_1_5_11"].C >= 75)
                    {
                        D["H05100_T_1_4_21"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 50 / 100, 0);
                    }
                    else if (D["H05100_T_1_5_12"].C >= 75)
                    {
                        D["H05100_T_1_4_21"].C = Utility.RoundDown(D["H05100_T_1_4_4"].C * 40 / 100, 0);
                    }
                    else
                    {
                        D["H05100_T_1_4_21"].C = 0;
                    }
                }
                else
                {
                    D["H05100_T_1_4_21"].C = 0;
                }
            }
            // T_1_1_22 is copied first. Each of rows 22 to 36 pairs two types and starts with such
            // a copy.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_22"].C = D["H05222_T_1_4_22"].C;
            }
            else
            {
                D["H05100_T_1_1_22"].C = 0;
            }
            // Row 22 pairs types 1 and 2. It applies only when both have nonzero T_1_4 amounts,
            // T_1_4_6 is nonzero, their combined share of T_1_4_6 is at least 0.75, and at least
            // one of types 3 to 6 is nonzero. This share is divided exactly rather than truncated
            // like T_1_5. Example: 5,000, 3,000 and 2,000 for types 1 to 3 over 10,000 give 0.8,
            // with type 3 present, so the row applies.
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_8"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                // weightedTax takes type 1's row 14 at 90 percent and everything else in row 13 at
                // 80 percent, so types 3 to 6 are weighted as if they were type 2. Example: a row
                // 14 of 300 and a row 13 of 700 give 270 + 320 = 590. A row 4 of 10,000 then gives
                // 10,000 × 590 / 700 = 8,428.57, stored as 8,428.
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_14"].C) * 80 / 100, 0);
                // The pair test does not read T_2_1_1. With any code other than Nashi, however,
                // T_1_2 rows 14 to 19 are 0, so row 13 is 0 and this guard gives 0.
                D["H05100_T_1_2_22"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_22"].C = 0;
            }
            // The same pair test, again computed on the T_1_4 amounts, decides T_1_3_22, so the
            // two series qualify or fail together.
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_8"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_14"].C) * 80 / 100, 0);
                D["H05100_T_1_3_22"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_22"].C = 0;
            }
            // Flag 1 sums the three series. Flag 0 repeats the pair test and the weighting on
            // T_1_4 rows 4, 13 and 14, with T_1_4_13 guarded against zero.
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_22"].C = D["H05100_T_1_1_22"].C + D["H05100_T_1_2_22"].C + D["H05100_T_1_3_22"].C;
            }
            else
            {
                if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_8"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_14"].C) * 80 / 100, 0);
                    D["H05100_T_1_4_22"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_22"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_23"].C = D["H05222_T_1_4_23"].C;
            }
            else
            {
                D["H05100_T_1_1_23"].C = 0;
            }
            // Row 23 pairs types 1 and 3. The test moves type 3 into the pair and type 2 among the
            // others, and the rest of row 13, type 2 included, is weighted at 70 percent. Example:
            // row 14 of 300, row 13 of 700 and row 4 of 10,000 give (270 + 280) × 10,000 / 700 =
            // 7,857.
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_9"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_14"].C) * 70 / 100, 0);
                D["H05100_T_1_2_23"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_23"].C = 0;
            }
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_9"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_14"].C) * 70 / 100, 0);
                D["H05100_T_1_3_23"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_23"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_23"].C = D["H05100_T_1_1_23"].C + D["H05100_T_1_2_23"].C + D["H05100_T_1_3_23"].C;
            }
            else
            {
                if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_9"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_14"].C) * 70 / 100, 0);
                    D["H05100_T_1_4_23"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_23"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_24"].C = D["H05222_T_1_4_24"].C;
            }
            else
            {
                D["H05100_T_1_1_24"].C = 0;
            }
            // Row 24 pairs types 1 and 4 and weights the remainder at 60 percent; the 90 percent
            // part is still type 1's row 14.
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_14"].C) * 60 / 100, 0);
                D["H05100_T_1_2_24"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_24"].C = 0;
            }
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_14"].C) * 60 / 100, 0);
                D["H05100_T_1_3_24"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_24"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_24"].C = D["H05100_T_1_1_24"].C + D["H05100_T_1_2_24"].C + D["H05100_T_1_3_24"].C;
            }
            else
            {
                if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_14"].C) * 60 / 100, 0);
                    D["H05100_T_1_4_24"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_24"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_25"].C = D["H05222_T_1_4_25"].C;
            }
            else
            {
                D["H05100_T_1_1_25"].C = 0;
            }
            // Row 25 pairs types 1 and 5 and weights the remainder at 50 percent; the conditions
            // follow the same shape with type 5 swapped in.
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_14"].C) * 50 / 100, 0);
                D["H05100_T_1_2_25"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_25"].C = 0;
            }
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_14"].C) * 50 / 100, 0);
                D["H05100_T_1_3_25"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_25"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_25"].C = D["H05100_T_1_1_25"].C + D["H05100_T_1_2_25"].C + D["H05100_T_1_3_25"].C;
            }
            else
            {
                if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_14"].C) * 50 / 100, 0);
                    D["H05100_T_1_4_25"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_25"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_26"].C = D["H05222_T_1_4_26"].C;
            }
            else
            {
                D["H05100_T_1_1_26"].C = 0;
            }
            // Row 26 pairs types 1 and 6 and weights the remainder at 40 percent. It is the last
            // pair that weights row 14 at 90.
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_14"].C) * 40 / 100, 0);
                D["H05100_T_1_2_26"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_26"].C = 0;
            }
            if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_14"].C) * 40 / 100, 0);
                D["H05100_T_1_3_26"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_26"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_26"].C = D["H05100_T_1_1_26"].C + D["H05100_T_1_2_26"].C + D["H05100_T_1_3_26"].C;
            }
            else
            {
                if (D["H05100_T_1_4_7"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_7"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_14"].C * 90 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_14"].C) * 40 / 100, 0);
                    D["H05100_T_1_4_26"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_26"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_27"].C = D["H05222_T_1_4_27"].C;
            }
            else
            {
                D["H05100_T_1_1_27"].C = 0;
            }
            // From row 27 on, type 2 is the higher-rate member. Its row 15 is weighted at 80
            // percent, and the rest of row 13, type 1 included, at the partner's rate, here 70 for
            // type 3. Type 1 now counts among the others, at least one of which must be nonzero.
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_9"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_15"].C) * 70 / 100, 0);
                D["H05100_T_1_2_27"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_27"].C = 0;
            }
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_9"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_15"].C) * 70 / 100, 0);
                D["H05100_T_1_3_27"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_27"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_27"].C = D["H05100_T_1_1_27"].C + D["H05100_T_1_2_27"].C + D["H05100_T_1_3_27"].C;
            }
            else
            {
                if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_9"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_15"].C) * 70 / 100, 0);
                    D["H05100_T_1_4_27"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_27"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_28"].C = D["H05222_T_1_4_28"].C;
            }
            else
            {
                D["H05100_T_1_1_28"].C = 0;
            }
            // Row 28 pairs types 2 and 4 and weights the remainder at 60 percent.
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_15"].C) * 60 / 100, 0);
                D["H05100_T_1_2_28"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_28"].C = 0;
            }
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_15"].C) * 60 / 100, 0);
                D["H05100_T_1_3_28"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_28"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_28"].C = D["H05100_T_1_1_28"].C + D["H05100_T_1_2_28"].C + D["H05100_T_1_3_28"].C;
            }
            else
            {
                if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_15"].C) * 60 / 100, 0);
                    D["H05100_T_1_4_28"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_28"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_29"].C = D["H05222_T_1_4_29"].C;
            }
            else
            {
                D["H05100_T_1_1_29"].C = 0;
            }
            // Row 29 pairs types 2 and 5 and weights the remainder at 50 percent.
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_15"].C) * 50 / 100, 0);
                D["H05100_T_1_2_29"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_29"].C = 0;
            }
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_15"].C) * 50 / 100, 0);
                D["H05100_T_1_3_29"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_29"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_29"].C = D["H05100_T_1_1_29"].C + D["H05100_T_1_2_29"].C + D["H05100_T_1_3_29"].C;
            }
            else
            {
                if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_15"].C) * 50 / 100, 0);
                    D["H05100_T_1_4_29"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_29"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_30"].C = D["H05222_T_1_4_30"].C;
            }
            else
            {
                D["H05100_T_1_1_30"].C = 0;
            }
            // Row 30 pairs types 2 and 6 and weights the remainder at 40 percent.
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_15"].C) * 40 / 100, 0);
                D["H05100_T_1_2_30"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_30"].C = 0;
            }
            if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_15"].C) * 40 / 100, 0);
                D["H05100_T_1_3_30"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_30"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_30"].C = D["H05100_T_1_1_30"].C + D["H05100_T_1_2_30"].C + D["H05100_T_1_3_30"].C;
            }
            else
            {
                if (D["H05100_T_1_4_8"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_8"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_15"].C * 80 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_15"].C) * 40 / 100, 0);
                    D["H05100_T_1_4_30"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_30"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_31"].C = D["H05222_T_1_4_31"].C;
            }
            else
            {
                D["H05100_T_1_1_31"].C = 0;
            }
            // Rows 31 to 33 keep type 3 as the higher-rate member and weight its row 16 at 70
            // percent. Row 31 pairs it with type 4 and weights the remainder, types 1 and 2
            // included, at 60.
            if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_16"].C) * 60 / 100, 0);
                D["H05100_T_1_2_31"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_31"].C = 0;
            }
            if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_16"].C) * 60 / 100, 0);
                D["H05100_T_1_3_31"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_31"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_31"].C = D["H05100_T_1_1_31"].C + D["H05100_T_1_2_31"].C + D["H05100_T_1_3_31"].C;
            }
            else
            {
                if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_10"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_11"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_16"].C) * 60 / 100, 0);
                    D["H05100_T_1_4_31"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_31"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_32"].C = D["H05222_T_1_4_32"].C;
            }
            else
            {
                D["H05100_T_1_1_32"].C = 0;
            }
            // Row 32 pairs types 3 and 5 and weights the remainder at 50 percent.
            if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_16"].C) * 50 / 100, 0);
                D["H05100_T_1_2_32"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_32"].C = 0;
            }
            if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_16"].C) * 50 / 100, 0);
                D["H05100_T_1_3_32"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_32"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_32"].C = D["H05100_T_1_1_32"].C + D["H05100_T_1_2_32"].C + D["H05100_T_1_3_32"].C;
            }
            else
            {
                if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_16"].C) * 50 / 100, 0);
                    D["H05100_T_1_4_32"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_32"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_33"].C = D["H05222_T_1_4_33"].C;
            }
            else
            {
                D["H05100_T_1_1_33"].C = 0;
            }
            // Row 33 pairs types 3 and 6 and weights the remainder at 40 percent.
            if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_16"].C) * 40 / 100, 0);
                D["H05100_T_1_2_33"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_33"].C = 0;
            }
            if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_16"].C) * 40 / 100, 0);
                D["H05100_T_1_3_33"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_33"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_33"].C = D["H05100_T_1_1_33"].C + D["H05100_T_1_2_33"].C + D["H05100_T_1_3_33"].C;
            }
            else
            {
                if (D["H05100_T_1_4_9"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_9"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_10"].C != 0 || D["H05100_T_1_4_11"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_16"].C * 70 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_16"].C) * 40 / 100, 0);
                    D["H05100_T_1_4_33"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_33"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_34"].C = D["H05222_T_1_4_34"].C;
            }
            else
            {
                D["H05100_T_1_1_34"].C = 0;
            }
            // Rows 34 and 35 weight type 4's row 17 at 60 percent. Row 34 pairs type 4 with type 5
            // and weights the rest at 50.
            if (D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_10"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_17"].C * 60 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_17"].C) * 50 / 100, 0);
                D["H05100_T_1_2_34"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_34"].C = 0;
            }
            if (D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_10"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_12"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_17"].C * 60 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_17"].C) * 50 / 100, 0);
                D["H05100_T_1_3_34"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_34"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_34"].C = D["H05100_T_1_1_34"].C + D["H05100_T_1_2_34"].C + D["H05100_T_1_3_34"].C;
            }
            else
            {
                if (D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_10"].C + D["H05100_T_1_4_11"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_12"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_17"].C * 60 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_17"].C) * 50 / 100, 0);
                    D["H05100_T_1_4_34"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_34"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_35"].C = D["H05222_T_1_4_35"].C;
            }
            else
            {
                D["H05100_T_1_1_35"].C = 0;
            }
            // Row 35 pairs types 4 and 6 and weights the remainder at 40 percent.
            if (D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_10"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_17"].C * 60 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_17"].C) * 40 / 100, 0);
                D["H05100_T_1_2_35"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_35"].C = 0;
            }
            if (D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_10"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_17"].C * 60 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_17"].C) * 40 / 100, 0);
                D["H05100_T_1_3_35"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_35"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_35"].C = D["H05100_T_1_1_35"].C + D["H05100_T_1_2_35"].C + D["H05100_T_1_3_35"].C;
            }
            else
            {
                if (D["H05100_T_1_4_10"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_10"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_11"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_17"].C * 60 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_17"].C) * 40 / 100, 0);
                    D["H05100_T_1_4_35"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_35"].C = 0;
                }
            }
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_36"].C = D["H05222_T_1_4_36"].C;
            }
            else
            {
                D["H05100_T_1_1_36"].C = 0;
            }
            // Row 36, the last pair, weights type 5's row 18 at 50 percent and everything else,
            // type 6 included, at 40 percent.
            if (D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_11"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_2_18"].C * 50 / 100, 0) + Utility.RoundDown((D["H05100_T_1_2_13"].C - D["H05100_T_1_2_18"].C) * 40 / 100, 0);
                D["H05100_T_1_2_36"].C = D["H05100_T_1_2_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_2_4"].C * weightedTax / D["H05100_T_1_2_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_2_36"].C = 0;
            }
            if (D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_11"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0))
            {
                decimal weightedTax = Utility.RoundDown(D["H05100_T_1_3_18"].C * 50 / 100, 0) + Utility.RoundDown((D["H05100_T_1_3_13"].C - D["H05100_T_1_3_18"].C) * 40 / 100, 0);
                D["H05100_T_1_3_36"].C = D["H05100_T_1_3_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_3_4"].C * weightedTax / D["H05100_T_1_3_13"].C, 0);
            }
            else
            {
                D["H05100_T_1_3_36"].C = 0;
            }
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_36"].C = D["H05100_T_1_1_36"].C + D["H05100_T_1_2_36"].C + D["H05100_T_1_3_36"].C;
            }
            else
            {
                if (D["H05100_T_1_4_11"].C != 0 && D["H05100_T_1_4_12"].C != 0 && D["H05100_T_1_4_6"].C != 0 && (D["H05100_T_1_4_11"].C + D["H05100_T_1_4_12"].C) / D["H05100_T_1_4_6"].C >= 0.75m && (D["H05100_T_1_4_7"].C != 0 || D["H05100_T_1_4_8"].C != 0 || D["H05100_T_1_4_9"].C != 0 || D["H05100_T_1_4_10"].C != 0))
                {
                    decimal weightedTax = Utility.RoundDown(D["H05100_T_1_4_18"].C * 50 / 100, 0) + Utility.RoundDown((D["H05100_T_1_4_13"].C - D["H05100_T_1_4_18"].C) * 40 / 100, 0);
                    D["H05100_T_1_4_36"].C = D["H05100_T_1_4_13"].C == 0 ? 0 : Utility.RoundDown(D["H05100_T_1_4_4"].C * weightedTax / D["H05100_T_1_4_13"].C, 0);
                }
                else
                {
                    D["H05100_T_1_4_36"].C = 0;
                }
            }
            // T_1_1_37 is copied before the choice below and is used only when the flag is 1.
            if (D["K01000_T_1_1_27"].I == (int)_90904._10.Jigyoyou)
            {
                D["H05100_T_1_1_37"].C = D["H05222_T_1_4_37"].C;
            }
            else
            {
                D["H05100_T_1_1_37"].C = 0;
            }
            // Row 37 takes the largest T_1_4 value among rows 20 to 36, starting from row 20.
            // Example: 8,600 in row 20, 9,000 in rows 21 and 22, and less elsewhere give maxRow
            // 21. If every value is 0, maxRow stays 20.
            decimal maxAmount = D["H05100_T_1_4_20"].C;
            int maxRow = 20;
            {
                int row = 21;
                // The loop covers rows 21 through 36 inclusive. Keys are built as H05100_T_1_4_
                // plus the row number, so all those rows must keep that naming.
                for (; !(row > 36); row++)
                {
                    // The strict less-than keeps the earliest row on a tie, which is why row 21
                    // wins in the example above.
                    if (maxAmount < D["H05100_T_1_4_" + row.ToString()].C)
                    {
                        maxAmount = D["H05100_T_1_4_" + row.ToString()].C;
                        maxRow = row;
                    }
                }
            }
            // The T_1_2 and T_1_3 values for row 37 come from the row picked on T_1_4, not from
            // each series' own largest. With the flag at 1, that pick rests on the summed series.
            D["H05100_T_1_2_37"].C = D["H05100_T_1_2_" + maxRow.ToString()].C;
            D["H05100_T_1_3_37"].C = D["H05100_T_1_3_" + maxRow.ToString()].C;
            // Flag 1 rebuilds T_1_4_37 as the sum of the three series at row 37. That adds
            // T_1_1_37, which is not a T_1_1 value of the chosen row, so the sum can differ from
            // maxAmount.
            if (D["H05100_T_2_1_3"].C == 1)
            {
                D["H05100_T_1_4_37"].C = D["H05100_T_1_1_37"].C + D["H05100_T_1_2_37"].C + D["H05100_T_1_3_37"].C;
            }
            else
            {
                // Flag 0 stores maxAmount, the T_1_4 value of the chosen row.
                D["H05100_T_1_4_37"].C = maxAmount;
            }
        }
        #endregion


        #region SetFieldAttribute
        /// <summary>
        /// Sets attribute A on Item_, except that a DisabledWhiteStyle request leaves a field that
        /// is already Disabled unchanged. Every other request, Normal included, is applied as
        /// given. Calculate calls it only at its start, before any value is written.
        /// </summary>
        private void SetFieldAttribute(DataItem Item_, FieldAttribute Value_)
        {
            if (Item_.A == FieldAttribute.Disabled && Value_ == FieldAttribute.DisabledWhiteStyle) return;
            Item_.A = Value_;
        }
        #endregion
    }

}
