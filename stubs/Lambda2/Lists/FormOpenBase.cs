// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the screen that chooses data files
// to make new data from; Open closes it with the chosen files.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class FormOpenBase : FormDataListBase
    {
        public FormOpenBase()
        {
            SelectedFiles = new List<string>();
            userControlDataList1.ItemDoubleClick += (s, e) => OpenTool();
        }

        /// <summary>The full paths of the chosen data files.</summary>
        public List<string> SelectedFiles { get; private set; }

        protected override void OpenTool()
        {
            List<FendevioData> chosen = userControlDataList1.SelectedData;
            if (chosen.Count == 0) return;
            SelectedFiles = chosen.ConvertAll(d => d.FilePath);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
