/*
 * Recomputes the K01000 form's derived fields each time Calculate runs. It sets the filing
 * category code, switches fields between Input and Display, moves name fields by the T_1_1_28
 * flag, and turns era texts into era codes. From the end date of the tax period it then derives a
 * second date range: start in T_2_1_1 to T_2_1_3, end in T_2_1_4 to T_2_1_6, plus their era
 * strings. It finishes with a month count for the tax or interim period. Later blocks read fields
 * written by earlier ones, so their order matters, and CalcEndDay supplies month lengths for both
 * range calculations.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// Holds no state: every value is read from and written back to the DataManager passed to
    /// Calculate.
    /// </summary>
    public class CalculateK01000 : ICalculate
    {
        #region インターフェイスでの要求プロパティ
        public string FormName
        {
            get
            {
                return "K01000";
            }
        }
        #endregion

        #region インターフェイスでの要求メソッド
        #region Calculate
        /// <summary>
        ///     コントローラーでEvent_ValueChangedEvent処理時に呼ばれるメソッド
        /// </summary>
        /// <remarks>
        ///     申告書ごとに記述すること
        ///     値（Value）の代入をしていないもののチェックを入れています
        /// </remarks>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            //中間申告のときは申告区分コードを2に、それ以外は1とする
            D["X_SHINKOKUKBNkubunCD"].C = D["K01000_T_1_1_14"].C + Decimal.One;

            // When T_1_1_28 is zero, T_1_1_29 becomes Input and is forced to zero. Otherwise it is
            // only switched to Display and keeps its value.
            if (D["K01000_T_1_1_28"].C == Decimal.Zero)
            {
                D["K01000_T_1_1_29"].A = FieldAttribute.Input;
                D["K01000_T_1_1_29"].C = Decimal.Zero;
            }
            else
            {
                D["K01000_T_1_1_29"].A = FieldAttribute.Display;
            }

            // Forces T_5_1_1 to Input and 0 for the interim and 更正の請求 categories, when sales are
            // at most 10,000,000, or when T_1_1_31 is 0. It must run before the next block, which
            // reads the value it may have zeroed.
            if ((D["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuKubunCD.中間 || D["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuKubunCD.更正の請求) ||
                D["K01000_T_1_1_25"].C <= 10000000 || D["K01000_T_1_1_31"].I == 0)
            {
                D["K01000_T_5_1_1"].A = FieldAttribute.Input;
                D["K01000_T_5_1_1"].I = 0;
            }
            else
            {
                D["K01000_T_5_1_1"].A = FieldAttribute.Display;
            }

            // If neither flag is 1 but they are not both 0, for example a value of 2, T_5_1_3
            // keeps whatever attribute it already had.
            if (D["K01000_T_1_1_26"].I == 1 || D["K01000_T_5_1_1"].I == 1)
            {
                D["K01000_T_5_1_3"].A = FieldAttribute.Input;
            }
            else if (D["K01000_T_1_1_26"].I == 0 && D["K01000_T_5_1_1"].I == 0)
            {
                D["K01000_T_5_1_3"].A = FieldAttribute.Display;
            }

            D["X_KAZEIKIKANFROMera"].C = Utility.GengoNo(D["K01000_T_1_1_60"].S);
            D["X_KAZEIKIKANTOera"].C = Utility.GengoNo(D["K01000_T_1_1_61"].S);
            D["X_TYUKANKIKANFROMera"].C = Utility.GengoNo(D["K01000_T_1_1_62"].S);
            D["X_TYUKANKIKANTOera"].C = Utility.GengoNo(D["K01000_T_1_1_63"].S);

            // Gives 1 when the FROM era code is 5 and its year is above 5, or is year 5 with month
            // 10 or later. For example, era 5, year 5, month 9 gives 0.
            D["K01000_T_6_1_3"].I = D["X_KAZEIKIKANFROMera"].I == 5 && D["X_KAZEIKIKANFROMyy"].I > 5 ||
                (D["X_KAZEIKIKANFROMera"].I == 5 && D["X_KAZEIKIKANFROMyy"].I == 5 && D["X_KAZEIKIKANFROMmm"].I >= 10) ? 1 : 0;

            //課税資産譲渡高（税込み）が5,000万円以下の場合は編集有効、そうでないとき編集無効
            if ((D["K01000_T_1_1_25"].C <= 50000000 && D["K01000_T_6_1_3"].I != 1) || D["K01000_T_5_1_1"].I == 1)
            {
                D["K01000_T_6_1_1"].A = FieldAttribute.Input;
                // An Input field that holds 1 is reset to 0, while any other value is kept.
                if (D["K01000_T_6_1_1"].I == 1)
                    D["K01000_T_6_1_1"].I = 0;
                D["K01000_T_6_1_2"].A = FieldAttribute.Input;
                if (D["K01000_T_6_1_2"].I == 1)
                    D["K01000_T_6_1_2"].I = 0;
            }
            else
            {
                D["K01000_T_6_1_1"].A = FieldAttribute.Display;
                D["K01000_T_6_1_2"].A = FieldAttribute.Display;
            }

            //「個人経由で申告」の場合は法人氏名をブランク、個人事業者の氏名【フリガナ】をクリア
            //「法人経由で申告」の場合は納税者の氏名と法人代表者の氏名を移送する
            if (D["K01000_T_1_1_28"].C == Decimal.Zero)
            {
                // With T_1_1_28 zero, T_1_1_8 and T_1_1_9 go to the taxpayer name fields and
                // T_1_1_11 and T_1_1_12 to the representative fields. The else branch shifts each
                // pair one slot up and blanks the representative.
                D["X_NOZEISHAYAGOKN"].S = "";
                D["X_NOZEISHAYAGO"].S = "";
                D["X_NOZEISHANMKN"].S = D["K01000_T_1_1_8"].S;
                D["X_NOZEISHANM"].S = D["K01000_T_1_1_9"].S;
                D["X_DAIHYONMKN"].S = D["K01000_T_1_1_11"].S;
                D["X_DAIHYONM"].S = D["K01000_T_1_1_12"].S;
            }
            else
            {
                D["X_NOZEISHAYAGOKN"].S = D["K01000_T_1_1_8"].S;
                D["X_NOZEISHAYAGO"].S = D["K01000_T_1_1_9"].S;
                D["X_NOZEISHANMKN"].S = D["K01000_T_1_1_11"].S;
                D["X_NOZEISHANM"].S = D["K01000_T_1_1_12"].S;
                D["X_DAIHYONMKN"].S = "";
                D["X_DAIHYONM"].S = "";
            }

            // When T_1_1_31 is non-zero, T_1_1_32 is cleared, so the later "一月ごと" tests fail and
            // the non-monthly paths are taken.
            D["X_KAZEIKIKANTOKUREI"].C = D["K01000_T_1_1_31"].C;
            if (D["K01000_T_1_1_31"].C == 0)
            {
                D["K01000_T_1_1_32"].A = FieldAttribute.Display;
            }
            else
            {
                D["K01000_T_1_1_32"].A = FieldAttribute.Input;
                D["K01000_T_1_1_32"].S = "";
            }

            // For final and amended-final returns the interim date fields become Input; every
            // other category gets Display.
            if (D["X_SHINKOKUKBNkubunCD"].C == (int)ShinkokuKubunCD.確定 || D["X_SHINKOKUKBNkubunCD"].C == (int)ShinkokuKubunCD.修正確定)
            {
                D["K01000_T_1_1_62"].A = FieldAttribute.Input;
                D["K01000_T_1_1_63"].A = FieldAttribute.Input;
                D["X_TYUKANKIKANFROMyy"].A = FieldAttribute.Input;
                D["X_TYUKANKIKANFROMmm"].A = FieldAttribute.Input;
                D["X_TYUKANKIKANFROMdd"].A = FieldAttribute.Input;
                D["X_TYUKANKIKANTOyy"].A = FieldAttribute.Input;
                D["X_TYUKANKIKANTOmm"].A = FieldAttribute.Input;
                D["X_TYUKANKIKANTOdd"].A = FieldAttribute.Input;
            }
            else
            {
                D["K01000_T_1_1_62"].A = FieldAttribute.Display;
                D["K01000_T_1_1_63"].A = FieldAttribute.Display;
                D["X_TYUKANKIKANFROMyy"].A = FieldAttribute.Display;
                D["X_TYUKANKIKANFROMmm"].A = FieldAttribute.Display;
                D["X_TYUKANKIKANFROMdd"].A = FieldAttribute.Display;
                D["X_TYUKANKIKANTOyy"].A = FieldAttribute.Display;
                D["X_TYUKANKIKANTOmm"].A = FieldAttribute.Display;
                D["X_TYUKANKIKANTOdd"].A = FieldAttribute.Display;
            }

            if (D["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuKubunCD.確定 || D["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuKubunCD.修正確定)
            {
                D["X_TYUKANKIKANFROMera"].C = 0;
            }

            // Because the attributes were just set above, these clears take effect only for final
            // and amended-final returns. The interim dates are wiped together with their era
            // codes.
            if (D["K01000_T_1_1_62"].A != FieldAttribute.Display)
                D["K01000_T_1_1_62"].S = "";
            if (D["X_TYUKANKIKANFROMyy"].A != FieldAttribute.Display)
                D["X_TYUKANKIKANFROMyy"].C = 0;
            if (D["X_TYUKANKIKANFROMmm"].A != FieldAttribute.Display)
                D["X_TYUKANKIKANFROMmm"].C = 0;
            if (D["X_TYUKANKIKANFROMdd"].A != FieldAttribute.Display)
                D["X_TYUKANKIKANFROMdd"].C = 0;

            if (D["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuKubunCD.確定 || D["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuKubunCD.修正確定)
            {
                D["X_TYUKANKIKANTOera"].C = 0;
            }

            if (D["K01000_T_1_1_63"].A != FieldAttribute.Display)
                D["K01000_T_1_1_63"].S = "";
            if (D["X_TYUKANKIKANTOyy"].A != FieldAttribute.Display)
                D["X_TYUKANKIKANTOyy"].C = 0;
            if (D["X_TYUKANKIKANTOmm"].A != FieldAttribute.Display)
                D["X_TYUKANKIKANTOmm"].C = 0;
            if (D["X_TYUKANKIKANTOdd"].A != FieldAttribute.Display)
                D["X_TYUKANKIKANTOdd"].C = 0;

            // The submission era code is 5 whenever a year is entered, and 0 when the year is
            // zero.
            if (D["X_TEISYUTSUDAYyy"].C != Decimal.Zero)
            {
                D["X_TEISYUTSUDAYera"].C = 5;
            }
            else
            {
                D["X_TEISYUTSUDAYera"].C = 0;
            }

            // An end date up to era 4, year 31, 29 April keeps era 4's short string. Any other
            // date, including 30 April, gets era 5's.
            if (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C <= 03 ||
                (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C == 04 && D["X_KAZEIKIKANTOdd"].C <= 29))
            {
                D["K01000_T_2_1_60"].S = Utility.GengoShortString(4);
            }
            else
            {
                D["K01000_T_2_1_60"].S = Utility.GengoShortString(5);
            }

            // The start year of the derived range: an end of era 4, year 31, 30 April gives 31 -
            // 30 = 1. A 31 December end gives year + 1, and any other date keeps the same year.
            if (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C == 04 && D["X_KAZEIKIKANTOdd"].C == 30)
            {
                D["K01000_T_2_1_1"].C = D["X_KAZEIKIKANTOyy"].C - 30;
            }
            else if (D["X_KAZEIKIKANTOmm"].C == 12 && D["X_KAZEIKIKANTOdd"].C == 31)
            {
                D["K01000_T_2_1_1"].C = D["X_KAZEIKIKANTOyy"].C + 1;
            }
            else
            {
                D["K01000_T_2_1_1"].C = D["X_KAZEIKIKANTOyy"].C;
            }

            // The last day is computed with the TO era text, so February follows that era's
            // leap-year rule.
            Decimal EndDay = CalcEndDay(D["X_KAZEIKIKANTOyy"].C, D["X_KAZEIKIKANTOmm"].C, D["K01000_T_1_1_61"].S);

            // An end on the month's last day makes the range start on the 1st of the next month,
            // with 12 wrapping to 1. Otherwise it starts the next day in the same month, for
            // example day 15 gives day 16.
            if (D["X_KAZEIKIKANTOdd"].C == EndDay)
            {
                D["K01000_T_2_1_2"].C = D["X_KAZEIKIKANTOmm"].C >= 12 ? 1 : D["X_KAZEIKIKANTOmm"].C + 1;
                D["K01000_T_2_1_3"].C = 1;
            }
            else
            {
                D["K01000_T_2_1_2"].C = D["X_KAZEIKIKANTOmm"].C;
                D["K01000_T_2_1_3"].C = D["X_KAZEIKIKANTOdd"].C + 1;
            }

            // Chooses era 4's string for the range end when T_1_1_31 is zero and the end date is
            // early enough. The cut-off is 31 March of era 4, year 31 for "一月ごと", and January of
            // that year for the other case.
            if (D["K01000_T_1_1_31"].C == Decimal.Zero && D["K01000_T_1_1_32"].S == "一月ごと" &&
                (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C <= 02 ||
                (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C == 03 && D["X_KAZEIKIKANTOdd"].C <= 31)) ||
                D["K01000_T_1_1_31"].C == Decimal.Zero && D["K01000_T_1_1_32"].S != "一月ごと" &&
                D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C <= 01)
            {
                D["K01000_T_2_1_61"].S = Utility.GengoShortString(4);
            }
            else
            {
                D["K01000_T_2_1_61"].S = Utility.GengoShortString(5);
            }

            if (D["K01000_T_1_1_31"].C == 1)
            {
                //課税期間特例で1年間の課税期間を短縮するとき
                if (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C <= 03 ||
                    (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C == 04 && D["X_KAZEIKIKANTOdd"].C <= 30))
                {
                    // With T_1_1_31 equal to 1 and an end up to 30 April of era 4, year 31, the
                    // year becomes 31 - 29 = 2. Later dates get year + 1.
                    D["K01000_T_2_1_4"].C = D["X_KAZEIKIKANTOyy"].C - 29;
                }
                else
                {
                    D["K01000_T_2_1_4"].C = D["X_KAZEIKIKANTOyy"].C + 1;
                }
            }
            else
            {
                if (D["K01000_T_1_1_32"].S == "一月ごと")
                {
                    if (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C == 04 && D["X_KAZEIKIKANTOdd"].C <= 30)
                    {
                        D["K01000_T_2_1_4"].C = D["X_KAZEIKIKANTOyy"].C - 30;
                    }
                    else
                    {
                        // In the monthly case, a start in December after the 1st rolls the end
                        // year forward by one.
                        D["K01000_T_2_1_4"].C = D["K01000_T_2_1_2"].C == 12 && D["K01000_T_2_1_3"].C > 1 ?
                        D["K01000_T_2_1_1"].C + 1 : D["K01000_T_2_1_1"].C;
                    }
                }
                else
                {
                    if (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C >= 02 && D["X_KAZEIKIKANTOmm"].C <= 03 ||
                        (D["X_KAZEIKIKANTOera"].C == 4 && D["X_KAZEIKIKANTOyy"].C == 31 && D["X_KAZEIKIKANTOmm"].C == 04 && D["X_KAZEIKIKANTOdd"].C <= 30))
                    {
                        D["K01000_T_2_1_4"].C = D["X_KAZEIKIKANTOyy"].C - 30;
                    }
                    else
                    {
                        // A start on the 1st ends two months later and any other day three months
                        // later. The year rolls over when that passes month 12, for example start
                        // month 11 gives 11 + 2 = 13 > 12.
                        if (D["K01000_T_2_1_3"].C == 1)
                        {
                            D["K01000_T_2_1_4"].C = D["K01000_T_2_1_2"].C + 2 > 12 ? D["K01000_T_2_1_1"].C + 1 : D["K01000_T_2_1_1"].C;
                        }
                        else
                        {
                            D["K01000_T_2_1_4"].C = D["K01000_T_2_1_2"].C + 3 > 12 ? D["K01000_T_2_1_1"].C + 1 : D["K01000_T_2_1_1"].C;
                        }
                    }
                }
            }

            if (D["K01000_T_1_1_31"].I == 1)
            {
                // With T_1_1_31 equal to 1, the range ends in the same month number as the tax
                // period's end.
                D["K01000_T_2_1_5"].C = D["X_KAZEIKIKANTOmm"].C;
            }
            else
            {
                if (D["K01000_T_1_1_32"].S == "一月ごと")
                {
                    // Monthly: a start on the 1st ends in the same month. A later start ends in
                    // the next month, with 12 wrapping to 1.
                    D["K01000_T_2_1_5"].C = D["K01000_T_2_1_3"].C <= 1 ?
                        D["K01000_T_2_1_2"].C : D["K01000_T_2_1_2"].C + 1 > 12 ? 1 :
                        D["K01000_T_2_1_2"].C + 1;
                }
                else
                {
                    // A start on the 1st in month 11 gives 13 - 12 = 1. A start on the 15th in
                    // month 11 gives 14 - 12 = 2.
                    D["K01000_T_2_1_5"].C = D["K01000_T_2_1_3"].C <= 1 ?
                        D["K01000_T_2_1_2"].C + 2 > 12 ? D["K01000_T_2_1_2"].C + 2 - 12 : D["K01000_T_2_1_2"].C + 2 :
                        D["K01000_T_2_1_2"].C + 3 > 12 ? D["K01000_T_2_1_2"].C + 3 - 12 : D["K01000_T_2_1_2"].C + 3;
                }
            }

            // T_2_1_4 and T_2_1_5 must already be final here, because they set the month length
            // used as the cap below.
            Decimal EndDayNow = CalcEndDay(D["K01000_T_2_1_4"].C, D["K01000_T_2_1_5"].C, D["K01000_T_2_1_61"].S);

            // The end day is the month's last day when the range starts on the 1st. Otherwise it
            // is the start day minus one, capped at the month length: start 31 in a 30-day month
            // gives 30.
            D["K01000_T_2_1_6"].C = D["K01000_T_2_1_3"].C == 1 ? EndDayNow :
                D["K01000_T_2_1_3"].C - 1 > EndDayNow ? EndDayNow : D["K01000_T_2_1_3"].C - 1;

            // Above 50,000,000 of sales, T_1_1_26 is reset through SS when it is 1. T_1_1_39
            // becomes Display when T_1_1_26 reads 0.
            if (D["K01000_T_1_1_25"].C > 50000000)
            {
                if (D["K01000_T_1_1_26"].I == 1)
                    D["K01000_T_1_1_26"].SS = "0";
                if (D["K01000_T_1_1_26"].I == 0)
                    D["K01000_T_1_1_39"].A = FieldAttribute.Display;
            }

            // The number heading text follows the T_1_1_28 flag: zero gives the 法人 label, any
            // other value the 個人 label.
            if (D["K01000_T_1_1_28"].I == 0)
            {
                D["K01000_T_1_1_41"].S = "法    人    番    号";
            }
            else
            {
                D["K01000_T_1_1_41"].S = "個    人    番    号";
            }

            D["X_HOJINKOJINKUBUN"].I = D["K01000_T_1_1_28"].I;

            #region 課税期間数の取得
            //課税期間数の取得
            decimal x = 0;
            ShinkokuKubunCD K01000_SHINKOKU_KUBUN = Shohi35.UtilityShohi.GetShinkokuKubun(D);
            // Final and amended-final returns count months over the tax period fields with a cap
            // of 12. All other categories use the interim fields with a cap of 6.
            string TYUKAN_PRE = K01000_SHINKOKU_KUBUN == ShinkokuKubunCD.確定 || K01000_SHINKOKU_KUBUN == ShinkokuKubunCD.修正確定 ? "X_KAZEIKIKAN" : "X_TYUKANKIKAN";
            int TYUKAN_KIKAN_LIMIT = K01000_SHINKOKU_KUBUN == ShinkokuKubunCD.確定 || K01000_SHINKOKU_KUBUN == ShinkokuKubunCD.修正確定 ? 12 : 6;
            //計算 TOyy - FromYy のこと
            x = ((int)D[TYUKAN_PRE + "TOyy"].C + (D[TYUKAN_PRE + "TOera"].S == D[TYUKAN_PRE + "FROMera"].S ? 0 : 30)) - D[TYUKAN_PRE + "FROMyy"].C;
            x = x * 12 + (D[TYUKAN_PRE + "TOmm"].C - D[TYUKAN_PRE + "FROMmm"].C);
            // The count gains one when the TO day is on or after the FROM day, so the example
            // above becomes 12. Negative totals become zero before the cap applies.
            x = Utility.NegativeToZero(x + ((D[TYUKAN_PRE + "TOdd"].C >= D[TYUKAN_PRE + "FROMdd"].C) ? 1 : 0));/*課税期間数に＋１*/
            x = x > TYUKAN_KIKAN_LIMIT ? TYUKAN_KIKAN_LIMIT : x;
            //最後の行 課税期間数
            D["K01000_T_1_1_35"].C = (D[TYUKAN_PRE + "TOdd"].C == 0) ? 0 : x;
            #endregion
        }
        #endregion
        #endregion

        #region メソッド
        #region 課税期間の終了日を計算する
        /// <summary>
        /// Returns the month length for year Ye_ and month Mo_. A year of zero or less gives 0. Any
        /// month not in the 31- or 30-day lists, including 2, takes the leap-year test: the year
        /// plus 2018 for "令", or plus 1988 for any other era text. For example, year 2 with "令"
        /// gives 2020, a leap year, so 29.
        /// </summary>
        public static decimal CalcEndDay(decimal Ye_, decimal Mo_, string Er_ = "平")
        {
            if (Ye_ <= 0)
                return 0;
            else if (Mo_ == 1 || Mo_ == 3 || Mo_ == 5 || Mo_ == 7 || Mo_ == 8 || Mo_ == 10 || Mo_ == 12)
                return 31;
            else if (Mo_ == 4 || Mo_ == 6 || Mo_ == 9 || Mo_ == 11)
                return 30;
            else
            {
                int Ye = (int)Ye_;
                Ye += (Er_ == "令" ? 2018 : 1988);
                if (System.DateTime.IsLeapYear(Ye))
                    return 29;
                else
                    return 28;
            }
        }
        #endregion
        #endregion
    }
}
