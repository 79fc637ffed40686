/*
 * Form for building scheduled-return data, based on FormOpenBase and set up like FormSyusei. On
 * load it relabels the Open tool and sets a lower bound on the first system filter's first detail.
 * It then adds an Equal string detail matching X_SHINKOKUKBNkubunCD against two codes and
 * registers a callback that admits only records whose X_KAZEIKIKANTOKUREI is "1". Preview failures
 * are wrapped in a LambdaException and shown with its detail text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using Infragistics.Win.UltraWinToolbars;

namespace Hand.Fendevio.Shohi35
{
	public partial class FormYotei : Hand.Fendevio.Lambda.FormOpenBase
	{
		public FormYotei()
		{
			InitializeComponent();

			UtilityShohi.DataListSetting(userControlDataList1, true);
			SearchFormShow = new InvokeSearchFormShow(SearchFormShowProcCall);
			OptionFormShow = new InvokeOptionFormShow(OptionFormShowProcCall);
		}

		#region イベントメソッド
		private void FormYotei_Load(object sender, EventArgs e)
		{
			try
			{
				#region タイトル修正
	
				ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = "予定申告データ作成(&O)";
				ultraToolbarsManager1.Tools["Open"].SharedProps.ToolTipText = "予定申告データを作成します";

				#endregion
					
				#region フィルタ追加
	
				FilterItem filterItem = userControlDataList1.SystemFilter.FilterItems[0];	
				// Sets IntMin only when the item already has a detail, which avoids an index error
				// on an empty list.
				if(filterItem.FilterDetails.Count > 0)
				{
					filterItem.FilterDetails[0].IntMin = Utility.VersionStringConvert("体験 - 0.0");
				}

				FilterDetail filterDetail = new FilterDetail();

				filterDetail.Enabled = true;
				filterDetail.DataType = FilterDataType.String;
				filterDetail.FilterType = StringFilterType.Equal;
				filterDetail.ITTagName = "X_SHINKOKUKBNkubunCD";
				// Joins the yoteikarisaki and yoteishinkoku codes with "|" into one check string.
				filterDetail.CheckString = LambdaMainProperty.ShinkokuKubunNo(ShinkokuKubunCD.yoteikarisaki).ToString() + "|" + LambdaMainProperty.ShinkokuKubunNo(ShinkokuKubunCD.yoteishinkoku).ToString();

				filterItem.FilterDetails.Add(filterDetail);
				filterItem.AddCheck += new FilterItem.InvokeAddCheck(filterItem_AddCheck);

				userControlDataList1.SystemFilter.FilterItems.Add(filterItem);
				userControlDataList1.SystemFilter.Select(filterItem);

				#endregion
			}
			catch{}
		}
		/// <summary>
		/// Returns true only when the field is exactly "1"; any other value, including empty, makes
		/// the callback return false.
		/// </summary>
		private bool filterItem_AddCheck(FendevioData fendevioData_)
		{
			if(fendevioData_.ItItems["X_KAZEIKIKANTOKUREI"] != "1")
				return false;
			return true;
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
		#endregion

		#region プロパティバーのイベント

		/// <summary>
		/// プロパティバーのボタンクリックイベント
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "ヘルプ":
					ShowHelp.ShowPDFHelp(HelpPageLocation.systemyoteisinkokuginimain);
					break;
			}
		}

		#endregion

		/// <summary>
		/// データ一覧-名称印刷をクリックした時の処理を記述します。
		/// </summary>
		/// <param name="_dataSet"></param>
		protected override void DataListPreview(DataSet _dataSet)
		{
			try
			{
				PrintShohi print = new PrintShohi(_dataSet, MessageMan);
				print.Preview("DATLST");
			}
			catch (Exception ex)
			{
				// Unlike the plain message box in the other forms, this passes the failure into a
				// LambdaException, and its message and detail string feed SimpleMessageShow.
				LambdaException lex = new LambdaException("プレビューエラー" + Environment.NewLine + "データ一覧プレビューでエラーが発生しました", ex);
				MessageManager.SimpleMessageShow("プレビューエラー",
					lex.Message,
					lex.GetExceptionDetailString(),
					"FormYotei－DataListPreview");
			}
		}

		private void FormYotei_KeyDown(object sender, KeyEventArgs e)
		{
			if (Keys.F1 == e.KeyCode)
				ShowHelp.ShowPDFHelp(HelpPageLocation.systemyoteisinkokuginimain);
		}

	}
}
