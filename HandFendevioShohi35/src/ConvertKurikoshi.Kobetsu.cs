/*
 * Holds the individual carry-forward steps of ConvertKurikoshi, plus a fix-up for old-edition
 * files. OldKurikoshiCommon writes fixed flag and label values and removes the data of several
 * forms. Kurikoshi1 fills the current period fields from the K01000_T_2_1_* fields, but only for
 * 確定申告 or 修正申告; every other filing type keeps its own values. Kurikoshi2 picks a subtotal, based
 * on the filing type and several K01000 switches, and writes it to K01000_T_1_1_34. Kurikoshi1
 * reads K01000_T_1_1_34, so the order in which the two methods run decides which subtotal it sees.
 */
using System;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    public partial class ConvertKurikoshi
    {
        /// <summary>
        /// 旧版ファイル用の変数を設定する
        /// </summary>
        /// <param name="D"></param>
        public static void OldKurikoshiCommon(DataManager D)
        {
            // ConvertYotei.Execute calls this as its last step, and only when the file edition
            // equals Program.OLDCHRISTIAN_ERA, so these values override what the earlier
            // carry-forward steps wrote.
            try
            {
                // フラグを０に設定する
                D["KZKIHO_T_1_1_11"].SS = "0";

                // フラグを１に設定する
                D["KZDAIR_T_5_3_1"].SS = "1";

                // 国税当初を確認したか
                if (D["X_KokuzeiCheck"].I != 1) D["X_KokuzeiCheck"].SS = "1";

                // The same fixed label text is written into both the S31000 and the S33000 form.
                D["S31000_T_4_1_7"].SS = "税額控除に係る経過措置の適用（２割特例）";

                D["S33000_T_4_3_4"].SS = "税額控除に係る経過措置の適用（２割特例）";

                // Removes the stored data of seven form IDs, so none of their values remain in the
                // converted old-edition file.
                D.DeleteFormIdDatas(new List<string>() { "M21000", "M22000", "M23000", "M24000", "M25000" , "TS0101", "TS0201"});
            }
            catch
            {
                throw;
            }
        }
        #region 個別繰り越し
        #region 個別繰越し１ Kurikoshi1
        /// <summary>
        /// 繰り越し個別１の処理
        /// </summary>
        /// <param name="D"></param>
        private static void Kurikoshi1(DataManager D, ShinkokuKubunCD shinkokuKubunCD)
        {
            try
            {
                // True only for 確定申告 and 修正申告; for every other filing type the assignments below
                // write each field back from itself.
                Boolean isKakuteiSyusei = shinkokuKubunCD == ShinkokuKubunCD.確定申告 ||
                    shinkokuKubunCD == ShinkokuKubunCD.修正申告;

                D["K01000_T_1_1_14"].SS = "0";
                // Each two-way assignment in this block copies a K01000_T_2_1_* source into the
                // matching current field when isKakuteiSyusei is true.
                D["K01000_T_1_1_60"].SS = isKakuteiSyusei ? D["K01000_T_2_1_60"].S : D["K01000_T_1_1_60"].S;

                // 課税期間（自）ＹＹ 年度
                D["X_KAZEIKIKANFROMyy"].SS = isKakuteiSyusei ? System.Convert.ToString(D["K01000_T_2_1_1"].C) : D["X_KAZEIKIKANFROMyy"].S;
                // 課税期間（自）MM 月
                D["X_KAZEIKIKANFROMmm"].SS = isKakuteiSyusei ? System.Convert.ToString(D["K01000_T_2_1_2"].C) : D["X_KAZEIKIKANFROMmm"].S;
                // 課税期間（自）DD 日
                D["X_KAZEIKIKANFROMdd"].SS = isKakuteiSyusei ? System.Convert.ToString(D["K01000_T_2_1_3"].C) : D["X_KAZEIKIKANFROMdd"].S;

                D["K01000_T_1_1_61"].SS = isKakuteiSyusei ? D["K01000_T_2_1_61"].S : D["K01000_T_1_1_61"].S;

                // 課税期間（至）YY 年度
                D["X_KAZEIKIKANTOyy"].SS = isKakuteiSyusei ? System.Convert.ToString(D["K01000_T_2_1_4"].I) : D["X_KAZEIKIKANTOyy"].S;
                // 課税期間（至）MM 月
                D["X_KAZEIKIKANTOmm"].SS = isKakuteiSyusei ? System.Convert.ToString(D["K01000_T_2_1_5"].I) : D["X_KAZEIKIKANTOmm"].S;
                // 課税期間（至）DD 日
                D["X_KAZEIKIKANTOdd"].SS = isKakuteiSyusei ? System.Convert.ToString(D["K01000_T_2_1_6"].I) : D["X_KAZEIKIKANTOdd"].S;

                // 「確定申告」「修正申告」に該当する場合
                if (isKakuteiSyusei)
                {
                    // Reads K01000_T_1_1_34, which Kurikoshi2 overwrites, so running this before
                    // or after Kurikoshi2 decides whether T_1_1_25 gets the earlier subtotal or
                    // the recomputed one. When K01000_T_1_1_31 is not 1, the field is rewritten
                    // from its own value.
                    D["K01000_T_1_1_25"].SS = System.Convert.ToString(D["K01000_T_1_1_31"].I == 1 ? D["K01000_T_1_1_34"].C : D["K01000_T_1_1_25"].C);
                }
                else
                {
                    // Other filing types always keep T_1_1_25, passed through Convert.ToString.
                    D["K01000_T_1_1_25"].SS = System.Convert.ToString(D["K01000_T_1_1_25"].C);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 個別繰越し２ Kurikoshi2
        /// <summary>
        /// 繰り越し個別２の処理
        /// </summary>
        /// <param name="D"></param>
        private static void Kurikoshi2(DataManager D, ShinkokuKubunCD shinkokuKubunCD, bool Zennen)
        {
            try
            {
                // This subtotal is written to K01000_T_1_1_34 and stays zero whenever
                // K01000_T_1_1_31 is not 1.
                Decimal 小計 = default(Decimal);

                // With Zennen set, K01000_T_5_1_1 is ignored and M01001_T_5_1_1 is never added.
                if (Zennen)
                {
                    if (D["K01000_T_1_1_31"].I == 1)
                    {
                        switch (shinkokuKubunCD)
                        {
                            case ShinkokuKubunCD.確定申告:
                            case ShinkokuKubunCD.修正申告:
                                小計 = D["K01000_T_1_1_26"].I == 0 ?
                                D["H02100_T_1_4_1"].C + D["H02100_T_1_4_2"].C :
                                D["S33000_T_1_1_15"].C;
                                break;

                            // For filing types other than 確定申告 and 修正申告, the subtotal is the
                            // existing K01000_T_1_1_34, so the final write leaves its value
                            // unchanged.
                            default:
                                小計 = D["K01000_T_1_1_34"].C;
                                break;
                        }
                    }
                    else
                    {
                        小計 = Decimal.Zero;
                    }
                }
                else
                {
                    if (D["K01000_T_1_1_31"].I == 1)
                    {
                        switch (shinkokuKubunCD)
                        {
                            case ShinkokuKubunCD.確定申告:
                            case ShinkokuKubunCD.修正申告:
                                // Example: with T_1_1_26 = 0, H02100_T_1_4_1 = 100000,
                                // H02100_T_1_4_2 = 20000 and M01001_T_5_1_1 = 5000, the subtotal
                                // is 125000. With T_1_1_26 nonzero, it is S33000_T_1_1_15 alone.
                                if (D["K01000_T_5_1_1"].I == 0)
                                {
                                    小計 = D["K01000_T_1_1_26"].I == 0 ?
                                    D["H02100_T_1_4_1"].C + D["H02100_T_1_4_2"].C + D["M01001_T_5_1_1"].C :
                                    D["S33000_T_1_1_15"].C;
                                }
                                else
                                {
                                    // K01000_T_1_1_27 chooses between the sum of seven M03001
                                    // fields (when it is 0) and the sum of four M01001 fields.
                                    小計 = D["K01000_T_1_1_27"].I == 0 ?
                                    D["M03001_T_2_3_6"].C + D["M03001_T_2_3_7"].C + D["M03001_T_2_3_8"].C + D["M03001_T_2_3_9"].C + D["M03001_T_2_3_10"].C + D["M03001_T_3_1_1"].C + D["M03001_T_5_1_1"].C :
                                    D["M01001_T_2_3_4"].C + D["M01001_T_2_3_5"].C + D["M01001_T_3_1_1"].C + D["M01001_T_5_1_1"].C;
                                }
                                break;

                            default:
                                小計 = D["K01000_T_1_1_34"].C;
                                break;
                        }
                    }
                    else
                    {
                        小計 = Decimal.Zero;
                    }
                }

                // ConvertYotei.Yotei2 makes the same selection without the K01000_T_1_1_31 and
                // filing-type checks. A zero subtotal is written as "0".
                D["K01000_T_1_1_34"].SS = 小計.ToString();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 個別繰越し３ Kurikoshi3
        /// <summary>
        /// 繰り越し個別３の処理
        /// </summary>
        /// <param name="D"></param>
        private static void Kurikoshi3(DataManager D, ShinkokuKubunCD shinkokuKubunCD)
        {
        }
        #endregion
        #endregion
    }
}
