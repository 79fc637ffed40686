/*
 * Prints this report form four records to a page from table H060001, sorted by VIEWIDX, through a
 * single drawing class built in the constructor. That class attaches two callbacks to the base
 * DrawClass. JyokenPrint decides per field whether it prints on later pages, and it reformats the
 * reference number and era fields. GetMynumber returns the individual number text when
 * K01000_T_1_1_28 is 1, taken from the cipher data's NUMBER1 table or from myHash depending on
 * X_Cloud. The override onMyNumberPrintIsPrintSetting then applies K01000_T_1_1_44 to print, mask
 * or hide that number, reading the DataRows array that the constructor filled.
 */
using System;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.FendevioCipher;

//*********************************************************
// 冠水災申告書の個夛印刷クラス
//
//*********************************************************
namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// The constructor adds exactly one DrawH06000 to drawClasses. Its page count is rounded up: 9
    /// records give (9+3)/4 = 3 pages, and 0 records give 0, which is then raised to 1. It fills
    /// DataRows[0] before registering the callbacks, because the masking logic indexes that array
    /// by record number.
    /// </summary>
    class PrintH06000 : PrintClass
    {
        //*********************************************************
        // 冠水災申告書の個夛印刷クラスのイニシャライズ
        //
        // id_      : 帳票識別ＩＤ
        // dm_      : 個夛印刷で利用するデータマネージャクラス
        //            →通常、ＬＩｎｋやＣｉｐｈｅｒは利用しない
        //
        //*********************************************************
        public PrintH06000(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            //継承元で自分の物を生成するための自分専用印刷実行クラスのコンストラクターを呼び出す
            drawClasses.Add(new DrawH06000(id_, PrintShohi.PRINTDATADLL, dm_));
        }


        //*********************************************************
        // 冠水災申告書の個夛印刷に伴うセル汎用印刷クラス
        //
        //*********************************************************
        private class DrawH06000 : DrawClass
        {
            //*********************************************************
            // 自分専用印刷実行に伴う初期化処理
            //
            // id_       : 帳票識別ＩＤ
            // printdll_ : オフセットなどなどの印刷システムにかかわる部分を記憶するクラス
            // dm_       : 個夛印刷で利用するデータマネージャクラス
            //             →通常、ＬＩｎｋやＣｉｐｈｅｒは利用しない
            //
            //*********************************************************
            public DrawH06000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //最大ページ数はレコード件数を４で割った数
                //１ページあたりレイアウトが４つ
                MaxPageNo = (PrintUtility.RecordCount(dm_.T.Tables["H060001"],"") + 3) / 4;

                //データが一つも無くても、とりあえず１枚は印刷することにしている
                if (MaxPageNo == 0) MaxPageNo = 1;

                //渡された全部のデータテーブルから条件に合った列の行の配列を取得している
                DataRows = new DataRow[1][];

                //ソート照準を指定して行配列を得ている
                DataRows[0] = dm_.T.Tables["H060001"].Select("", "VIEWIDX");

                //帳票個別判定イベントに例外的に印刷位置と内容を自分で決定して印刷する処理を登録する
                onJudgeJyoken += new judgeJyoken(JyokenPrint);

                //帳票個別判定イベントにマイナンバー用の処理を登録する
                onGetMynumber += new InvokeGetMynumber(GetMynumber);

            }


            //*********************************************************
            // 帳票個別判定イベントで個別にプリントの判断を行う
            //
            // outrec_   : 判定フィールドのクラス
            // dm_       : 
            // recno_    : 対象デ―タのレコードナンバー
            //
            //*********************************************************
            private void JyokenPrint(ref OutRecClass outrec_,DataManager dm_, int recno_)
            {


                //2ページ目以降は色々省く
                if (CurPageNo > 1)
                {
                    //印刷可否をまず、「データ種類が定型原始」に初期化して
                    outrec_.IsPrint = outrec_.FieldName._データ種類.Equals(DataKind.定型項目);
                }

                //ここからは特殊な印刷をするフィールドの記述
                switch (outrec_.FieldName.ToString())
                {
                    // This field is forced to print on every page, even after page one where only
                    // 定型項目 fields keep IsPrint. StrConv with Wide turns half-width characters into
                    // full-width ones, so "12" becomes "１２".
                    case "X_SEIRIBANGO":
                        //特殊な印刷は！
                        outrec_.IsPrint = true;

                        //文字列の全角変換
                        outrec_.Text[0] = Microsoft.VisualBasic.Strings.StrConv(outrec_.Text[0],
                               Microsoft.VisualBasic.VbStrConv.Wide, 0);
                        break;
                    // Every field whose 個別判定要素 is "年号" has its text converted by
                    // Utility.GengoFromShort on every page. Whether it prints after page one still
                    // depends on the 定型項目 check above, except for the two fields below.
                    default:
                        //年号の判定要素を持ったフィールドなら
                        if (outrec_.Jyoken.個別判定要素.Equals("年号"))
                        {

                            switch (outrec_.FieldName.ToString())
                            {
                                // H06000_T_1_1_9 and H06000_T_1_1_10 are forced to print,
                                // overriding the page-two-onward 定型項目 check.
                                case "H06000_T_1_1_9":
                                case "H06000_T_1_1_10":
                                    //特殊な印刷は！
                                    outrec_.IsPrint = true;
                                    break;
                            }
                            //文字列を年号表記に
                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        }
                        break;
                }
            }

            //*********************************************************
            // 帳票個別判定イベントで個別にマイナンバーの取得を行う
            //
            // outrec_   : 判定フィールドのクラス
            // id_       : 受付情報を識別するためのＩＤ
            //             →暗号化器が持つキーの文字列
            // cipherD_  : 暗号化器のデータを持ったクラス
            //
            //*********************************************************
            private string GetMynumber(ref OutRecClass outrec_,string id_,CipherDataManager cipherD_)
            {

                // The empty string is returned when linking is off, when the field is neither
                // number field, when the lookup finds nothing, or when the field is hidden.
                string mynumber = "";

                //申告書から連携するなら
                if (this.DataManager["K01000_T_1_1_28"].I == 1)
                {

                    // C37 carries the number when X_Cloud is 0, and C38 carries it when X_Cloud is
                    // 1. Each case sets IsPrint false on its own field whenever X_Cloud is not its
                    // mode value.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "H06000_D_1_C37":       //個人番号
                            if (this.DataManager["X_Cloud"].I == 0)
                            {
                                // The lookup runs only when the DataManager's CipherD and its
                                // NUMBER1 table both exist and id_ is not empty.
                                if (this.DataManager.CipherD != null && this.DataManager.CipherD.T.Tables["NUMBER1"] != null)
                                {
                                    //もし、IDが入ってれば
                                    if (id_ != string.Empty)
                                    {
                                        // Single quotes in id_ are doubled so the value stays one
                                        // literal inside the DataTable.Select filter; for example
                                        // O'x becomes 'O''x'. The mynumber column of the first
                                        // matching row is used.
                                        DataRow[] dr = cipherD_.T.Tables["NUMBER1"].Select("mynumber_id = '" + id_.Replace("'", "''") + "'");
                                        if (dr.Length != 0)
                                            mynumber = dr[0]["mynumber"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "H06000_D_1_C38":       //個人番号
                            if (this.DataManager["X_Cloud"].I == 1)
                            {
                                string[] strID;
                                // In cloud mode the number is the first element of the string
                                // array stored in myHash under id_. A missing key yields an empty
                                // string.
                                if (this.DataManager.myHash.TryGetValue(id_,out strID))
                                    mynumber = strID[0];
                                else
                                    mynumber = "";
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                    }
                }
                else
                {
                    //帳票プロパティの定型項目⇒自社連携
                    outrec_.IsPrint = false;
                }

                return mynumber;
            }

            //*********************************************************
            // マイナンバーの印刷に伴う初期化処理
            //
            // outrec_   : マイナンバーのフィールドの一部に対して印刷するしないを個別で判定する
            //
            // str_      : マイナンバーの場合は何もしない
            // recno_    : 対象デ―タのレコードナンバー
            //
            //*********************************************************
            override protected void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {

                //クラウドじゃないときはマイナンバーを印刷する
                if (this.DataManager["X_Cloud"].I == 0 && outrec_.FieldName.ToString() == "H06000_D_1_C37" &&
                    this.DataManager["K01000_T_1_1_28"].I == 1)
                {
                    // K01000_T_1_1_44 picks the display mode: 0 prints the text as is, 1 masks it
                    // with twelve asterisks, and 2 hides it. Any other value leaves IsPrint as it
                    // was.
                    switch (this.DataManager["K01000_T_1_1_44"].I)
                    {
                        case 0:
                            //印刷する
                            outrec_.IsPrint = true;
                            break;
                        // The row array index is FieldName.要素１ minus one, so 要素１ "1" reads
                        // DataRows[0], the only array the constructor builds.
                        case 1:
                            //番号に変更する
                            //設定値から要素の番号
                            int i = Int32.Parse(outrec_.FieldName.要素１) - 1;
                            //汎用印刷で使っている変数から値
                            if (recno_ < DataRows[i].Length)
                            {
                                // Masking needs both the C37 column of the sorted row and the
                                // field text to be non-blank after trimming; otherwise the field
                                // is hidden rather than printing asterisks over nothing.
                                if ((string)DataRows[i][recno_]["C37"] != string.Empty && outrec_.Text[0].Trim().Length > 0)
                                {
                                    //設定値から文字に置き換えて印刷
                                    outrec_.Text[0] = "************";
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                            }
                            else
                            {
                                // A record number at or past the end of the sorted rows also hides
                                // the field.
                                outrec_.IsPrint = false;
                            }
                            break;
                        case 2:
                            //印刷しない
                            outrec_.IsPrint = false;
                            break;
                    }
                }
                else if (this.DataManager["X_Cloud"].I == 1 && outrec_.FieldName.ToString() == "H06000_D_1_C38" &&
                    this.DataManager["K01000_T_1_1_28"].I == 1)
                {
                    // The cloud branch applies the same three modes, but to field C38.
                    switch (this.DataManager["K01000_T_1_1_44"].I)
                    {
                        case 0:
                            //印刷する
                            outrec_.IsPrint = true;
                            break;
                        // In cloud mode, masking keeps IsPrint true and blanks the text when there
                        // is no value, instead of hiding the field as the non-cloud branch does.
                        case 1:
                            //番号に変更する
                            outrec_.IsPrint = true;
                            string str = string.Empty;
                            //ログイン時
                            if (this.DataManager.LinkD.IsLogin)
                            {
                                // When logged in, the decision uses the field text already present
                                // with spaces removed: "  " becomes "" and "1234" becomes twelve
                                // asterisks.
                                outrec_.Text[0] = outrec_.Text[0].Replace(" ", "").Length > 0 ? "************" : "";
                            }
                            else
                            {
                                // Otherwise the value is read from the row column named by
                                // FieldName.Column. A failing parse of 要素１ or a bad index is
                                // swallowed by the empty catch, and a missing column is skipped by
                                // the null check. In those cases str stays empty and the text
                                // becomes "".
                                try
                                {
                                    //設定値から要素の番号
                                    int i = Int32.Parse(outrec_.FieldName.要素１) - 1;

                                    //汎用印刷で使っている変数から値
                                    if (recno_ < DataRows[i].Length)
                                    {
                                        if (DataRows[i][recno_].Table.Columns[outrec_.FieldName.Column] != null)
                                        {
                                            str = DataRows[i][recno_][outrec_.FieldName.Column].ToString();
                                        }
                                    }
                                }
                                catch { }

                                //設定値から文字に置き換えて印刷
                                outrec_.Text[0] = str.Replace(" ", "").Length > 0 ? "************" : "";
                            }
                            break;
                        case 2:
                            //印刷しない
                            outrec_.IsPrint = false;
                            break;
                    }
                }
            }

        }
    }
}
