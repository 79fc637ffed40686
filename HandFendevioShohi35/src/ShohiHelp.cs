/*
 * Maps the name of an open form or dialog to a help page number and opens that help page. The
 * overload that takes a form switches on the form's Name and returns 0 when nothing matches. The
 * overload that takes a string covers four dialog names and returns -1 otherwise. HelpMain
 * resolves a name through the string overload and, unless the result is -1, passes it to
 * ShowHelp.ShowPDFHelp, swallowing any exception. The class keeps no state; the public constants
 * are further fixed numbers with the same HP_ prefix.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
	/// <summary>
	/// The class has only constants and static methods, so no instance is needed and calls may come
	/// in any order.
	/// </summary>
	class ShohiHelp
	{
		/// <summary>
		/// Both print-setting constants hold 34, so code using either name gets the same number.
		/// </summary>
		public const int HP_S01000_PRINT_SETTING = 34;
		public const int HP_S02000_PRINT_SETTING = 34;
		/// <summary>
		/// The three import constants are consecutive values, 74, 75 and 76.
		/// </summary>
		public const int HP_KAIKEI_IMPORT         = 74;
		public const int HP_KAIKEI_IMPORT_CONFIRM = 75;
		public const int HP_KAIKEI_IMPORT_DONE    = 76;
		/// <summary>
		/// 引数フォームが開いている時に有効であるヘルプメニュー番号を返す。
		/// </summary>
		/// <param name="form_">フォーム</param>
		public static int GetTableHelpPageNo(FormMDIBase form_)
		{
			// Matching is an exact, case-sensitive string comparison on Name. form_ itself must
			// not be null, because reading its Name would throw before the switch runs.
			switch (form_.Name)
			{
				// For example, a form whose Name is "K01000_KIHON" returns 133.
				case "K01000_KIHON"                 : return 133;// 基本情報
				case "KZKIHO_KIHON"                 : return 136;// 保険者情報
				// This label has no body and is stacked on the next case, so "KZDAIS_KIHON" and
				// "KZDAIA_KIHON" both return 138.
				case "KZDAIS_KIHON":                               // 代理人（申請者）情報
				case "KZDAIA_KIHON"                 : return 138;// 代理人（代筆者）情報
				// This label is stacked in the same way, so both names return 141.
				case "KZTMP1_KIHON":                               // 支援額仮登録Ⅰ
				case "KZKSA1_KIHON"                 : return 141;// 支援額記載
				// This label is stacked in the same way, so both names return 149.
				case "KZTMP2_KIHON":                               // 支援額仮登録Ⅱ
				case "KZKSA2_KIHON"                 : return 149;// 支援額決定
				case "M01001_SINKOKU"               : return 157;// 支給申請書
				case "M03001_SINKOKU"               : return 158;// 同意書
				case "M02001_SINKOKU"               : return 161;// 委任状
				case "S31000_SINKOKU"               : return 165;// 情報提供に関する同意書
				case "S32000_SINKOKU"               : return 170;// 継続申請用の同意書
				case "S33000_SINKOKU"               : return 175;// 払戻同意書
				case "H01300_SINKOKU"               : return 180;// D級／事業所名（訓練給付）
				case "H02300_SINKOKU"               : return 182;// D級／事業所状況（訓練給付）
				case "H04300_SINKOKU"               : return 187;// D級／事業所名（食事給付）
				case "H05300_SINKOKU"               : return 189;// D級／事業所状況（食事給付）
				case "H01100_SINKOKU"               : return 193;// A級／利用給付の対象となる利用期間（訓練給付）
				case "H01200_SINKOKU"               : return 195;// A級／画像版の必要事項（訓練給付）
				case "H02100_SINKOKU"               : return 197;// B級／授業科目・授業単位数（訓練給付）
				case "H02222_SINKOKU"               : return 201;// B級／推奨経路①（訓練給付）
				case "H04100_SINKOKU"               : return 205;// A級／利用給付の対象となる利用期間（食事給付）
				case "H04200_SINKOKU"               : return 207;// A級／画像版の必要事項（食事給付）
				case "H05100_SINKOKU"               : return 209;// B級／授業科目・授業単位数（食事給付）
				case "H05222_SINKOKU"               : return 213;// B級／推奨経路①（食事給付）
				case "H66666_SINKOKU"               : return 216;// 大学への照会依頼書（訓練給付）
				case "M00381_SINKOKU"               : return 218;// 養成施設への照会依頼書（訓練給付）
				case "M00382_SINKOKU"               : return 220;// 養成施設への照会依頼書（食事給付）
				case "M31000_SINKOKU"               : return 222;// 事業所への照会依頼書（訓練給付）
				case "M32000_SINKOKU"               : return 223;// 事業所への照会依頼書（食事給付）
				case "M33000_SINKOKU"               : return 224;// 事業所への照会依頼書
				case "M34000_SINKOKU"               : return 225;// 事業所への照会依頼書（資格要件④）
				case "M35000_SINKOKU"               : return 226;// 遡及受給に係る照会依頼書
				case "M04001_SINKOKU"               : return 227;// 本人記載箇所記載例等
				case "M05001_SINKOKU"               : return 231;// 代理人記載箇所記載例等
				case "KYOTEI_KIHON"                 : return 235;// 修学状況等報告書
				case "S03000_SINKOKU"               : return 238;// 追加申請用の同意書
				case "M16000_SINKOKU"               : return 240;// 高額介護合算療養費等の支給に関する記入案内
				case "TS0103_TODOKE"                : return 243;// TS0103説明
				case "TS0202_TODOKE"                : return 245;// TS0202説明
				case "TS0300_TODOKE"                : return 246;// TS0300説明
				case "TS0400_TODOKE"                : return 247;// TS0400説明
				case "TS9999_TODOKE"                : return 248;// その他の説明
				case "T01000_TODOKE"                : return 249;// 異動（住所変更）届
				case "T02000_TODOKE"                : return 250;// 異動（口座変更）届
				case "T03000_TODOKE"                : return 251;// 異動（氏名変更）届
				case "T03002_TODOKE"                : return 252;// 異動（氏名変更・戸籍抄本）届
				case "T04000_TODOKE"                : return 253;// 異動（戸主変更）届
				case "T05000_TODOKE"                : return 254;// 異動（生活保護変更）届
				case "T06000_TODOKE"                : return 255;// 在学状況変更届
				case "T07000_TODOKE"                : return 256;// 就職届
				case "T08000_TODOKE"                : return 257;// 事業所/養成施設異動（状況変更）届
				case "T10200_TODOKE"                : return 258;// 事業所/養成施設異動（経営者変更）届
				case "T10300_TODOKE"                : return 259;// 事業所/養成施設異動（指導者変更）届
				case "T11000_TODOKE"                : return 260;// 就学中の他法給付に伴う申出書
				case "T12000_TODOKE"                : return 261;// 所得報告書・申出書『農林漁業、不動産業、農地の貸付、山林の伐採又は譲渡に関する所得』
				case "T13000_TODOKE"                : return 262;// 所得報告書・申出書（緊急）
				case "T14000_TODOKE"                : return 263;// 所得報告書・申出書（通常）
				case "T22000_TODOKE"                : return 264;// 資格喪失届
				case "T23000_TODOKE"                : return 265;// 中断・再開届
				case "T24000_TODOKE"                : return 266;// 追加申請書
				case "T25000_TODOKE"                : return 267;// 誓約書
				case "T26002_TODOKE"                : return 268;// 遡及受給申請書（訓練給付）
				case "T26003_TODOKE"                : return 269;// 遡及受給申請書（食事給付）
				case "T28014_TODOKE"                : return 270;// 住居に関する届出書（支援額Ⅳ）
				case "T28015_TODOKE"                : return 271;// 住居に関する届出書（実家等⇒転居）
				case "T29000_TODOKE"                : return 272;// 福祉事務所への通知依頼書
				case "T30000_TODOKE"                : return 273;// 世帯状況等報告書
				case "T31000_TODOKE"                : return 274;// 特別交付金申請書
				case "T31002_TODOKE"                : return 275;// 特別交付金記入上の注意
				case "T32000_TODOKE"                : return 276;// 住所地の特例に関する調査依頼書
				case "T33000_TODOKE"                : return 277;// 特別交付金添付書類一覧
				case "T34000_TODOKE"                : return 278;// 就学状況報告書
				case "H06000_TODOKE"                : return 279;// 届出書記入上の注意
				case "NSHOHI_NOFU"                  : return 282;// 値入力用戸籍入力
				case "SITRAN_ITIRAN"                : return 284;// 支払調整一覧表
				case "DKIHON_DENSHI"                : return 288;// 電子媒体情報
				case "DSOUFU_DENSHI"                : return 290;// 電子媒体送付書
				// This overload signals "no match" with 0, while the dialog overload uses -1, so
				// callers must test each overload's sentinel separately.
				default                             : return 0;// ヘルプ有効のフォームが開いていないので処理終了。
			}
		}

		/// <summary>
		/// 引数ダイアログが開いている時に有効であるヘルプメニュー番号を返す。
		/// </summary>
		/// <param name="name_">ダイアログ名</param>
		public static int GetTableHelpPageNo(string name_)
		{
			// A null name_ matches none of the constant cases and reaches default, so it returns
			// -1 rather than throwing.
			switch (name_)
			{
				case "DialogPasswordSetting" : return 107;// パスワードの登録・変更
				case "DialogPasswordInput"   : return 108;// パスワードの入力
				case "MyNumberInputDialogShohi"   : return 105;// 被保険者番号の入力支援
				case "DialogPasswordChange"   : return 109;// パスワードの変更
				// HelpMain tests for exactly this -1 to decide whether to show anything.
				default                      : return -1;// ヘルプ有効のフォームが開いていないので処理終了。
			}
		}

		/// <summary>
		/// 引数フォームのヘルプを表示します。
		/// </summary>
		/// <param name="name_">フォーム名</param>
		public static void HelpMain(string name_)
		{
			// The try covers both the lookup and the display, so a failure anywhere inside ends
			// the call with no result or error reported to the caller.
			try
			{
				// Because a string is passed, the call binds to the dialog overload.
				// "DialogPasswordInput" yields 108, while a form name such as "K01000_KIHON" falls
				// to default and yields -1.
				int nPageNo = GetTableHelpPageNo(name_);//コントロールの名前からPDFファイルの先頭（フロント）からのページ数を取り出す
				// Only -1 is filtered out, and each of the four dialog pages reaches ShowPDFHelp.
				if ( nPageNo != -1 ) ShowHelp.ShowPDFHelp(nPageNo);
			}
			catch
			{
				// ここでの例外は無視（例えばヘルプファイルが見つからなかった場合とか！）
			}
		}
	}
}
