/*
 * Turns a filing into the 申告不要等 type. Execute runs a fixed sequence that alternates the Yotei
 * steps of this class with the common ConvertKurikoshi steps, passing on whether the file edition
 * equals Program.OLDCHRISTIAN_ERA. Yotei1 changes the filing type and saves the current period
 * fields, and Yotei2 then overwrites them with the K01000_T_2_1_* values and recomputes the
 * subtotal in K01000_T_1_1_34. PartExecute is called separately, before Execute: it sets
 * K01000_T_1_2_36 to 要 or 非 and returns whether the breakdown is needed.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Shohi35
{
    public static class ConvertYotei
    {
        public static void Execute(DataManager D, ShinkokuKubunCD shinkokuKubunCD)
        {
            // Yotei1 must run before Yotei2. It copies the current period values into
            // K01000_T_1_1_65/66 and the K01000_T_3_1_* fields, which Yotei2 then overwrites with
            // the K01000_T_2_1_* values.
            try
            {
                // 申告種類の変更
                // 前のデータの退避
                Yotei1(D);

                // 共通の繰り越し処理が必要な項目に対処する
                ConvertKurikoshi.KurikoshiCommon1(D,D.FileEdition  == Program.OLDCHRISTIAN_ERA,true);

                // 専用の繰り越し処理が必要な項目に対処する
                Yotei2(D, D.FileEdition == Program.OLDCHRISTIAN_ERA);

                // 共通の繰り越し処理２
                ConvertKurikoshi.KurikoshiCommon2(D);

                // 専用の繰り越し処理３
                Yotei3(D);

                // 共通の繰り越し処理３
                ConvertKurikoshi.KurikoshiCommon3(D, shinkokuKubunCD, true);

                // 旧版ファイル用の変数を設定する
                if(D.FileEdition  == Program.OLDCHRISTIAN_ERA)
                    ConvertKurikoshi.OldKurikoshiCommon(D);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 繰越し１時点の専用処理
        /// </summary>
        /// <param name="D"></param>
        private static void Yotei1(DataManager D)
        {
            try
            {
                // 申告種類を申告不要等へ変更する
                D["X_SHINKOKUKBNkubunCD"].I = (Int32)ShinkokuKubunCD.申告不要等;

                D["K01000_T_1_1_65"].SS = D["K01000_T_1_1_60"].S;
                D["K01000_T_3_1_2"].SS = D["X_KAZEIKIKANFROMyy"].S;
                D["K01000_T_3_1_3"].SS = D["X_KAZEIKIKANFROMmm"].S;
                D["K01000_T_3_1_4"].SS = D["X_KAZEIKIKANFROMdd"].S;
                D["K01000_T_1_1_66"].SS = D["K01000_T_1_1_61"].S;
                D["K01000_T_3_1_6"].SS = D["X_KAZEIKIKANTOyy"].S;
                D["K01000_T_3_1_7"].SS = D["X_KAZEIKIKANTOmm"].S;
                D["K01000_T_3_1_8"].SS = D["X_KAZEIKIKANTOdd"].S;
                // K01000_T_1_1_26 = 0 takes S31000_T_1_1_9, and any other value takes
                // S33000_T_1_1_9. PartExecute chooses between the same two fields through
                // Table_K01000.IsIppanKazei instead.
                D["K01000_T_3_1_10"].SS = D["K01000_T_1_1_26"].I == 0 ? System.Convert.ToString(D["S31000_T_1_1_9"].C) : System.Convert.ToString(D["S33000_T_1_1_9"].C);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 繰越し２時点の専用処理
        /// </summary>
        /// <param name="D"></param>
        private static void Yotei2(DataManager D, Boolean  Zennen)
        {
            Decimal 小計;
            小計 = default(Decimal);

            // 前のデータからの引継ぎ
            D["K01000_T_1_1_60"].SS = D["K01000_T_2_1_60"].S;
            D["X_KAZEIKIKANFROMyy"].SS = D["K01000_T_2_1_1"].S;
            D["X_KAZEIKIKANFROMmm"].SS = D["K01000_T_2_1_2"].S;
            D["X_KAZEIKIKANFROMdd"].SS = D["K01000_T_2_1_3"].S;
            D["K01000_T_1_1_61"].SS = D["K01000_T_2_1_61"].S;
            D["X_KAZEIKIKANTOyy"].SS = D["K01000_T_2_1_4"].S;
            D["X_KAZEIKIKANTOmm"].SS = D["K01000_T_2_1_5"].S;
            D["X_KAZEIKIKANTOdd"].SS = D["K01000_T_2_1_6"].S;

            // Reads K01000_T_1_1_34 as it stands before the subtotal write at the end of this
            // method. T_1_1_25 therefore receives the previous subtotal, or "0" when
            // K01000_T_1_1_31 is not 1.
            D["K01000_T_1_1_25"].SS = D["K01000_T_1_1_31"].I == 1 ? System.Convert.ToString(D["K01000_T_1_1_34"].C) : "0";

            // Zennen is true for OLDCHRISTIAN_ERA files. The sums match
            // ConvertKurikoshi.Kurikoshi2 for 確定申告 and 修正申告, but here no K01000_T_1_1_31 check
            // applies.
            if (Zennen)
            {
                小計 =
                    D["K01000_T_1_1_26"].I == 0 ?
                    D["H02100_T_1_4_1"].C + D["H02100_T_1_4_2"].C :
                    D["S33000_T_1_1_15"].C;
            }
            // その他の申告書
            else
            {
                if (D["K01000_T_5_1_1"].I == 0)
                {
                    小計 = D["K01000_T_1_1_26"].I == 0 ?
                        D["H02100_T_1_4_1"].C + D["H02100_T_1_4_2"].C + D["M01001_T_5_1_1"].C :
                        D["S33000_T_1_1_15"].C;
                }
                else
                {
                    // Example: with K01000_T_1_1_27 nonzero, M01001_T_2_3_4 = 300000,
                    // M01001_T_2_3_5 = 40000, M01001_T_3_1_1 = 0 and M01001_T_5_1_1 = 10000 give a
                    // subtotal of 350000.
                    小計 = D["K01000_T_1_1_27"].I == 0 ?
                        D["M03001_T_2_3_6"].C + D["M03001_T_2_3_7"].C + D["M03001_T_2_3_8"].C + D["M03001_T_2_3_9"].C + D["M03001_T_2_3_10"].C + D["M03001_T_3_1_1"].C + D["M03001_T_5_1_1"].C :
                        D["M01001_T_2_3_4"].C + D["M01001_T_2_3_5"].C + D["M01001_T_3_1_1"].C + D["M01001_T_5_1_1"].C;
                }
            }

            D["K01000_T_1_1_34"].SS = 小計.ToString();
        }

        /// <summary>
        /// 繰越し３時点の専用処理
        /// </summary>
        /// <param name="D"></param>
        private static void Yotei3(DataManager D)
        {
        }

        /// <summary>
        /// 内訳書等の作成の要否自体を変えるために呼ばれる
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        public static Boolean PartExecute(DataManager D)
        {
            // When K01000_T_1_1_31 is 0, the answer is 非 without any calculation.
            if (D["K01000_T_1_1_31"].I == 0)
            {
                D["K01000_T_1_2_36"].SS = "非";
                return false;
            }

            // The tax field is divided by K01000_T_1_1_35, rounded down to a whole number and
            // multiplied by 6. For example, 600000 / 12 = 50000 gives 300000, which is over
            // 240000, so 要. 480000 / 12 gives exactly 240000, which is not greater, so 非.
            if (Utility.RoundDown(Utility.CalcDivision(D[Table_K01000.IsIppanKazei(D) ? "S31000_T_1_1_9" : "S33000_T_1_1_9"].C, D["K01000_T_1_1_35"].C), 0) * 6.0M > 240000.0M)
            {
                D["K01000_T_1_2_36"].SS = "要";
                return true;
            }
            else
            {
                D["K01000_T_1_2_36"].SS = "非";
                return false;
            }
        }
    }
}
