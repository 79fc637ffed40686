/*
 * Carries an earlier filing's data into a new period by resetting, copying and deleting fields in
 * the shared DataManager D, which are addressed by string keys. Kurikoshi is the entry point. It
 * calls Kurikoshi1, KurikoshiCommon1, Kurikoshi2, KurikoshiCommon2, Kurikoshi3 and
 * KurikoshiCommon3 in that order, and then OldKurikoshiCommon when the file edition equals
 * Program.OLDCHRISTIAN_ERA. Every step writes straight into D, so a later step sees and may
 * overwrite what an earlier one set. Each method rethrows any exception unchanged.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// 申告内容繰越クラスです。
    /// </summary>
    public partial class ConvertKurikoshi
    {
        /// <summary>
        /// 申告内容取込
        /// </summary>
        static public void Kurikoshi(DataManager D, ShinkokuKubunCD shinkokuKubunCD)
        {
            // If any step throws, the later steps do not run and D keeps the changes already made;
            // the bare throw keeps the original stack trace.
            try
            {
                // 1 年度改正
                Kurikoshi1(D, shinkokuKubunCD);
                // Zennen is true only for the old edition, which selects copying from the M2xxxx
                // source fields below; Yotei_ is left false, so the non-予定 target fields are
                // written.
                KurikoshiCommon1(D, D.FileEdition == Program.OLDCHRISTIAN_ERA); // 2022以前では親クラスの処理で空白化する。
                // Passes the same edition test as KurikoshiCommon1, so both steps agree on whether
                // the data is the old edition.
                Kurikoshi2(D, shinkokuKubunCD, D.FileEdition == Program.OLDCHRISTIAN_ERA);
                KurikoshiCommon2(D);
                Kurikoshi3(D, shinkokuKubunCD);
                // Yotei_ is false here, so the 申告区分 is always reset to 確定申告 on this path.
                KurikoshiCommon3(D, shinkokuKubunCD, false);
                // Runs after every common step, so anything it writes takes precedence over the
                // values set above.
                if (D.FileEdition == Program.OLDCHRISTIAN_ERA) OldKurikoshiCommon(D);// 2022以前では追加の処理がある。
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 申告内容取込共通
        /// </summary>
        static public void KurikoshiCommon1(DataManager D, Boolean Zennen, Boolean Yotei_ = false)
        {
            try
            {
                // 連年贈与選択の分筆
                D["M16000_T_1_1_7"].SS = "0";
                D["M16000_T_1_2_7"].SS = "0";
                D["M16000_T_1_3_7"].SS = "0";
                D["M16000_T_1_4_7"].SS = "0";
                D["M16000_T_1_5_7"].SS = "0";
                D["M16000_T_1_6_7"].SS = "0";
                D["M16000_T_1_7_7"].SS = "0";
                D["M16000_T_1_8_7"].SS = "0";
                D["M16000_T_1_9_7"].SS = "0";
                D["M16000_T_1_10_7"].SS = "0";
                D["M16000_T_1_11_7"].SS = "0";

                // 負担付贈与
                D["M02001_T_4_1_1"].SS = "0";

                // 特例税率
                D["M04001_T_1_1_1"].SS = "0";
                D["M04001_T_1_1_2"].SS = "0";
                D["M04001_T_1_1_3"].SS = "0";
                D["M05001_T_1_1_1"].SS = "0";
                D["M05001_T_1_1_2"].SS = "0";
                D["M05001_T_1_1_3"].SS = "0";

                // With Zennen, values come from the matching M2xxxx fields; without it, values
                // move between positions inside M31000 and M33000 themselves.
                if (Zennen == true)
                {
                    D["K01000_T_5_1_2"].SS = "0"; // 延長の書類提出をしたか
                    D["K01000_T_5_1_3"].SS = "1"; // 延長の書類提出をしたか

                    // 納期限の宥恕適用フラグ
                    D["S31000_T_3_1_6"].SS = D["S31000_T_3_1_5"].I == 0 ? "1" : "0";
                    D["S31000_T_3_1_7"].SS = D["S31000_T_3_1_5"].I == 1 ? "1" : "0";
                    D["S33000_T_3_1_6"].SS = D["S33000_T_3_1_5"].I == 0 ? "1" : "0";
                    D["S33000_T_3_1_7"].SS = D["S33000_T_3_1_5"].I == 1 ? "1" : "0";

                    // 贈与金額チェック
                    D["M31000_T_2_1_1"].SS = D["M21000_T_2_1_1"].S;
                    D["M31000_T_2_1_2"].SS = D["M21000_T_2_1_2"].S;
                    D["M31000_T_2_1_3"].SS = D["M21000_T_2_1_3"].S;
                    D["M31000_T_2_1_4"].SS = D["M21000_T_2_1_4"].S;
                    D["M31000_T_2_1_5"].SS = D["M21000_T_2_1_5"].S;
                    D["M31000_T_2_1_6"].SS = D["M21000_T_2_1_6"].S;
                    D["M32000_T_2_1_1"].SS = D["M22000_T_2_1_1"].S;
                    D["M32000_T_2_1_2"].SS = D["M22000_T_2_1_2"].S;
                    D["M33000_T_2_1_1"].SS = D["M23000_T_2_1_1"].S;
                    D["M33000_T_2_1_2"].SS = D["M23000_T_2_1_2"].S;
                    D["M33000_T_2_1_3"].SS = D["M23000_T_2_1_3"].S;
                    D["M34000_T_2_1_1"].SS = D["M24000_T_2_1_1"].S;
                    D["M35000_T_2_1_1"].SS = D["M25000_T_2_1_1"].S;

                    // 贈与額合計金額
                    if (Yotei_ == true)
                    {
                        // In the 予定 case the totals go to the same positions (_5, _6, _33) as
                        // their sources.
                        D["M31000_T_1_1_5"].SS = D["M21000_T_1_1_5"].S;
                        D["M33000_T_1_1_6"].SS = D["M23000_T_1_1_6"].S;
                        D["M33000_T_1_1_33"].SS = D["M23000_T_1_1_33"].S;
                    }
                    else
                    {
                        // Otherwise the totals land one position lower: _5 goes to _2, _6 to _5
                        // and _33 to _32.
                        D["M31000_T_1_1_2"].SS = D["M21000_T_1_1_5"].S;
                        D["M33000_T_1_1_5"].SS = D["M23000_T_1_1_6"].S;
                        D["M33000_T_1_1_32"].SS = D["M23000_T_1_1_33"].S;
                    }
                }
                else
                {
                    // 贈与額合計金額
                    if (Yotei_ != true)
                    {
                        // Same shift within the new-period fields: _5 to _2, _6 to _5, _33 to _32.
                        // When Yotei_ is true, nothing is copied.
                        D["M31000_T_1_1_2"].SS = D["M31000_T_1_1_5"].S;
                        D["M33000_T_1_1_5"].SS = D["M33000_T_1_1_6"].S;
                        D["M33000_T_1_1_32"].SS = D["M33000_T_1_1_33"].S;
                    }
                }

                // 節税額（信託受益）
                D.DeleteValue("M31000_T_1_6_23");
                D.DeleteValue("M31000_T_1_7_23");
                D.DeleteValue("M32000_T_1_4_12");
                D.DeleteValue("M32000_T_1_5_12");
                D.DeleteValue("M32000_T_1_6_12");
                D.DeleteValue("M32000_T_1_7_12");
                D.DeleteValue("M32000_T_1_4_13");
                D.DeleteValue("M32000_T_1_5_13");
                D.DeleteValue("M32000_T_1_6_13");
                D.DeleteValue("M32000_T_1_7_13");


                // Ｈ０６．被相続人の取得財産金額の年度別分冊等
                D["H06000_T_2_3_6"].SS = "0"; // 相続開始年分セット済みフラグ
                // Visits every row of table H060001 in the dataset D.T. BeginEdit/EndEdit group
                // the two writes per row. An empty table leaves nothing to change.
                foreach (System.Data.DataRow R in D.T.Tables["H060001"].Rows)
                {
                    R.BeginEdit();
                    R["C24"] = 0;            // 取得財産金額
                    R["C37"] = string.Empty; // 課税価格の計算の基礎になる所得税額
                    R.EndEdit();
                }

                // TS9系はゼロ固定
                D["TS0103_T_1_1_70"].SS = "0"; // 付表２小計（国外）合計値
                D["TS0103_T_1_1_5"].SS = "0"; // 付表２小計（国外）事由 高之１枚目
                D["TS0103_T_1_1_6"].SS = "0"; // 付表２小計（国外）事由 高之2枚目
                D["TS0103_T_1_1_7"].SS = "0"; // 付表２小計（国外）事由 高の2の2枚目
                D["TS0103_T_1_1_8"].SS = "0"; // 付表２小計（国外）事由 高の2の3枚目
                D["TS0103_T_1_1_9"].SS = "0"; // 付表２小計（国外）事由 高の2の4枚目
                D["TS0103_T_1_1_10"].SS = "0"; // 付表２小計（国外）事由 高之7枚目下段

                D["TS0103_T_1_1_15"].SS = "0"; // 付表２内外１枚目 贈与日
                D["TS0103_T_1_1_16"].SS = "0"; // 付表２内外１枚目 贈与金額
                D["TS0103_T_1_1_17"].SS = "0"; // 付表２内外１枚目 納税猶予取り消し停止
                D["TS0103_T_1_1_18"].SS = "0"; // 付表２内外１枚目 納税猶予取り消し理由
                D["TS0103_T_1_1_37"].SS = "0"; // 付表２内外2枚目 贈与日
                D["TS0103_T_1_1_38"].SS = "0"; // 付表２内外2枚目 贈与金額
                D["TS0103_T_1_1_39"].SS = "0"; // 付表２内外2枚目 納税猶予取り消し停止
                D["TS0103_T_1_1_40"].SS = "0"; // 付表２内外2枚目 納税猶予取り消し理由
                D["TS0103_T_1_1_45"].SS = "0"; // 付表２内外の２の2枚目 贈与日
                D["TS0103_T_1_1_46"].SS = "0"; // 付表２内外の２の2枚目 贈与金額
                D["TS0103_T_1_1_47"].SS = "0"; // 付表２内外の２の2枚目 納税猶予取り消し停止
                D["TS0103_T_1_1_48"].SS = "0"; // 付表２内外の２の2枚目 納税猶予取り消し理由
                D["TS0103_T_1_1_49"].SS = "0"; // 付表２内外の２の3枚目 贈与日
                D["TS0103_T_1_1_50"].SS = "0"; // 付表２内外の２の3枚目 贈与金額
                D["TS0103_T_1_1_51"].SS = "0"; // 付表２内外の２の3枚目 納税猶予取り消し停止
                D["TS0103_T_1_1_52"].SS = "0"; // 付表２内外の２の3枚目 納税猶予取り消し理由


                D["TS0202_T_1_1_9"].SS = "0"; // 付表３（国外）小計金額
                D["TS0202_T_1_1_10"].SS = "0"; // 付表３（国外）小計（下段）金額

                D["TS9999_T_1_1_5"].SS = "0"; // 租税条約等による軽減又は免除
                D["TS9999_T_1_1_8"].SS = "0"; // 租税条約等による軽減又は免除
                D["TS9999_T_1_1_11"].SS = "0"; // 付表６小計金額
                D["TS9999_T_1_1_12"].SS = "0"; // 小計外之内書
                D["TS9999_T_1_1_13"].SS = "0"; // 小計外之内書合計額
                D["TS9999_T_1_1_14"].SS = "0"; // 小計外之内書（下段）
                D["TS9999_T_1_1_17"].SS = "0"; // 付表６小計金額
                D["TS9999_T_1_1_24"].SS = "0"; // 小計外之内書
                D["TS9999_T_1_1_25"].SS = "0"; // 小計外之内書合計額
                D["TS9999_T_1_1_26"].SS = "0"; // 小計外之内書（下段）
                D["TS9999_T_1_1_27"].SS = "0"; // 外国政府等の発行した課税標準額等の証明書の添付の有無

                // 実績計算加算経過措置
                D["T02000_T_1_1_31"].SS = "0";

                // その他の住宅用家屋の証明書
                if (D.FileEdition == Program.OLDCHRISTIAN_ERA)
                {
                    // This reads the edition from D directly instead of using the Zennen
                    // parameter, so callers that pass Zennen on their own still get the
                    // edition-based value.
                    D["T11000_T_1_1_71"].SS = "1";
                }
                else
                {
                    D["T11000_T_1_1_71"].SS = "0";
                }

                // 国外（事由）
                D["T33000_T_1_1_5"].SS = "0";
                D["T33000_T_1_1_6"].SS = "0";
                D["T24000_T_1_1_71"].SS = "0";
                D["T24000_T_1_1_72"].SS = "0";
                D["T34000_T_1_1_5"].SS = "0";
                D["T34000_T_1_1_6"].SS = "0";

                // 2024年改正 調書省略時の非都道府県課税 制度廃止
                D["KZDAIR_T_1_1_16"].A = FieldAttribute.Control_Non;
                D["KZDAIR_T_1_1_17"].A = FieldAttribute.Control_Non;
                D["KZDAIR_T_1_1_18"].A = FieldAttribute.Control_Non;

                // 2024年改正 過去受贈基礎額指示
                D["NSHOHI_T_1_1_3"].SS = "2";
            }
            catch
            {
                throw;
            }
        }
    

        /// <summary>
        /// 申告内容取込共通２
        /// </summary>
        static public void KurikoshiCommon2(DataManager D)
        {
            try
            {
                // 前の期の提出年月日は新しい期へ持ち越さない
                D.DeleteValue("X_TEISYUTSUDAYyy");
                D.DeleteValue("X_TEISYUTSUDAYmm");
                D.DeleteValue("X_TEISYUTSUDAYdd");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 申告内容取込共通３
        /// </summary>
        static public void KurikoshiCommon3(DataManager D, ShinkokuKubunCD shinkokuKubunCD, Boolean Yotei_ = false)
        {
            // Clears the correction marks for amended returns and claims. Unless Yotei_ is true,
            // it also rewrites X_SHINKOKUKBNkubunCD as the integer code of 確定申告, converted to a
            // string.
            try
            {
                // 修正申告・更正の請求の修正点は新しい期へ持ち越さない
                if (shinkokuKubunCD == ShinkokuKubunCD.修正申告 || shinkokuKubunCD == ShinkokuKubunCD.更正の請求)
                {
                    // Only the 修正申告 and 更正の請求 cases clear these four fields; for any other 申告区分
                    // they keep their values.
                    D["S31000_T_7_1_9"].SS = "0";
                    D["S33000_T_7_1_9"].SS = "0";
                    D["S31000_T_7_1_10"].SS = "0";
                    D["S33000_T_7_1_10"].SS = "0";
                }

                // 予定申告データは申告不要等のまま、それ以外は確定申告として繰り越す（K01000_T_1_1_14 は繰越し１で 0）
                if (Yotei_ != true) D["X_SHINKOKUKBNkubunCD"].SS = System.Convert.ToString((Int32)ShinkokuKubunCD.確定申告);
            }
            catch
            {
                throw;
            }
        }
    }
}
