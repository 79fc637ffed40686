/*
 * Provides the entry points that the host calls for carry-forward (Kurikoshi), conversion to 申告不要等
 * (Yotei), amendment (Syusei) and file open (Open), each working on one DataManager. MenuSet loads
 * an embedded menu XML, ordinary or Yotei, and puts a copy of its MainMenu table into D.T,
 * replacing any earlier one. Kurikoshi and Yotei first stamp edition and version data through
 * InitProc and then hand off to ConvertKurikoshi or ConvertYotei. Yotei asks the user to confirm
 * when PartExecute returns false, and cancels the whole run if the user does not. Open migrates
 * old-format tables and then picks the menu from the filing type.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Collections.Generic;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using System.Data.OleDb;

namespace Hand.Fendevio.Shohi35

{
    public static class ConvertMain
    {
        public static void MenuSet(DataManager dm_, bool isYotei_)
        {
            MenuSet(dm_, null, isYotei_);
        }
        public static void MenuSet(DataManager dm_, MainMenuDataSet mainMenuDataSet_, bool isYotei_)
        {
            // A null dataset is replaced by a new one, so the two-argument call from the other
            // overload always reads into a fresh MainMenuDataSet.
            if (mainMenuDataSet_ == null) mainMenuDataSet_ = new MainMenuDataSet();

            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name must match an embedded XML file exactly. With isYotei_ true it
            // becomes "Hand.Fendevio.Shohi35.MenuData_Yotei.xml".
            string path = "Hand.Fendevio.Shohi35.MenuData" + (isYotei_ ? "_Yotei" : "") + ".xml";

            // GetManifestResourceStream returns null when no resource has this name, and the
            // StreamReader constructor then throws ArgumentNullException.
            using (Stream stream = assembly.GetManifestResourceStream(path))
            using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
            {
                mainMenuDataSet_.ReadXml(sr);
            }

            // DataSet.Tables.Add throws on a duplicate table name, so any earlier MainMenu is
            // removed first. Copy is needed because a DataTable can belong to only one DataSet.
            if (dm_.T.Tables.Contains("MainMenu")) dm_.T.Tables.Remove("MainMenu");
            dm_.T.Tables.Add(mainMenuDataSet_.Tables["MainMenu"].Copy());
        }
        public static void Kurikoshi(DataManager D)
        {
            try
            {
                ShinkokuKubunCD shinkokubun = LambdaMainProperty.ShinkokuKubun(D["X_SHINKOKUKBNkubunCD"].I);
                // 初期化処理
                InitProc(D);

                // 様式ごとにメニュー表示設定を変更する
                if (shinkokubun == ShinkokuKubunCD.申告不要等) MenuSet(D, false);

                // In debug mode with IsHenkanMode set, the conversion is skipped, but InitProc and
                // the menu reset above have already run.
                if (ConfigManager.GetInstance().Setting.IsDebugMode && D.IsHenkanMode) return;

                ConvertKurikoshi.Kurikoshi(D, shinkokubun);
            }
            catch
            {
                throw;
            }
        }
        public static void Yotei(DataManager D)
        {
            try
            {
                // Read before any conversion step. ConvertYotei.Yotei1 later sets
                // X_SHINKOKUKBNkubunCD to 申告不要等, so the value passed to Execute is still the
                // original filing type.
                ShinkokuKubunCD shinkokubun = LambdaMainProperty.ShinkokuKubun(D["X_SHINKOKUKBNkubunCD"].I);
                // 初期化処理
                InitProc(D);

                // 内訳書等の作成の要否の判定
                bool b = ConvertYotei.PartExecute(D);

                // 作成不要と判定されなかった場合はメッセージ表示
                if (!b)
                {
                    // Only the SHOHI004OK reply continues; any other reply aborts the whole run
                    // through LambdaCancelException.
                    if (D.ProgressDialog2.MessageShow(D.MessageManKobetu, "SHOHI004", D["X_Number"].S, D[LambdaMainProperty.NameField].S) == "SHOHI004OK")
                    {
                        b = true;
                    }
                    else
                    {
                        throw new LambdaCancelException("SHOHI004 Message Yotei Cancel");
                    }
                }

                if (b)
                {
                    // 修正以前のデータから申告不要のデータをセットする
                    ConvertYotei.Execute(D, shinkokubun);

                    // メニューを変更する
                    MenuSet(D, true);
                }
            }
            catch
            {
                throw;
            }
        }
        public static void Syusei(DataManager D)
        {

            try
            {
                ConvertSyusei.Execute(D);
            }
            catch
            {
                throw;
            }
        }
        public static void Open(DataManager D)
        {

            try
            {
                MatchingVersion(D);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Migration runs only when OldT holds tables. The Yotei menu is chosen exactly when the
        /// filing type is 申告不要等.
        /// </summary>
        private static void MatchingVersion(DataManager D)
        {
            try
            {
                // 古い版のデータを現行に直して、メモリ上へ展開する
                if (D.OldT.Tables.Count > 0) MoveToNewDB(D);

                // 様式ごとにメニューを変更する
                MenuSet(D, UtilityShohi.GetShinkokuKubun(D) == ShinkokuKubunCD.申告不要等);
            }
            catch
            {
                throw;
            }
        }
        private static void MoveToNewDB(DataManager D)
        {
            try
            {
                // T is emptied before Utility.MoveToNewDB fills it, and a false result is turned
                // into a LambdaException.
                D.T.Clear();

                if (!Utility.MoveToNewDB(D, null, true))
                {
                    throw new LambdaException("ConvertMain : DB移行失敗");
                }
            }
            catch
            {
                throw;
            }
        }

        private static void InitProc(DataManager D)
        {
            // Stamps the edition, Ban and version as strings. Kurikoshi and Yotei both call this
            // before they convert.
            D["X_Nendo"].SS = D.Edition.ToString();
            D["X_Ban"].SS = D.Ban.ToString();
            D["X_Version"].SS = D.Version.ToString();
        }
    }
}
