/*
 * Entry point and product constants for the demo build: Main runs only when
 * Utility.IsDuplexExecution(PRODUCTNAME) returns false, then launches Splash.exe as a separate
 * process and runs FormMain on this STA thread. The constants name this build's files, versions
 * and schema.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Shohi35
{
    static class Program
    {
        /// <summary>
        /// These public const values are compiled into every assembly that references them, so
        /// changing one means rebuilding those assemblies too.
        /// </summary>
        public const string NENDO = "体験";
        public const string OLDNENDO = "体験";
        public const string PRODUCTNAME = "魔法陣 消費税 体験版";
        public const string EXE = "ShohiDemo.exe";
        public const string HELP_FILENAME = "Shohidemo.pdf";
        public const Int32 OLD_VER_FOR_FILTER = 2015000000;
        public const int CHRISTIAN_ERA = 2023;

        /// <summary>消費税本体の旧暦バージョン</summary>
        public const string OLDCHRISTIAN_ERA = "2022";

        /// <summary>このプログラムのバージョン</summary>
        public const string VERSION = "1.0";

        /// <summary>クラウドバージョンだけ変更する場合（修正版対応のみ)に設定する</summary>
        public const string VERSION_CLOUD = "1.0";

        /// <summary>Lambda.dllのバージョン</summary>
        public const string LAMBDADLLVERSION = "3.0.13.0";

        /// <summary>Commonのバージョン</summary>
        public const string COMMONDLLVERSION = "3.0.11.0";

        /// <summary>共通関数dllのバージョン FendevioShared35.dll</summary>
        public const string SHAREDDLLVERSION = "1.0.2.0";

        /// <summary>自動更新dllのバージョン DenshiMaster2.dll</summary>
        public const string DENSHI_VER = "4.0.4.0";

        /// <summary>インストーラ用著作権年</summary>
        public const string COPYRIGHTYEAR = "2023";

        /// <summary>共通部品（Hand.Fendevio.Shouhi2018とかあなたの製品に入る部分）の名前</summary>
        public const string MAHOSHAREDDLL = "FendevioShared35.dll";

        /// <summary>印刷DLLの名前</summary>
        public const string PRINTDLL = "ShohiPrn35.dll";

        /// <summary>
        /// 消費税のスキーマ
        /// </summary>
        public const string XSDSCHEMA = "Hand.Fendevio.Shohi35.Shohi2023.xsd";

        /// <summary>
        /// 会社識別ID
        /// d4702f28-fb12-11e5-9bc9-fffb582d6a0d -- 本番用
        /// </summary>
        public const string PRODUCT_ID = "d4702f28-fb12-11e5-9bc9-fffb582d6a0d";
        /// <summary>
        /// Unlike the consts, this is computed once at type initialization, by passing NENDO and
        /// ProductType.Demo to CommonUtility.GetBanString and appending a suffix.
        /// </summary>
        public static readonly string DISPLAYNAME = CommonUtility.GetBanString(NENDO, ProductType.Demo) + "年改訂版";


        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        static extern IntPtr ShellExecute(IntPtr hWnd, string lpVerb, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!Utility.IsDuplexExecution(PRODUCTNAME))
            {
                // ShellExecute returns without waiting, so the splash runs alongside the main
                // form; 5 is SW_SHOW.
                ShellExecute(IntPtr.Zero, "open", "Splash.exe", null, null, 5);

                // Both settings must come before any window is created;
                // SetCompatibleTextRenderingDefault throws if a window already exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks in the message loop until FormMain closes, and then Main returns.
                Application.Run(new FormMain());
            }
        }
    }
}
