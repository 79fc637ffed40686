using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace AfterInstSetACL.Tests
{
    public class AfterInstSetACLTests
    {
        [Fact]
        public void StartCreatesSettingsAndDataFolders()
        {
            // A fresh folder per run, so folders left by an earlier run cannot make the existence
            // checks pass.
            string home = Path.Combine(Path.GetTempPath(), "acl-" + Guid.NewGuid().ToString("N"));
            string windir = Path.Combine(home, "windows");
            Directory.CreateDirectory(Path.Combine(windir, "Temp"));

            // The program runs as its own process under mono, so the HOME and windir set below
            // change only its environment, not the test's.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AfterInstSetACL.exe") + "\"")
            {
                UseShellExecute = false,
            };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["windir"] = windir;
            using (Process p = Process.Start(psi))
            {
                // Bounded at 60 seconds so a hung process fails the test rather than blocking the
                // run.
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }

            string data = Path.Combine(home, "魔法陣");
            Assert.True(Directory.Exists(Path.Combine(data, "魔法陣データ")));
            Assert.True(Directory.Exists(Path.Combine(data, "電子申告データ")));
            Assert.True(Directory.Exists(Path.Combine(data, "マイナンバーデータ", "データ")));
            Assert.True(Directory.Exists(Path.Combine(data, "マイナンバーデータ", "ログ")));

            // The settings are expected in the machine-wide folder, not under the temp HOME, so
            // the cleanup below leaves them.
            string common = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "魔法陣");
            Assert.True(File.Exists(Path.Combine(common, "CommonConfig.setting")));
            Assert.True(File.Exists(Path.Combine(common, "Master.xml")));
            var setting = new XmlDocument();
            setting.Load(Path.Combine(common, "MynumberConfig.setting"));
            Assert.Equal("Setting", setting.DocumentElement.Name);
            Directory.Delete(home, true);
        }
    }
}
