/*
 * Recomputes the KYOTEI form's derived fields. It fixes the filing category code, moves the name
 * fields by the T_1_1_28 flag, and turns four era texts into codes. Where fields carry the MyCalc
 * attribute, it counts the months between two dates and grades the monthly average of T_3_1_10
 * into a code, which T_3_1_12 then maps to another number.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// Holds no state and writes only into the DataManager passed to Calculate.
    /// </summary>
    public class CalculateKYOTEI : ICalculate
    {
        #region インターフェイスでの要求プロパティ
        public string FormName
        {
            get
            {
                return "KYOTEI";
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
            //特例による届出書の時は申告区分コードを27とする
            D["X_SHINKOKUKBNkubunCD"].C = (int)ShinkokuKubunCD.申告不要等;

            if (D["K01000_T_1_1_28"].C == Decimal.Zero)
            {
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

            // T_3_1_1 and T_3_1_5 must be set before the month count, which compares them to
            // decide on the 30-year shift.
            D["X_KAZEIKIKANFROMera"].C = Utility.GengoNo(D["K01000_T_1_1_60"].S);
            D["X_KAZEIKIKANTOera"].C = Utility.GengoNo(D["K01000_T_1_1_61"].S);
            D["K01000_T_3_1_1"].C = Utility.GengoNo(D["K01000_T_1_1_65"].S);
            D["K01000_T_3_1_5"].C = Utility.GengoNo(D["K01000_T_1_1_66"].S);

            Decimal x = 0;
            // The month count is written only while T_3_1_9 has the MyCalc attribute, so any other
            // attribute keeps the value already there.
            if (D["K01000_T_3_1_9"].A == FieldAttribute.MyCalc)
            {
                x = D["K01000_T_3_1_6"].C;
                if (D["K01000_T_3_1_1"].C != D["K01000_T_3_1_5"].C)
                {
                    x += 30;
                }
                // For example, year 1, month 4 to year 2, month 3 in the same era gives (2 - 1) *
                // 12 + (3 - 4) = 11. A day 8 on or after day 4 adds one, giving 12.
                x = (x - D["K01000_T_3_1_2"].C) * 12 + (D["K01000_T_3_1_7"].C - D["K01000_T_3_1_3"].C);

                if (D["K01000_T_3_1_8"].C != 0)
                {
                    D["K01000_T_3_1_9"].C = Utility.NegativeToZero(
                        D["K01000_T_3_1_8"].C >= D["K01000_T_3_1_4"].C ?
                        x + 1 : x);
                }
                else
                {
                    D["K01000_T_3_1_9"].C = 0;
                }
            }

            if (D["K01000_T_3_1_11"].A == FieldAttribute.MyCalc)
            {
                // A zero month count gives code 0 directly, which also keeps the division below
                // from dividing by zero.
                if (D["K01000_T_3_1_9"].C == 0)
                {
                    D["K01000_T_3_1_11"].C = 0;
                }
                else
                {
                    x = Utility.RoundDown(D["K01000_T_3_1_10"].C / D["K01000_T_3_1_9"].C, 0);
                    // The average is rounded down, then compared with 4,000,000, then 1,000,000 /
                    // 3, then 240,000 / 6. For example, 6,000,000 over 12 months gives 500,000,
                    // which makes 1,500,000 > 1,000,000 and so code 3.
                    D["K01000_T_3_1_11"].C = (x > 4000000) ? 11 : (x * 3 > 1000000) ? 3 : (x * 6 > 240000) ? 1 : 0;
                }
            }

            // Maps code 11 to 1, 3 to 3, 1 to 6, and any other value to 0.
            D["K01000_T_3_1_12"].C = (D["K01000_T_3_1_11"].C == 11) ? 1 : (D["K01000_T_3_1_11"].C == 3) ? 3 :
                (D["K01000_T_3_1_11"].C == 1) ? 6 : 0;

            if (D["K01000_T_1_1_28"].C == 0)
            {
                D["K01000_T_1_1_41"].S = "法    人    番    号";
            }
            else
            {
                D["K01000_T_1_1_41"].S = "個    人    番    号";
            }

            D["X_HOJINKOJINKUBUN"].C = D["K01000_T_1_1_28"].C;
        }
        #endregion
        #endregion
    }
}
