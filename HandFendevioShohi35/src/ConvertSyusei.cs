/*
 * Prepares a filing for amendment. It changes the field attributes of the four 差引税額 fields to
 * Kingaku and of NSHOHI_T_1_1_5 to Suuchi. It sets four marks to "1" and recomputes 差引税額 (13) and
 * (24) on both S31000 and S33000. Next, it moves K01000_T_1_1_14 and X_SHINKOKUKBNkubunCD on to
 * the next filing type. Last, it clears the submission date and a fixed list of KZDAIR, KZTMP1,
 * KZTMP2 and NSHOHI values.
 */
using System;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    public static class ConvertSyusei
    {
        /// <summary>
        /// 修正申告時に必要な変数を設定
        /// </summary>
        /// <param name="D"></param>
        public static void Execute(DataManager D)
        {
            // Each 差引税额 below is field 11 minus 12 minus 8, or field 22 minus 23 minus 19, on both
            // forms alike. For example, 500000 − 200000 − 100000 gives "200000", and larger
            // deductions give a negative value.
            try
            {
                // フィールド属性を変更する
                D["S31000_T_1_1_13"].A = FieldAttribute.Kingaku;
                D["S31000_T_1_1_24"].A = FieldAttribute.Kingaku;
                D["S33000_T_1_1_13"].A = FieldAttribute.Kingaku;
                D["S33000_T_1_1_24"].A = FieldAttribute.Kingaku;
                D["NSHOHI_T_1_1_5"].A = FieldAttribute.Suuchi;
                
                // 修正点を１にセット
                D["S31000_T_7_1_9"].SS = "1";
                D["S33000_T_7_1_9"].SS = "1";
                D["S31000_T_7_1_10"].SS = "1";
                D["S33000_T_7_1_10"].SS = "1";

                // 「（13）差引税額」
                D["S31000_T_1_1_13"].SS = System.Convert.ToString(
                    D["S31000_T_1_1_11"].C -
                    D["S31000_T_1_1_12"].C -
                    D["S31000_T_1_1_8"].C
                );

                // 「（24）差引税額」
                D["S31000_T_1_1_24"].SS = System.Convert.ToString(
                    D["S31000_T_1_1_22"].C - 
                    D["S31000_T_1_1_23"].C -
                    D["S31000_T_1_1_19"].C
                );

                // 「（13）差引税額」
                D["S33000_T_1_1_13"].SS = System.Convert.ToString(
                    D["S33000_T_1_1_11"].C -
                    D["S33000_T_1_1_12"].C -
                    D["S33000_T_1_1_8"].C
                );

                // 「（24）差引税額」
                D["S33000_T_1_1_24"].SS = System.Convert.ToString(
                    D["S33000_T_1_1_22"].C - 
                    D["S33000_T_1_1_23"].C -
                    D["S33000_T_1_1_19"].C
                );

                // Only the values 0 and 1 move on: 0 becomes 2 with 修正申告, and 1 becomes 3 with
                // 更正の請求. Any other value leaves this field, X_SHINKOKUKBNkubunCD and
                // NSHOHI_T_1_1_3 untouched.
                if (D["K01000_T_1_1_14"].I == 0)
                {
                    D["K01000_T_1_1_14"].SS = "2";
                    // The filing type is stored as the integer value of the enum, in string form.
                    D["X_SHINKOKUKBNkubunCD"].SS = System.Convert.ToString((Int32)ShinkokuKubunCD.修正申告);
                    D["NSHOHI_T_1_1_3"].SS = "3";
                }
                else if (D["K01000_T_1_1_14"].I == 1)
                {
                    D["K01000_T_1_1_14"].SS = "3";
                    D["X_SHINKOKUKBNkubunCD"].SS = System.Convert.ToString((Int32)ShinkokuKubunCD.更正の請求);
                    D["NSHOHI_T_1_1_3"].SS = "3";
                }

                // 提出年月日
                D.DeleteValue("X_TEISYUTSUDAYyy");
                // These deletions run on every call, whichever branch above was taken.
                D.DeleteValue("X_TEISYUTSUDAYmm");
                D.DeleteValue("X_TEISYUTSUDAYdd");

                D.DeleteValue("KZDAIR_T_1_1_2");
                D.DeleteValue("KZDAIR_T_1_1_3");
                D.DeleteValue("KZDAIR_T_1_1_4");

                D.DeleteValue("KZTMP1_T_1_1_36");
                D.DeleteValue("KZTMP1_T_1_1_37");
                D.DeleteValue("KZTMP1_T_1_1_38");

                D.DeleteValue("KZTMP2_T_1_1_36");
                D.DeleteValue("KZTMP2_T_1_1_37");
                D.DeleteValue("KZTMP2_T_1_1_38");

                // NSHOHI
                D.DeleteValue("NSHOHI_T_1_1_6");
                D.DeleteValue("NSHOHI_T_1_1_11");
                D.DeleteValue("NSHOHI_T_1_1_7");
                D.DeleteValue("NSHOHI_T_1_1_8");
                D.DeleteValue("NSHOHI_T_1_1_9");
            }
            catch (Exception E)
            {
                // Unlike the other conversion entry points, failures here are wrapped in a
                // LambdaException that carries the original as its inner exception.
                throw new LambdaException("データ変換エラー <ConvertSyusei>", E);
            }
        }
    }
}
