/*
 * Status-edit form built on FormStatusEditBase: the constructor configures the data list and
 * registers delegates that open a new FormSearch or FormOptionSetting, each disposed as soon as
 * the base procedure returns. DataListPreview prints the given data set as a DATLST preview
 * through PrintShohi and reports any failure in an error box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.SchemaCheck;

namespace Hand.Fendevio.Shohi35
{
	/// <summary>
	/// ステータス編集画面クラス
	/// </summary>
	public partial class FormStatusEdit : Hand.Fendevio.Lambda.FormStatusEditBase
	{
		public FormStatusEdit()
		{
			InitializeComponent();

			// Passes false here, whereas FormSyusei and FormYotei pass true for the same setting.
			UtilityShohi.DataListSetting(userControlDataList1, false);
			SearchFormShow = new InvokeSearchFormShow(SearchFormShowProcCall);
			OptionFormShow = new InvokeOptionFormShow(OptionFormShowProcCall);
		}

		private void SearchFormShowProcCall()
		{
			using(FormSearch f = new FormSearch())
			{
				SearchFormShowProc(f);
			}
		}
		
		private void OptionFormShowProcCall()
        {
            using(FormOptionSetting f = new FormOptionSetting())
            {
				OptionFormShowProc(f);
            }
        }
		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{

		}
		
		protected override void DataListPreview(DataSet _dataSet)
		{
			try
			{
				PrintShohi print = new PrintShohi(_dataSet, MessageMan);
				print.Preview("DATLST");
			}
			catch(Exception ex)
			{
				MessageBox.Show(string.Format("表示できません。\n{0}",ex.Message),"エラー《プレビュー》",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
			

	}
}
