// Version information and help.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shohi35;
using Microsoft.CSharp;
using Xunit;

namespace ShohiDemo.Tests
{
    /// <summary>
    /// Same collection as PrintTests, since both replace the static MessageManager.Show.
    /// </summary>
    [Collection("MessageManager.Show")]
    public class VersionHelpTests : IDisposable
    {
        private readonly List<string> shown = new List<string>();
        private readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> savedShow = MessageManager.Show;

        public VersionHelpTests()
        {
            // Records each message and answers OK, so no box blocks the test.
            MessageManager.Show = (text_, title_, buttons_, icon_) => { shown.Add(text_); return DialogResult.OK; };
        }

        public void Dispose()
        {
            MessageManager.Show = savedShow;
        }

        /// <summary>The version screen as FormMain's menu opens it, in a program of its own.</summary>
        private const string VersionScreen = @"
using System; using System.Linq; using System.Windows.Forms; using Hand.Fendevio.Lambda; using Hand.Fendevio.Shohi35;
static class VersionScreen
{
    static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        MessageManager.Show = (text_, title_, buttons_, icon_) => { Console.WriteLine(""MESSAGE "" + text_.Split('\n')[0]); return DialogResult.OK; };
        using (FormMain main = new FormMain())
        using (FormVersionInfo f = new FormVersionInfo(main.D))
        {
            f.Show();
            Console.WriteLine(f.ProductName + "" "" + f.ProductVersion + "" "" + f.CopyRightYear);
            foreach (ListViewItem i in f.Controls.OfType<ListView>().Single().Items) Console.WriteLine(i.SubItems[0].Text + "" "" + i.SubItems[1].Text);
        }
    }
}";

        /// <summary>
        /// The screen looks for the modules beside the program (Application.StartupPath), which under
        /// the test host is the host's folder: run it from a folder that holds the program and the
        /// modules, less the one left out, and return what it shows.
        /// </summary>
        private static string[] VersionScreenLines(string leftOut_)
        {
            // A fresh folder per call, named by a new Guid, keeps runs apart; finally removes it
            // even when an assert throws.
            string dir = Path.Combine(Path.GetTempPath(), "VersionHelpTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Copies the program and modules from the test's own folder; null leaves none out,
                // since no file name equals null.
                foreach (string file in new[] { "ShohiDemo.exe", "lambda2.dll", "FendevioCommon2.dll", "FendevioShared35.dll", "FendevioCipher.dll",
                    "FendevioLogCSV.dll", "ShohiPrn35.dll", "SchemaCheck.dll", "Infragistics.dll" }.Where(f => f != leftOut_))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
                // The compiled screen references the copies, so at run time it loads them from the
                // folder it runs in, where Application.StartupPath points.
                CompilerParameters cp = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll",
                    Path.Combine(dir, "ShohiDemo.exe"), Path.Combine(dir, "lambda2.dll") }, Path.Combine(dir, "VersionScreen.exe"));
                cp.GenerateExecutable = true;
                CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(cp, VersionScreen);
                // Any compile error fails the test here, before a process starts.
                Assert.Empty(built.Errors);
                // Runs under mono, reading UTF-8 to match the encoding the screen sets, since it
                // prints Japanese.
                ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + cp.OutputAssembly + "\"") { UseShellExecute = false, RedirectStandardOutput = true,
                    StandardOutputEncoding = System.Text.Encoding.UTF8 };
                using (Process p = Process.Start(psi))
                {
                    // Output is read to its end before WaitForExit, so a full pipe cannot leave
                    // the child blocked while the test waits.
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    // Empty entries are dropped, but a row whose two cells are empty prints as one
                    // space and is kept, which is the " " expected last.
                    return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void VersionScreenListsEachModuleAndTheSchema()
        {
            // The product line, one row per module, the schema row, then that blank row.
            Assert.Equal(new[]
            {
                "魔法陣 消費税 体験版 1.0 2023",
                "Lambda2.dll 3.0.13.0", "FendevioCommon2.dll 3.0.11.0", "FendevioShared35.dll 1.0.2.0",
                "FendevioCipher.dll 3.0.2.0", "FendevioLogCSV.dll 1.0.0.0", "ShohiPrn35.dll 1.0.0.0",
                "SchemaCheck.dll 1.0.0.0", "Shohi2023 1.0", " ",
            }, VersionScreenLines(null));
        }

        /// <summary>
        /// Leaving out FendevioLogCSV.dll ends the rows after FendevioCipher.dll; only the first
        /// line of the message is printed.
        /// </summary>
        [Fact]
        public void MissingModuleStopsTheRowsAndAsksToReinstall()
        {
            // The message comes from Load, before the screen is read.
            Assert.Equal(new[]
            {
                "MESSAGE システムの一部が壊れています",
                "魔法陣 消費税 体験版 1.0 2023",
                "Lambda2.dll 3.0.13.0", "FendevioCommon2.dll 3.0.11.0", "FendevioShared35.dll 1.0.2.0", "FendevioCipher.dll 3.0.2.0",
            }, VersionScreenLines("FendevioLogCSV.dll"));
        }

        [Fact]
        public void HelpOpensThePageOfTheSheetOrDialog()
        {
            Assert.Equal(133, ShohiHelp.GetTableHelpPageNo(new FormMDIBase { Name = "K01000_KIHON" }));
            ShohiHelp.HelpMain("DialogPasswordInput");
            // The page number is matched with a space on each side, so a number merely containing
            // 108 would not pass.
            Assert.Contains(" 108 ", Assert.Single(shown));
        }

        [Fact]
        public void UnknownSheetHasPageZero()
        {
            // An unknown sheet gives 0, while an unknown dialog gives -1.
            Assert.Equal(0, ShohiHelp.GetTableHelpPageNo(new FormMDIBase { Name = "X99999_KIHON" }));
        }

        [Fact]
        public void UnknownDialogHasNoPageAndHelpShowsNothing()
        {
            Assert.Equal(-1, ShohiHelp.GetTableHelpPageNo("DialogUnknown"));
            // A sheet's name goes to the dialog table too, which does not know it.
            ShohiHelp.HelpMain("K01000_KIHON");
            // With no page, HelpMain shows no message at all.
            Assert.Empty(shown);
        }
    }
}
