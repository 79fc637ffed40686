using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using System.Diagnostics;
using System.IO;
using Hand.Fendevio.SchemaCheck;
namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// バージョン情報を表示します
    /// </summary>
    public partial class FormVersionInfo : Hand.Fendevio.Lambda.FormVersionInfoBase
    {
        /// <summary>
        /// バージョン情報を初期化します
        /// </summary>
        public FormVersionInfo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// バージョン情報を初期化します
        /// </summary>
        /// <param name="DataManager_">データマネージャーオブジェクト</param>
        public FormVersionInfo(DataManager DataManager_)
        {
            InitializeComponent();
            // Stored in DM so the load handler can query the schema version; the parameterless
            // constructor leaves DM untouched.
            DM = DataManager_;
        }


        public static string ProgramVersion
        {
            get
            {
                return Program.VERSION;
            }
        }
        /// <summary>
        /// lambda2.dllのバージョンを取得します
        /// </summary>
        public static string LambdaDLLVersion
        {
            get
            {
                // Path.Combine with Application.StartupPath targets the executable's folder.
                // GetVersionInfo throws FileNotFoundException when the DLL is absent, and the load
                // handler catches it. The other DLL properties follow this pattern with their own
                // file names.
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "lambda2.dll"));
                return fvi.ProductVersion;
            }
        }
        /// <summary>
        /// FendevioCommon2.dllのバージョンを取得します
        /// </summary>
        public static string FendevioCommonDLLVersion
        {
            get
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "FendevioCommon2.dll"));
                return fvi.ProductVersion;
            }
        }
        /// <summary>
        /// FendevioShared35.dllのバージョンを取得します
        /// </summary>
        public static string FendevioSharedDLLVersion
        {
            get
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "FendevioShared35.dll"));
                return fvi.ProductVersion;
            }
        }
        /// <summary>
        /// ShohiPrn35.dllのバージョンを取得します
        /// </summary>
        public static string PrintDLLVersion
        {
            get
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "ShohiPrn35.dll"));
                return fvi.ProductVersion;
            }
        }
        /// <summary>
        /// SchemaCheck.dllのバージョンを取得します
        /// </summary>
        public static string SchemaCheckDLLVersion
        {
            get
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "SchemaCheck.dll"));
                return fvi.ProductVersion;
            }
        }
        /// <summary>
        /// FendevioCipher.dllのバージョンを取得します
        /// </summary>
        public static string FendevioCipherDLLVersion
        {
            get
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "FendevioCipher.dll"));
                return fvi.ProductVersion;
            }
        }
        /// <summary>
        /// FendevioLogCSV.dllのバージョンを取得します
        /// </summary>
        public static string FendevioLogCSVDLLVersion
        {
            get
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "FendevioLogCSV.dll"));
                return fvi.ProductVersion;
            }
        }
        private void FormVersionInfo_Load(object sender, EventArgs e)
        {
            // Set before the try, so the header still appears if a module lookup fails.
            ProductName = "魔法陣 消費税 体験版";
            ProductVersion = ProgramVersion;
            CopyRightYear = Program.COPYRIGHTYEAR;
            try
            {
                ModuleVersionAdd("Lambda2.dll", LambdaDLLVersion);
                ModuleVersionAdd("FendevioCommon2.dll", FendevioCommonDLLVersion);
                ModuleVersionAdd("FendevioShared35.dll", FendevioSharedDLLVersion);
                ModuleVersionAdd("FendevioCipher.dll", FendevioCipherDLLVersion);
                ModuleVersionAdd("FendevioLogCSV.dll", FendevioLogCSVDLLVersion);
                ModuleVersionAdd("ShohiPrn35.dll", PrintDLLVersion);
                ModuleVersionAdd("SchemaCheck.dll", SchemaCheckDLLVersion);
                // The schema version string is treated as comma-separated name/version pairs; a
                // null result would make Split throw and land in the catch.
                string verStr = SchemaUtility.GetSchemaFileVersion((DataManager)DM);
                string[] verArray = verStr.Split(',');
                // Parts 0 and 1 form the first row and parts 2 and 3 the second, and missing parts
                // become empty strings. For example, "X,1.0" yields one real row plus one row of
                // two empty strings. Parts beyond the fourth are ignored.
                ModuleVersionAdd(verArray.Length > 0 ? verArray[0] : "", verArray.Length > 1 ? verArray[1] : "");
                ModuleVersionAdd(verArray.Length > 2 ? verArray[2] : "", verArray.Length > 3 ? verArray[3] : "");
            }
            catch (Exception)
            {
                // Handles every exception from the block above, including a missing DLL, with a
                // message telling the user to reinstall and stop working.
                MessageManager.SimpleMessageShow("エラー", "システムの一部が壊れています" + Environment.NewLine
                    + "魔法陣をアンインストールして、再度インストールしてください",
                    "システムの一部が壊れています" + Environment.NewLine 
                    + "魔法陣をアンインストールして、再度インストールしてください" + Environment.NewLine
                    + "このまま作業を続けないでください。",
                    "FENDEVIO SYSTEM ERROR");
            }
        }
    }
}
