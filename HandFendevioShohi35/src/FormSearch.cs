/*
 * Hides the subdirectory-check panel and unchecks and hides checkSyusei when this search form
 * loads.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
	public partial class FormSearch : Hand.Fendevio.Lambda.FormSearchBase
	{
		public FormSearch()
		{
			InitializeComponent();
		}
		private void FormSearch_Load(object sender, EventArgs e)
		{
			panel_SubDirectoryCheck.Visible = false;
			checkSyusei.Checked = false;
			checkSyusei.Visible = false;
		}
    }
}
