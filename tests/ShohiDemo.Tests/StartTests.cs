/*
 * Checks that a new FormMain takes the program's display name as its title and fills its MainMenu
 * table with the same names, in the same order, as the MenuData.xml embedded in the program's
 * assembly, K01000_KIHON first.
 */
using System.Data;
using System.Linq;
using Hand.Fendevio.Shohi35;
using Xunit;

namespace ShohiDemo.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartGivesFormMainWithTheFormsOfMenuData()
        {
            using (FormMain f = new FormMain())
            {
                Assert.Equal(Program.DISPLAYNAME, f.Text);
                var menu = new DataSet();
                // Read straight from the resource, so the expected list does not come through
                // FormMain.
                menu.ReadXml(typeof(FormMain).Assembly.GetManifestResourceStream("Hand.Fendevio.Shohi35.MenuData.xml"));
                Assert.Equal(
                    menu.Tables["MainMenu"].Rows.Cast<DataRow>().Select(r => (string)r["Name"]),
                    f.D.T.Tables["MainMenu"].Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
                Assert.Equal("K01000_KIHON", f.D.T.Tables["MainMenu"].Rows[0]["Name"]);
            }
        }
    }
}
