/*
 * Prepares a machine after installation. It checks whether the Windows Temp folder is writable,
 * then creates a shared settings folder and a set of data folders under the user's documents
 * folder. It grants access to these folders by running cacls, and writes a runtime config for the
 * first matching application config found beside the executable. Main drives every step in order.
 * The ACL helpers each start cacls hidden and wait for it, and ApplicationConfigWrite acts only on
 * Windows 8 and later. Most steps swallow their own exceptions, while an exception reaching Main's
 * outer catch silently ends all remaining work.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace AfterInstSetACL
{
    static class Program
    {
        //---API---
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner,
            System.Text.StringBuilder lpszPath, int nFolder, bool fCreate);
        //---API---

        //ACL設定 (Right_: cacls の権限, 既定はフルコントロール)
        private static void SetACL(string Path_, string Right_ = "F")
        {
            // Only NT-platform systems run cacls; on any other platform the method returns without
            // changing anything.
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Platform != PlatformID.Win32NT)
            {
                return;
            }

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "cacls.exe";
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                // Produces, e.g., "C:\Data" /T /E /G "Authenticated Users":F, where /T applies the
                // grant to all files and subfolders, /E edits the existing ACL instead of
                // replacing it, and /G grants the given right; the path is quoted so spaces
                // survive.
                psi.Arguments = "\"" + Path_ + "\" /T /E /G \"Authenticated Users\":" + Right_;

                Process p = new Process();
                p.StartInfo = psi;
                p.Start();
                // Waiting makes each grant finish before the caller continues, so grants run one
                // at a time; the exit code is not read, and a failure to start cacls is swallowed
                // by the empty catch.
                p.WaitForExit();
            }
            catch(Exception)
            {
            }

            return;
        }

        private static void SetACLCurrentUser(string Path_)
        {
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Platform != PlatformID.Win32NT)
            {
                return;
            }

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "cacls.exe";
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.Arguments = "\"" + Path_ + "\" /T /E /G \"" + WindowsIdentity.GetCurrent().Name + "\":F";

                Process p = new Process();
                p.StartInfo = psi;
                p.Start();
                p.WaitForExit();
            }
            catch (Exception)
            {
            }

            return;
        }

        private static void SetACLEveryOne(string Path_)
        {
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Platform != PlatformID.Win32NT)
            {
                return;
            }

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "cacls.exe";
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                // Same pattern as SetACL, but grants full control to the Everyone group.
                psi.Arguments = "\"" + Path_ + "\" /T /E /G \"Everyone\":F";

                Process p = new Process();
                p.StartInfo = psi;
                p.Start();
                p.WaitForExit();
            }
            catch (Exception)
            {
            }

            return;
        }

        //ファイル削除
        private static void DeleteFile(string file_)
        {
            try
            {
                // Any exception from deletion is swallowed, so a leftover probe file never stops
                // Main.
                System.IO.File.Delete(file_);
            }
            catch
            {
                //日本語版Windows8でDeleteFileで検索するとエラーが出るため
            }
        }

        //configファイルをAppData\Localへ作成
        private static void ApplicationConfigWrite(string file_)
        {
            try
            {
                //OSバージョンチェック
                OperatingSystem osInfo = System.Environment.OSVersion;
                // Major*10+Minor turns a version into one number: 6.2 gives 62 and passes, 6.1
                // gives 61 and is skipped, 10.0 gives 100 and passes.
                if (osInfo.Platform == PlatformID.Win32NT && (osInfo.Version.Major * 10 + osInfo.Version.Minor) >= 62) //Windows8以上
                {
                    StringBuilder sb2_ = new StringBuilder();

                    // The file is rewritten in place next to the executable under the name passed
                    // in, replacing its previous content.
                    string pt_ = Path.Combine(Application.StartupPath, file_);
                    string mpt_ = "";
                    // The second target is one of two fixed update config names, chosen by whether
                    // the name starts with Uchi20.
                    if (file_.StartsWith("Uchi20")) mpt_ = Path.Combine(Application.StartupPath, "FendevioUpdate.exe.config");
                    else mpt_ = Path.Combine(Application.StartupPath, "FendevioUpdate2.exe.config");
                    
                    sb2_.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
                    sb2_.AppendLine(@"<configuration>");
                    sb2_.AppendLine(@"<startup>");
                    sb2_.AppendLine(@"<supportedRuntime version=""v4.0"" sku="".NETFramework,Version=v4.5""/>");
                    sb2_.AppendLine(@"<supportedRuntime version=""v2.0.50727""/>");
                    sb2_.AppendLine(@"</startup>");
                    sb2_.AppendLine(@"</configuration>");

                    // The false argument overwrites rather than appends; Encoding.UTF8 writes a
                    // byte order mark before the text.
                    StreamWriter sw = new StreamWriter(pt_, false, System.Text.Encoding.UTF8);
                    try
                    {
                        sw.Write(sb2_);
                    }
                    finally
                    {
                        sw.Close();
                    }

                    // Names containing Demo get only the application config; all others also get
                    // the update config with identical content.
                    if (!pt_.Contains("Demo"))
                    {
                        sw = new StreamWriter(mpt_, false, System.Text.Encoding.UTF8);
                        try
                        {
                            sw.Write(sb2_);
                        }
                        finally
                        {
                            sw.Close();
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // w7 records that Temp was not writable; User_ records that creating the documents
            // folders failed and must be retried after granting rights.
            bool w7 = false;
            bool User_ = false;
            
            //Windowsフォルダの保護チェック-----------------------
            string path_ = Path.Combine(Environment.GetEnvironmentVariable("windir"), "Temp");
            FileStream fs;

            try
            {
                // Creating and closing a probe file tests write access; any failure there sets w7,
                // while failures in deletion are swallowed inside DeleteFile and do not count.
                fs = File.Create(Path.Combine(path_, "fendevio.tmp"));
                fs.Close();
                DeleteFile(Path.Combine(path_, "fendevio.tmp"));
            }
            catch
            {
                w7 = true;
            }

            if (w7 == true)
            {
                SetACLCurrentUser(path_);
            }
            //---Windowsフォルダの保護チェック-----------------------
            
            //マイドキュメントのパス取得
            StringBuilder sb = new StringBuilder(4096);
            string dp_;
            try
            {
                // Only an exception switches to the Personal folder; the bool result of the call
                // is not checked.
                SHGetSpecialFolderPath(new IntPtr(0), sb, 46, false);
                dp_ = sb.ToString();
            }
            catch (Exception)
            {
                dp_ = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        
            try
            {
                string ctmp_ = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                ctmp_ = Path.Combine(ctmp_, "魔法陣");
                DirectoryInfo di = new DirectoryInfo(ctmp_);
                // Create is called only when the folder is missing, so an existing folder and its
                // contents are kept.
                if (!di.Exists) di.Create();

                string tmp5_ = Path.Combine(ctmp_, "CommonConfig.setting");
                FileInfo fi5 = new FileInfo(tmp5_);
                // Create returns an open stream, and closing it at once leaves an empty file that
                // is not held open.
                if (!fi5.Exists) fi5.Create().Close();

                string tmp9_ = Path.Combine(ctmp_, "MynumberConfig.setting");
                fi5 = new FileInfo(tmp9_);

                // Only a missing file gets the skeleton, so existing settings are never
                // overwritten; a new file holds a UTF-8 declaration and an empty Setting root.
                if (!fi5.Exists)
                {
                    //xmlドキュメントを作る
                    XmlDocument xdoc = new XmlDocument();
                    //XML宣言を作成し、追加する
                    XmlDeclaration dec_ = xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xdoc.AppendChild(dec_);
                    XmlElement root_ = xdoc.CreateElement("Setting");
                    xdoc.AppendChild(root_);
                    xdoc.Save(tmp9_);
                }

                string tmp22_ = Path.Combine(ctmp_, "Master.xml");
                fi5 = new FileInfo(tmp22_);
                if (!fi5.Exists) fi5.Create().Close();

                //データ保存用のフォルダ作成
                string dfol_ = string.Empty;
                string efol_ = string.Empty;
                string mfol_ = string.Empty;
                string mfol2_ = string.Empty;
                string mfol3_ = string.Empty;

                // A failure here, e.g. from lacking rights in the documents folder, sets User_
                // instead of aborting; folders already created remain.
                try
                {
                    dp_ = Path.Combine(dp_, "魔法陣");
                    dfol_ = Path.Combine(dp_, "魔法陣データ");
                    DirectoryInfo di3 = new DirectoryInfo(dfol_);
                    if (!di3.Exists) di3.Create();

                    efol_ = Path.Combine(dp_, "電子申告データ");
                    di3 = new DirectoryInfo(efol_);
                    if (!di3.Exists) di3.Create();

                    mfol_ = Path.Combine(dp_, "マイナンバーデータ");
                    di3 = new DirectoryInfo(mfol_);
                    if (!di3.Exists) di3.Create();

                    mfol2_ = Path.Combine(mfol_, "データ");
                    di3 = new DirectoryInfo(mfol2_);
                    if (!di3.Exists) di3.Create();

                    mfol3_ = Path.Combine(mfol_, "ログ");
                    di3 = new DirectoryInfo(mfol3_);
                    if (!di3.Exists) di3.Create();
                }
                catch
                {
                    User_ = true;
                }

                // The documents path is read again because dp_ was already extended with the
                // subfolder above; this retry has no catch of its own, so a second failure goes to
                // the outer catch and skips the ACL and config steps.
                if (User_ == true)
                {
                    //日本語XPでアダプタからのエラーが出たため・・・
                    try
                    {
                        SHGetSpecialFolderPath(new IntPtr(0), sb, 46, false);
                        dp_ = sb.ToString();
                    }
                    catch (Exception)
                    {
                        dp_ = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    //マイドキュメントのACL権限設定
                    SetACLCurrentUser(dp_);

                    //魔法陣データの指定
                    dp_ = Path.Combine(dp_, "魔法陣");
                    dfol_ = Path.Combine(dp_, "魔法陣データ");
                    DirectoryInfo di3 = new DirectoryInfo(dfol_);
                    if (!di3.Exists) di3.Create();

                    //電子申告データのフォルダ
                    efol_ = Path.Combine(dp_, "電子申告データ");
                    di3 = new DirectoryInfo(efol_);
                    if (!di3.Exists) di3.Create();

                    //マイナンバー関連ディレクトリの指定
                    mfol_ = Path.Combine(dp_, "マイナンバーデータ");
                    di3 = new DirectoryInfo(mfol_);
                    if (!di3.Exists) di3.Create();

                    mfol2_ = Path.Combine(mfol_, "データ");
                    di3 = new DirectoryInfo(mfol2_);
                    if (!di3.Exists) di3.Create();

                    mfol3_ = Path.Combine(mfol_, "ログ");
                    di3 = new DirectoryInfo(mfol3_);
                    if (!di3.Exists) di3.Create();
                }

                // Grants run only after all folders exist, since cacls /T reaches only what is
                // already there; Authenticated Users get full control on the shared folder and on
                // each data folder below.
                SetACL(ctmp_);

                string stpath_ = Application.StartupPath;
                // The install folder gets read access only.
                SetACL(stpath_, "R");
                SetACL(dfol_);
                SetACL(efol_);
                SetACL(mfol_);
                SetACL(mfol2_);
                SetACL(mfol3_);
                string tmp2_ = "";

                // The pattern is not anchored, so any name containing one of the listed words
                // followed by .exe.config matches, e.g. both Uchi20.exe.config and
                // XUchi20.exe.config.
                string patt_ = @"(Hojin|Shotoku|Hotei|Genka|Shohi|Uchi|Sozok).*\.exe\.config";
                Regex reg = new Regex(patt_);

                // Only the top folder is searched, and the files come in whatever order GetFiles
                // returns; the break means only the first match is processed.
                string[] pts_ = Directory.GetFiles(Application.StartupPath, "*.exe.config",SearchOption.TopDirectoryOnly);
                foreach (string pt_ in pts_)
                {
                    tmp2_ = Path.GetFileName(pt_);
                    if (reg.IsMatch(tmp2_) == true)
                    {
                        // Passes the bare file name, and ApplicationConfigWrite rebuilds the full
                        // path from the startup folder.
                        ApplicationConfigWrite(tmp2_);
                        break;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
