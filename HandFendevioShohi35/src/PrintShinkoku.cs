/*
 * Builds the consumption-tax return printout by giving the base print class one or two
 * DrawShinkoku drawers. Each drawer hooks its private handlers into the base DrawClass events.
 * JyokenPrint rewrites each OutRecClass entry passed by ref, changing its visibility, text,
 * position and font. Zero decides per field from related DataManager values, and GetMynumber
 * supplies the number string for three return fields. The onMyNumberPrintIsPrintSetting override
 * then masks or hides those fields. Every decision reads shared values from the DataManager by
 * string key, and many branches also switch on the drawer's ID so one field name can follow
 * different flags on different forms.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.FendevioCipher;
using System.Data;
using System.Drawing;

namespace Hand.Fendevio.Shohi35 {
    //印刷クラス
    // * PrintClass 上記IDで消費税申告書用の印刷クラスをインスタンスしますが、
    //   印刷設定が１ページ目は通常通りの消費税申告書を印刷しますが、
    //   ２ページ目は仮決算時の社会保障の充当額をのみ表示するというものだった場合、
    // * この場合は、親クラスで読み込まれるIDを、M04001として、
    //   PrintDataXMLを親のIDを使用し、小クラスのみ独自のIDを使用すれば、
    //   親クラスと小クラスの一部を別々のxmlから読み込むことが可能となります。
    //   尚、上記で2ページよりも場合以下は使用できません。
    //   ※個別印刷機能内でファイルを変更しても処理をキャンセルした場合は
    //     ファイルは書き戻されませんのでご注意下さい
    //
    // * 扱いとしては、DrawClassがサポートされてる処理の中のみですので、
    //   例えばM04001の独自IDはM04001_1となり、
    //   PrintSettingDataでclassIDがM04001がサポートしているDrawClassはそのIDで記述し
    //   そこにサポートしているDrawClassを記述する感じで用いて下さい
    internal class PrintShinkoku : PrintClass {
        /// <summary>
        /// The first drawer always uses the given id. Five ids also get a second drawer whose id
        /// has "_1" appended, so its layout is looked up separately. For example "H05222" yields
        /// drawers "H05222" and "H05222_1", while "S31000" yields only "S31000". Both drawers share
        /// the same DataManager and the same DLL name.
        /// </summary>
        public PrintShinkoku(string id_, DataManager dm_) :
            base(id_, dm_)
        {
            // The main drawer is added before the switch, so it always comes first in drawClasses,
            // ahead of any "_1" drawer.
            drawClasses.Add(new DrawShinkoku(id_, PrintShohi.PRINTDATADLL, dm_));
            // Only these exact, case-sensitive ids get the extra drawer; every other id falls to
            // the empty default.
            switch (id_) {
                case "M04001":
                case "M05001":
                case "H05100":
                case "H05222":
                case "H05300":
                    drawClasses.Add(new DrawShinkoku(id_ + "_1", PrintShohi.PRINTDATADLL, dm_));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// One drawer per print ID. The ID property inherited from DrawClass is what the switches
        /// below compare against, so the same handler code serves every form this class is built
        /// for.
        /// </summary>
        public class DrawShinkoku : DrawClass {
            #region プロパティー
            /// <summary>
            /// JyokenPrint copies this flag straight into IsPrint for the four form-number fields
            /// S31000/S33000_T_1_1_10 and _21. It defaults to true, so those fields print unless a
            /// caller sets it to false before drawing.
            /// </summary>
            public bool IsChukanNofu { get; set; } = true;
            /// <summary>
            /// JyokenPrint assigns this flag to IsPrint for K01000_T_1_1_14 after mapping its code
            /// to a label. When it is false the label is computed but not shown.
            /// </summary>
            public bool IsKubun { get; set; } = true;
            #endregion

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id_">印刷ID</param>
            /// <param name="printdll_">PrintDataXMLが内包されているDLL</param>
            /// <param name="dm_">印刷に必要なデータ管理が格納されているDataManager</param>
            public DrawShinkoku(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_) {
                    // The three handlers are private and are reached only through these event
                    // subscriptions. Each new DrawShinkoku instance subscribes its own methods, so
                    // the two drawers of one PrintShinkoku judge fields independently but read the
                    // same DataManager.
                    onJyokenZero += new JyokenZero(Zero);
                    onJudgeJyoken += new judgeJyoken(JyokenPrint);
                    onGetMynumber += new InvokeGetMynumber(GetMynumber);
            }

            /// <summary>
            /// 印刷構成クラスにおける印刷条件を判定し、印刷可否を決定する。
            /// 尚、得られた引数はあくまでコピーされたものが渡されますので、
            /// 実際に印字する場合は印刷データリストを再度取得する必要があります。
            /// </summary>
            /// <param name="outrec_">印刷構成クラス</param>
            /// <param name="dm_">印刷データリストが格納されているDataManagerクラス</param>
            /// <param name="recno_">データベースまたは印刷データ名</param>
            private void JyokenPrint(ref OutRecClass outrec_,
                                             DataManager dm_, int recno_) {
                // The first pass keys on the tag name only, for M04001 and M05001. If the
                // condition element contains the form id, the element itself is used as a
                // DataManager key, and the field is hidden when that value is 1. If it contains
                // "登録番号" instead, the text is right-aligned in 13 characters: "123" becomes ten
                // spaces plus "123", and longer text is left as is.
                switch (outrec_.FieldName.タグ名) {
                    case "M04001":
                        if (outrec_.Jyoken.個別判定要素.IndexOf("M04001") >= 0) {
                            outrec_.IsPrint = (dm_[outrec_.Jyoken.個別判定要素].I != 1);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("登録番号") >= 0) {
                            outrec_.Text[0] = outrec_.Text[0].PadLeft(13, ' ');
                        }
                        // Both switches always run in turn, so any IsPrint set here can still be
                        // overwritten by the field-name switch that follows.
                        break;
                    case "M05001":
                        if (outrec_.Jyoken.個別判定要素.IndexOf("M05001") >= 0) {
                            outrec_.IsPrint = (dm_[outrec_.Jyoken.個別判定要素].I != 1);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("登録番号") >= 0) {
                            outrec_.Text[0] = outrec_.Text[0].PadLeft(13, ' ');
                        }
                        break;
                }
                // The second pass keys on the full field name string, for example
                // "K01000_T_1_1_14". Cases that never assign IsPrint leave whatever value the
                // entry arrived with, or whatever the first pass set.
                switch (outrec_.FieldName.ToString()) {
                    case "X_NOZEISHANM":// 納税者番号
                        // When K01000_T_1_1_28 is 1, the box moves right by 3.5 times the font
                        // size, in the font's own units. A size of 4 moves it 14 units; Y, width
                        // and height are kept.
                        if (dm_["K01000_T_1_1_28"].I.Equals(1))
                            outrec_.Range = new RectangleF(outrec_.Range.X + outrec_.Font.Size * 3.5F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                        break;
                    case "K01000_T_1_1_14":// 区分 1:仮決算中間 2:確定修正 3:中間修正
                        // Codes 1, 2 and 3 become 中間, 修正確定 and 修正中間. Any other text, including "0"
                        // or an empty string, becomes 確定.
                        switch (outrec_.Text[0]) {
                            case "1":
                                outrec_.Text[0] = "中間";
                                break;
                            case "2":
                                outrec_.Text[0] = "修正確定";
                                break;
                            case "3":
                                outrec_.Text[0] = "修正中間";
                                break;
                            default:
                                outrec_.Text[0] = "確定";
                                break;
                        }
                        // This overrides any visibility decided by the first pass, so only IsKubun
                        // controls whether the label prints.
                        outrec_.IsPrint = IsKubun;
                        break;
                    case "K01000_T_1_1_11":// 記号
                        // Only the S31000/S31001 and S33000/S33001 IDs change IsPrint here,
                        // printing when the form's T_7_1_6 flag is 0. Other IDs leave the entry
                        // untouched.
                        switch (ID) {
                            case "S31000":
                            case "S31001":
                                outrec_.IsPrint = dm_["S31000_T_7_1_6"].I.Equals(0);
                                break;
                            case "S33000":
                            case "S33001":
                                outrec_.IsPrint = dm_["S33000_T_7_1_6"].I.Equals(0);
                                break;
                        }
                        break;
                    case "K01000_T_1_1_12":// 番号
                        // This follows the same pattern as the field above but reads the form's
                        // T_7_1_1 flag: 0 prints and any other value hides.
                        switch (ID) {
                            case "S31000":
                            case "S31001":
                                outrec_.IsPrint = dm_["S31000_T_7_1_1"].I.Equals(0);
                                break;
                            case "S33000":
                            case "S33001":
                                outrec_.IsPrint = dm_["S33000_T_7_1_1"].I.Equals(0);
                                break;
                        }
                        break;
                    case "K01000_T_4_1_2":// 納付額
                        // The payment amount is gated only on S32000/S32001, where it prints just
                        // when K01000_T_4_1_1 equals 1.
                        switch (ID) {
                            case "S32000":
                            case "S32001":
                                outrec_.IsPrint = (dm_["K01000_T_4_1_1"].I.Equals(1));
                                break;
                        }
                        break;
                    case "X_ZEIRISHIJIMUSYONM":// 上Ｋ税理士事務所名
                        // The office name prints when the form's own flag is 0. S03000 reads
                        // S03000_T_1_1_29, while the S31000 and S33000 forms read their T_7_1_5
                        // flags.
                        switch (ID) {
                            case "S31000":
                            case "S31001":
                                outrec_.IsPrint = dm_["S31000_T_7_1_5"].I.Equals(0);
                                break;
                            case "S33000":
                            case "S33001":
                                outrec_.IsPrint = dm_["S33000_T_7_1_5"].I.Equals(0);
                                break;
                            case "S03000":
                            case "S03001":
                                outrec_.IsPrint = dm_["S03000_T_1_1_29"].I.Equals(0);
                                break;
                        }
                        break;
                    case "X_ZEIRISHIKATAGAKI":// 上Ｋ税理士肩書
                        // The title uses the same flag as the name line. When no office name is
                        // stored, the text is centred vertically so it does not sit against an
                        // empty row.
                        switch (ID) {
                            case "S31000":
                            case "S31001":
                                outrec_.IsPrint = dm_["S31000_T_7_1_3"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                break;
                            case "S33000":
                            case "S33001":
                                outrec_.IsPrint = dm_["S33000_T_7_1_3"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                break;
                            case "S03000":
                            case "S03001":
                                outrec_.IsPrint = dm_["S03000_T_1_1_30"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                break;
                        }
                        break;
                    case "X_ZEIRISHITYOKUSETUZYUNIN":// 上Ｋ税理士直接補助員の印刷
                        // S03000/S03001 adds two horizontal shifts, and at most one of them can
                        // fire because they differ on whether the office name is empty. With font
                        // size 3, an empty title plus a present office and name moves the box 13.5
                        // units left (3 × 4.5). An empty title and office with a present name
                        // moves it 11.7 units left (3 × 3.9).
                        switch (ID) {
                            case "S31000":
                            case "S31001":
                                outrec_.IsPrint = dm_["S31000_T_7_1_3"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                break;
                            case "S33000":
                            case "S33001":
                                outrec_.IsPrint = dm_["S33000_T_7_1_3"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                break;
                            case "S03000":
                            case "S03001":
                                outrec_.IsPrint = dm_["S03000_T_1_1_30"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S) &&
                                    !String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                                    !String.IsNullOrEmpty(dm_["X_ZEIRISHINM"].S)) {
                                    outrec_.Range = new RectangleF(outrec_.Range.X - outrec_.Font.Size * 4.5F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                }
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S) &&
                                    String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) && 
                                    !String.IsNullOrEmpty(dm_["X_ZEIRISHINM"].S)) {
                                    outrec_.Range = new RectangleF(outrec_.Range.X - outrec_.Font.Size * 3.9F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                }
                                break;
                        }
                        break;
                    case "X_ZEIRISHINM":// 上Ｋ税理士
                        // When both the office name and the title are empty, the forms enlarge the
                        // name in different ways. S31000/S31001 moves it 5.7 right and 1 down and
                        // sets a 4 mm font. S33000 and S03000 multiply the current size by 1.1
                        // instead, so a 3 mm font becomes 3.3 mm.
                        switch (ID) {
                            case "S31000":
                            case "S31001":
                                outrec_.IsPrint = dm_["S31000_T_7_1_3"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                   outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                                    String.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S)) {
                                    // This runs before the shared left shift further down, which
                                    // reads the font set here. Worked through for S31000 with
                                    // empty office and title: +5.7, then the new 4 mm font gives
                                    // −18 (4 × 4.5), a net move of 12.3 left.
                                    outrec_.Range = new RectangleF(outrec_.Range.X + 5.7F, outrec_.Range.Y + 1, outrec_.Range.Width, outrec_.Range.Height);
                                    outrec_.Font = new Font(outrec_.Font.Name, 4.0F, outrec_.Font.Style, GraphicsUnit.Millimeter);
                                }
                                break;
                            case "S33000":
                            case "S33001":
                                outrec_.IsPrint = dm_["S33000_T_7_1_3"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                                    String.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S)) {
                                    outrec_.Font = new Font(outrec_.Font.Name, outrec_.Font.Size * 1.1F, outrec_.Font.Style, GraphicsUnit.Millimeter);
                                }
                                break;
                            case "S03000":
                            case "S03001":
                                outrec_.IsPrint = dm_["S03000_T_1_1_30"].I.Equals(0);
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S)) {
                                    outrec_.Position.LineAlignment = StringAlignment.Center;
                                }
                                if (String.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                                    String.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S)) {
                                    outrec_.Font = new Font(outrec_.Font.Name, outrec_.Font.Size * 1.1F, outrec_.Font.Style, GraphicsUnit.Millimeter);
                                }
                                break;
                        }
                        // This runs for every ID, including ones the inner switch did not match.
                        // When the title is empty the box moves left by 4.5 times the font size,
                        // using any font size changed just above. For S33000 with a 3 mm font
                        // raised to 3.3 mm, that is 14.85 left.
                        if (String.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S)) {
                            outrec_.Range = new RectangleF(outrec_.Range.X - outrec_.Font.Size * 4.5F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "KZKIHO_T_1_1_9":// 記号 ( 本支店 他社のみ該当 )
                    case "KZKIHO_T_1_1_10":// 記号 ( 本支店 他社のみ該当 )
                        // The layout holds one entry per possible value. An entry prints only when
                        // its condition element equals the field's text exactly, by ordinal
                        // comparison.
                        outrec_.IsPrint = (outrec_.Jyoken.個別判定要素.Equals(outrec_.Text[0]));
                        break;
                    case "S31000_T_1_1_10":// 第26号様式(1)
                    case "S31000_T_1_1_21":// 第26号様式(2)
                    case "S33000_T_1_1_10":// 第26号様式(1) 
                    case "S33000_T_1_1_21":// 第26号様式(2)
                        // All four form-number fields share the one IsChukanNofu switch.
                        outrec_.IsPrint = IsChukanNofu;
                        break;
                    case "S33000_T_4_2_1":// 選択したＡ法の消費税額 千円単位 K05173000 
                    case "S33000_T_4_2_2":// 選択したＡ法の消費税額 千円単位 K05183000 
                    case "S33000_T_4_2_3":// 選択したＡ法の消費税額 千円単位 K05193000 
                    case "S33000_T_4_2_4":// 選択したＢ法の消費税額 千円単位 K05713000 
                    case "S33000_T_4_2_5":// 選択したＢ法の消費税額 千円単位 K05723000 
                    case "S33000_T_4_2_6":// 選択したＢ法の消費税額 千円単位 K05733000 
                        // With zero decimal places, the text is rebuilt from the field's C value
                        // passed through Utility.RoundDown with 0 digits. The {0,3} format pads it
                        // to at least three characters, so 12 becomes " 12"; wider values are not
                        // cut. Otherwise only the last character of the existing text is kept, so
                        // "1,234" becomes "4".
                        if (outrec_.OutFormat.小数以下桁数.Equals(0)) {
                            outrec_.Text[0] = String.Format("{0,3}", Utility.RoundDown(dm_[outrec_.FieldName.ToString()].C, 0));
                        }
                        else {
                            outrec_.Text[0] = outrec_.Text[0].Substring(outrec_.Text[0].Length - 1);
                        }
                        break;
                    case "S33000_T_4_3_1":// 一括比例配分方式 適用する 
                    case "S33000_T_4_3_2":// 個別対応方式 適用する 
                        // Visibility depends on the field's attribute, not its value: the entry
                        // prints only when the attribute equals FieldAttribute.IntWithName.
                        outrec_.IsPrint = (dm_[outrec_.FieldName.ToString()].A.Equals(FieldAttribute.IntWithName));
                        break;
                    case "S31000_T_6_1_2":
                    case "S31000_T_6_1_3":
                    case "S31000_T_6_1_5":
                    case "S31000_T_6_1_6":
                    case "S31000_T_6_1_8":
                    case "S31000_T_6_1_10":
                    case "S31000_T_6_1_11":
                    case "S31000_T_6_1_12":
                    case "S31000_T_6_1_13":
                        // 本年度調整対象税額
                        if (dm_["S31000_T_1_1_26"].C >= 0) {
                            // Ｆ1 又はＦ3 第八号様式　OR　Ｆ1 又はＦ3 第八号様式（仮決算）
                            outrec_.IsPrint = (dm_["S31000_T_7_1_10"].I.Equals(0));
                        }
                        // This check comes last, so a T_6_1_17 value of 1 hides the field whatever
                        // the amount test decided.
                        if (dm_["S31000_T_6_1_17"].I == 1) {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "S31000_T_7_1_8":
                        // 非入力金融機関
                        outrec_.IsPrint = (dm_["S31000_T_7_1_9"].I != 0 ? false : true);
                        break;
                    case "S33000_T_6_1_2":
                    case "S33000_T_6_1_3":
                    case "S33000_T_6_1_5":
                    case "S33000_T_6_1_6":
                    case "S33000_T_6_1_8":
                    case "S33000_T_6_1_10":
                    case "S33000_T_6_1_11":
                    case "S33000_T_6_1_12":
                    case "S33000_T_6_1_13":
                        // 本年度調整対象税額
                        if (dm_["S33000_T_1_1_26"].C >= 0) {
                            // Ｆ1 又はＦ3 第八号様式　OR　Ｆ1 又はＦ3 第八号様式（仮決算）
                            outrec_.IsPrint = (dm_["S33000_T_7_1_10"].I.Equals(0));
                        }
                        if (dm_["S33000_T_6_1_17"].I == 1) {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "S33000_T_7_1_8":
                        // 非入力金融機関
                        outrec_.IsPrint = (dm_["S33000_T_7_1_9"].I != 0 ? false : true);
                        break;
                    case "M01001_T_1_1_1":// 経理方式：税抜(税込)経理方式
                    case "M03001_T_1_1_1":// 経理方式：税抜(税込)経理方式
                        // Only the exact text "1" maps to 税抜; every other value, including empty
                        // text, prints 税込.
                        outrec_.Text[0] = outrec_.Text[0].Equals("1") ? "税抜" : "税込";
                        break;
                    case "M02001_T_1_1_1": //選択した課税売上割合に変更が無い場合の特例	1.一括比例配分方式 2.個別対応方式
                        // "1" prints 一括比例配分, and anything else prints 個別対応.
                        outrec_.Text[0] = (outrec_.Text[0].Equals("1")) ? "一括比例配分" : "個別対応";
                        break;
                    case "M04001_T_2_1_1":
                    case "M04001_T_4_1_1":
                    case "M04001_T_4_1_2":
                    case "M04001_T_5_1_1":
                    case "M04001_T_6_1_1":
                        // Each field has two layout entries, one with condition element "1" and
                        // one without. Text "1" shows only the "1" entry, and any other text shows
                        // only the other one, so exactly one of the pair prints. For example, text
                        // "0" with element "2" prints, while text "0" with element "1" is hidden.
                        if (outrec_.Text[0].Equals("1")) {
                            // "第五種･第六種該当"
                            if (outrec_.Jyoken.個別判定要素.Equals("1")) {
                                outrec_.IsPrint = true;
                            }
                            else {
                                outrec_.IsPrint = false;
                            }
                        }
                        else {
                           // "該当なし"
                            if (!outrec_.Jyoken.個別判定要素.Equals("1")) {
                                outrec_.IsPrint = true;
                            }
                            else {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    // This repeats the M04001 pairing rule. The list has no T_4_1_2 case, so that
                    // M05001 field falls through to the default branch.
                    case "M05001_T_2_1_1":
                    case "M05001_T_4_1_1":
                    case "M05001_T_5_1_1":
                    case "M05001_T_6_1_1":
                        if (outrec_.Text[0].Equals("1")) {
                            // "第五種･第六種該当"
                            if (outrec_.Jyoken.個別判定要素.Equals("1")) {
                                outrec_.IsPrint = true;
                            } else {
                                outrec_.IsPrint = false;
                            }
                        } else {
                            // "該当なし"
                            if (!outrec_.Jyoken.個別判定要素.Equals("1")) {
                                outrec_.IsPrint = true;
                            } else {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "M05000_T_2_1_1": //第五種/該当
                        // The entry prints only when its condition element equals the stored text.
                        outrec_.IsPrint = (outrec_.Jyoken.個別判定要素.Equals(outrec_.Text[0]));
                        break;
                    case "H05000_T_2_1_1": //第五種/該当
                    case "H05000_T_2_1_2": //第六種/該当
                        outrec_.IsPrint = (outrec_.Jyoken.個別判定要素.Equals(outrec_.Text[0]));
                        break;
                    case "H05100_T_2_1_1"://小売業の90％が軽減対象品目だけを取り扱う区分	1:小売業以外の区分	2:小売業の９０％超を軽減対象品目の販売	3:小売業の１００％が軽減対象品目	4:区分５を除くすべての小売業
                        // The value of this field is ignored; it prints only when K01000_T_5_1_1
                        // is 0.
                        outrec_.IsPrint = dm_["K01000_T_5_1_1"].I == 0;
                        break;
                    case "H05100_T_1_5_7":
                    case "H05100_T_1_5_8":
                    case "H05100_T_1_5_9":
                    case "H05100_T_1_5_10":
                    case "H05100_T_1_5_11":
                    case "H05100_T_1_5_12":
                        // The text is parsed with Convert.ToDecimal, and a parsed zero hides the
                        // field. Text that is not a number throws from Convert before IsPrint is
                        // set.
                        outrec_.IsPrint = Convert.ToDecimal(outrec_.Text[0]) != 0;
                        break;
                    default:
                        // For every field not named above, the condition element chooses the rule.
                        // 元号 maps codes 1 to 4 to era names, and any other code hides the field
                        // instead of printing the raw digit.
                        if (outrec_.Jyoken.個別判定要素.Equals("元号")) {
                            switch (outrec_.Text[0]) {
                                case "1":
                                    outrec_.Text[0] = "明治";
                                    break;
                                case "2":
                                    outrec_.Text[0] = "大正";
                                    break;
                                case "3":
                                    outrec_.Text[0] = "昭和";
                                    break;
                                case "4":
                                    outrec_.Text[0] = "平成";
                                    break;
                                default:
                                    outrec_.IsPrint = false;
                                    break;
                            }
                        }
                        else if (outrec_.Jyoken.個別判定要素.Equals("確定")) {
                            // Even values of K01000_T_1_1_14 (0 and 2, shown above as 確定 and 修正確定)
                            // print the 確定 entries. Odd values print the 中間 entries at the branch
                            // below. For example, 3 gives 3 % 2 = 1, so 中間 rows show and 確定 rows
                            // are hidden.
                            outrec_.IsPrint = dm_["K01000_T_1_1_14"].I % 2 == 0;
                            switch (ID) {
                                case "M01001":
                                case "M03001":
                                    switch (outrec_.FieldName.ToString()) {
                                        case "K01000_T_1_1_60":
                                        case "K01000_T_1_1_61":
                                            // Only the M01001 and M03001 drawers convert these two
                                            // date fields with Utility.GengoFromShort; other IDs
                                            // print the text unchanged.
                                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                                            break;
                                    }
                                    break;
                            }
                        }
                        else if (outrec_.Jyoken.個別判定要素.Equals("中間")) {
                            // This is the complement of the 確定 test, so for a given code exactly
                            // one of the two entry sets prints.
                            outrec_.IsPrint = dm_["K01000_T_1_1_14"].I % 2 != 0;
                            switch (ID) {
                                case "M01001":
                                case "M03001":
                                    switch (outrec_.FieldName.ToString()) {
                                        case "K01000_T_1_1_62":
                                        case "K01000_T_1_1_63":
                                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                                            break;
                                    }
                                    break;
                            }
                        } else if (outrec_.FieldName.タグ名 == "M16000" && outrec_.Jyoken.個別判定要素.Equals("申告区分")) {
                            // 申告区分 (前年度実績 or 仮決算)
                            if (dm_["M16000_T_1_" + outrec_.FieldName.要素２ + "_8"].C == 0) {
                                if (dm_["M16000_T_1_" + outrec_.FieldName.要素２ + "_1"].I == 0) {
                                    outrec_.IsPrint = false;
                                } else {
                                    outrec_.Text[0] = dm_[outrec_.FieldName.ToString()].I == 0 ? "前年度実績" : "仮決算";
                                }
                            } else {
                                outrec_.Text[0] = dm_[outrec_.FieldName.ToString()].I == 0 ? "前年度実績" : "仮決算";
                            }

                        } else if (outrec_.Jyoken.個別判定要素.Equals("年号")) {
                            // 年号 entries always convert their text with Utility.GengoFromShort,
                            // whatever the drawer's ID.
                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        }
                        // This runs after whichever default-branch rule applied. With a rounding
                        // unit of 1000 and element "カンマ", a comma is appended to non-empty text,
                        // so "12" becomes "12,". Empty text stays empty.
                        if (outrec_.OutFormat.切捨単位.Equals(1000) && outrec_.Jyoken.個別判定要素.Equals("カンマ")) {
                            outrec_.Text[0] += string.IsNullOrEmpty(outrec_.Text[0]) ? "" : ",";
                        }
                        break;
                }
            }

            /// <summary>
            ///印刷条件0:データベース名条件
            /// </summary>
            /// <param name="fieldname_">フィールド名称</param>
            /// <param name="dm_">印刷データリストが格納されているDataManagerクラス</param>
            /// <param name="recno_">データベースまたは印刷データ名</param>
            /// <returns>印字の要非</returns>
            private bool Zero(FieldNameClass fieldname_,
                                 DataManager dm_, int recno_) {
                // Each listed field returns a bool taken from a related DataManager value, usually
                // a sibling amount or flag being non-zero. Fields not listed return false.
                switch (fieldname_.ToString()) {
                    case "S33000_T_4_2_1":// 選択したＡ法の消費税額 千円単位 K05173000 
                    case "S33000_T_4_2_2":// 選択したＡ法の消費税額 千円単位 K05183000 
                    case "S33000_T_4_2_3":// 選択したＡ法の消費税額 千円単位 K05193000 
                    case "S33000_T_4_2_4":// 選択したＢ法の消費税額 千円単位 K05713000 
                    case "S33000_T_4_2_5":// 選択したＢ法の消費税額 千円単位 K05723000 
                    case "S33000_T_4_2_6":// 選択したＢ法の消費税額 千円単位 K05733000 
                        // These six fields test their own value, so each one is true exactly when
                        // its C amount is non-zero.
                        return dm_[fieldname_.ToString()].C != 0;
                    case "S31000_T_1_1_19":// 課税売上にかかる消費税額 ⑳
                        return dm_["S31000_T_1_1_17"].C != 0;
                    case "S33000_T_1_1_19":// 課税売上にかかる消費税額 ⑳
                        return dm_["S33000_T_1_1_17"].C != 0;
                    case "M04001_T_4_3_1":
                    case "M04001_T_4_3_2":
                    case "M04001_T_4_3_3":
                    case "M04001_T_4_3_4":
                    case "M04001_T_4_3_5":
                    case "M04001_T_4_3_6":
                    case "M04001_T_4_3_7":
                    case "M04001_T_4_3_8":
                    case "M04001_T_4_3_9":
                    case "M04001_T_4_4_1":
                    case "M04001_T_4_4_2":
                    case "M04001_T_4_4_3":
                    case "M04001_T_4_4_4":
                    case "M04001_T_4_4_5":
                    case "M04001_T_4_4_6":
                    case "M04001_T_4_4_7":
                    case "M04001_T_4_4_8":
                    case "M04001_T_4_4_9":
                        // The key is built from 要素３, so both rows 3 and 4 defer to row 2 of the
                        // same column. For example, M04001_T_4_4_5 checks M04001_T_4_2_5.
                        return dm_["M04001_T_4_2_" + fieldname_.要素３].C != 0;
                    case "M05001_T_4_3_1":
                    case "M05001_T_4_3_2":
                    case "M05001_T_4_3_3":
                    case "M05001_T_4_3_4":
                    case "M05001_T_4_3_5":
                    case "M05001_T_4_3_6":
                    case "M05001_T_4_3_7":
                    case "M05001_T_4_3_8":
                    case "M05001_T_4_3_9":
                    case "M05001_T_4_3_10":
                    case "M05001_T_4_3_11":
                    case "M05001_T_4_4_1":
                    case "M05001_T_4_4_2":
                    case "M05001_T_4_4_3":
                    case "M05001_T_4_4_4":
                    case "M05001_T_4_4_5":
                    case "M05001_T_4_4_6":
                    case "M05001_T_4_4_7":
                    case "M05001_T_4_4_8":
                    case "M05001_T_4_4_9":
                    case "M05001_T_4_4_10":
                    case "M05001_T_4_4_11":
                        // This follows the same rule as M04001, but the columns run to 11.
                        // M05001_T_4_3_11 checks M05001_T_4_2_11.
                        return dm_["M05001_T_4_2_" + fieldname_.要素３].C != 0;
                    case "H01100_T_1_4_10":// ⑩のカッコ内
                    case "H01100_T_1_4_13":// ⑬のカッコ内（10％対象）
                    case "H01100_T_1_4_16":// ⑯のカッコ内（軽減8％対象）
                        // All three bracketed amounts depend on item 8 of the same table being
                        // non-zero.
                        return dm_["H01100_T_1_4_8"].C != 0;
                    case "H01200_T_1_4_13":// ⑬のカッコ内（10％対象）
                        return dm_["H01200_T_1_4_8"].C != 0;
                    case "H01100_T_1_4_14":// ⑭のカッコ内
                        return dm_["H01100_T_1_4_11"].C != 0;
                    case "H04100_T_1_4_10":// ⑩のカッコ内
                    case "H04100_T_1_4_13":// ⑬のカッコ内（10％対象）
                    case "H04100_T_1_4_16":// ⑯のカッコ内（軽減8％対象）
                        return dm_["H04100_T_1_4_8"].C != 0;
                    case "H04200_T_1_4_13":// ⑬のカッコ内（10％対象）
                        return dm_["H04200_T_1_4_8"].C != 0;
                    case "H04100_T_1_4_14":// ⑭のカッコ内
                        return dm_["H04100_T_1_4_11"].C != 0;
                    case "H05100_T_1_1_4":// ④
                        // Each ④ field checks ③ of its own section: the third number of the key is
                        // the section, and the last is the item. For example, H05100_T_1_3_4
                        // checks H05100_T_1_3_3.
                        return dm_["H05100_T_1_1_3"].C != 0;
                    case "H05100_T_1_2_4":// ④
                        return dm_["H05100_T_1_2_3"].C != 0;
                    case "H05100_T_1_3_4":// ④
                        return dm_["H05100_T_1_3_3"].C != 0;
                    case "H05100_T_1_4_4":// ④
                        return dm_["H05100_T_1_4_3"].C != 0;
                    case "H05100_T_1_1_14":// 事業区分①
                        // Each business category field from 14 to 19 checks the item seven below
                        // it in the same section: 14 checks 7, 15 checks 8, and so on up to 19
                        // checking 12.
                        return dm_["H05100_T_1_1_7"].C != 0;
                    case "H05100_T_1_1_15":// 事業区分②
                        return dm_["H05100_T_1_1_8"].C != 0;
                    case "H05100_T_1_1_16":// 事業区分③
                        return dm_["H05100_T_1_1_9"].C != 0;
                    case "H05100_T_1_1_17":// 事業区分④
                        return dm_["H05100_T_1_1_10"].C != 0;
                    case "H05100_T_1_1_18":// 事業区分⑤
                        return dm_["H05100_T_1_1_11"].C != 0;
                    case "H05100_T_1_1_19":// 事業区分⑥
                        return dm_["H05100_T_1_1_12"].C != 0;
                    case "H05100_T_1_2_14":// 事業区分①
                        return dm_["H05100_T_1_2_7"].C != 0;
                    case "H05100_T_1_2_15":// 事業区分②
                        return dm_["H05100_T_1_2_8"].C != 0;
                    case "H05100_T_1_2_16":// 事業区分③
                        return dm_["H05100_T_1_2_9"].C != 0;
                    case "H05100_T_1_2_17":// 事業区分④
                        return dm_["H05100_T_1_2_10"].C != 0;
                    case "H05100_T_1_2_18":// 事業区分⑤
                        return dm_["H05100_T_1_2_11"].C != 0;
                    case "H05100_T_1_2_19":// 事業区分⑥
                        return dm_["H05100_T_1_2_12"].C != 0;
                    case "H05100_T_1_3_14":// 事業区分①
                        return dm_["H05100_T_1_3_7"].C != 0;
                    case "H05100_T_1_3_15":// 事業区分②
                        return dm_["H05100_T_1_3_8"].C != 0;
                    case "H05100_T_1_3_16":// 事業区分③
                        return dm_["H05100_T_1_3_9"].C != 0;
                    case "H05100_T_1_3_17":// 事業区分④
                        return dm_["H05100_T_1_3_10"].C != 0;
                    case "H05100_T_1_3_18":// 事業区分⑤
                        return dm_["H05100_T_1_3_11"].C != 0;
                    case "H05100_T_1_3_19":// 事業区分⑥
                        return dm_["H05100_T_1_3_12"].C != 0;
                    case "H05222_T_1_1_4":// ④
                        // H05222 follows the same ④-to-③ and 14-to-7 pattern as H05100, across
                        // sections 1 to 4 for ④ and 1 to 3 for the categories.
                        return dm_["H05222_T_1_1_3"].C != 0;
                    case "H05222_T_1_2_4":// ④
                        return dm_["H05222_T_1_2_3"].C != 0;
                    case "H05222_T_1_3_4":// ④
                        return dm_["H05222_T_1_3_3"].C != 0;
                    case "H05222_T_1_4_4":// ④
                        return dm_["H05222_T_1_4_3"].C != 0;
                    case "H05222_T_1_1_14":// 事業区分①
                        return dm_["H05222_T_1_1_7"].C != 0;
                    case "H05222_T_1_1_15":// 事業区分②
                        return dm_["H05222_T_1_1_8"].C != 0;
                    case "H05222_T_1_1_16":// 事業区分③
                        return dm_["H05222_T_1_1_9"].C != 0;
                    case "H05222_T_1_1_17":// 事業区分④
                        return dm_["H05222_T_1_1_10"].C != 0;
                    case "H05222_T_1_1_18":// 事業区分⑤
                        return dm_["H05222_T_1_1_11"].C != 0;
                    case "H05222_T_1_1_19":// 事業区分⑥
                        return dm_["H05222_T_1_1_12"].C != 0;
                    case "H05222_T_1_2_14":// 事業区分①
                        return dm_["H05222_T_1_2_7"].C != 0;
                    case "H05222_T_1_2_15":// 事業区分②
                        return dm_["H05222_T_1_2_8"].C != 0;
                    case "H05222_T_1_2_16":// 事業区分③
                        return dm_["H05222_T_1_2_9"].C != 0;
                    case "H05222_T_1_2_17":// 事業区分④
                        return dm_["H05222_T_1_2_10"].C != 0;
                    case "H05222_T_1_2_18":// 事業区分⑤
                        return dm_["H05222_T_1_2_11"].C != 0;
                    case "H05222_T_1_2_19":// 事業区分⑥
                        return dm_["H05222_T_1_2_12"].C != 0;
                    case "H05222_T_1_3_14":// 事業区分①
                        return dm_["H05222_T_1_3_7"].C != 0;
                    case "H05222_T_1_3_15":// 事業区分②
                        return dm_["H05222_T_1_3_8"].C != 0;
                    case "H05222_T_1_3_16":// 事業区分③
                        return dm_["H05222_T_1_3_9"].C != 0;
                    case "H05222_T_1_3_17":// 事業区分④
                        return dm_["H05222_T_1_3_10"].C != 0;
                    case "H05222_T_1_3_18":// 事業区分⑤
                        return dm_["H05222_T_1_3_11"].C != 0;
                    case "H05222_T_1_3_19":// 事業区分⑥
                        return dm_["H05222_T_1_3_12"].C != 0;
                    case "H66666_T_1_1_2":// ３％返還等対価に係る税額
                    case "H66666_T_1_2_2":// ４％返還等対価に係る税額
                    case "H66666_T_1_2_3":// ６．３％返還等対価に係る税額
                        // These three fields return true unconditionally, without reading the
                        // DataManager.
                        return true;
                    case "H66666_T_1_1_6":
                    case "H66666_T_1_1_7":
                        // Items 6 and 7 of each H66666 section depend on item 5 of the same
                        // section.
                        return dm_["H66666_T_1_1_5"].C != 0;
                    case "H66666_T_1_2_6":
                    case "H66666_T_1_2_7":
                        return dm_["H66666_T_1_2_5"].C != 0;
                    case "H66666_T_1_3_6":
                    case "H66666_T_1_3_7":
                        return dm_["H66666_T_1_3_5"].C != 0;
                    case "M16000_T_1_1_8":
                    case "M16000_T_1_1_9":
                    case "M16000_T_1_1_10":
                        // Each M16000 row's items 8 to 10 follow the row's integer flag in item 1,
                        // not an amount. M16000_T_1_4_9 checks M16000_T_1_4_1. Rows 1 to 11 are
                        // listed.
                        return dm_["M16000_T_1_1_1"].I != 0;
                    case "M16000_T_1_2_8":
                    case "M16000_T_1_2_9":
                    case "M16000_T_1_2_10":
                        return dm_["M16000_T_1_2_1"].I != 0;
                    case "M16000_T_1_3_8":
                    case "M16000_T_1_3_9":
                    case "M16000_T_1_3_10":
                        return dm_["M16000_T_1_3_1"].I != 0;
                    case "M16000_T_1_4_8":
                    case "M16000_T_1_4_9":
                    case "M16000_T_1_4_10":
                        return dm_["M16000_T_1_4_1"].I != 0;
                    case "M16000_T_1_5_8":
                    case "M16000_T_1_5_9":
                    case "M16000_T_1_5_10":
                        return dm_["M16000_T_1_5_1"].I != 0;
                    case "M16000_T_1_6_8":
                    case "M16000_T_1_6_9":
                    case "M16000_T_1_6_10":
                        return dm_["M16000_T_1_6_1"].I != 0;
                    case "M16000_T_1_7_8":
                    case "M16000_T_1_7_9":
                    case "M16000_T_1_7_10":
                        return dm_["M16000_T_1_7_1"].I != 0;
                    case "M16000_T_1_8_8":
                    case "M16000_T_1_8_9":
                    case "M16000_T_1_8_10":
                        return dm_["M16000_T_1_8_1"].I != 0;
                    case "M16000_T_1_9_8":
                    case "M16000_T_1_9_9":
                    case "M16000_T_1_9_10":
                        return dm_["M16000_T_1_9_1"].I != 0;
                    case "M16000_T_1_10_8":
                    case "M16000_T_1_10_9":
                    case "M16000_T_1_10_10":
                        return dm_["M16000_T_1_10_1"].I != 0;
                    case "M16000_T_1_11_8":
                    case "M16000_T_1_11_9":
                    case "M16000_T_1_11_10":
                        return dm_["M16000_T_1_11_1"].I != 0;
                    // エネ特　コジェネ発電設備等を取得した場合の税額控除額
                    case "M31000_T_1_1_33":
                        // This is true only when the first amount of the same table is non-zero.
                        return dm_["M31000_T_1_1_1"].C != 0;
                    // エネ特　製品安定供給体制整備に係る設備等取得税額控除
                    case "M32000_T_1_1_15":
                        return dm_["M32000_T_1_1_4"].C != 0;
                    // エネ特　訪日観光客に外国人旅行者向け消費税免税店制度に係る特定設備を取得した場合の税額控除
                    case "M33000_T_1_1_36":
                        return dm_["M33000_T_1_1_7"].C != 0;
                    default:
                        // Any field name not listed, including those of drawers whose layouts
                        // never call this for them, returns false.
                        return false;
                }
            }

            #region マイナンバーマスク処理へ渡すデータや強制的に印刷しないような場合の、条件を記述
            /// <summary>
            /// マイナンバーマスク処理へ渡すデータや強制的に印刷しないような場合の、条件を記述
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="str_"></param>
            /// <param name="recno_"></param>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_) {
                // Any exception inside the switch is caught and ignored, so the entry keeps
                // whatever changes were made before the failure.
                try {
                    switch (outrec_.FieldName.ToString()) {
                        // This field is handled only when K01000_T_1_1_28 is 0. A
                        // X_SHINKOKUKBNkubunCD of 27 takes its setting from S03000_T_1_1_28.
                        // Otherwise K01000_T_1_1_26 chooses the S31000 or the S33000 T_7_1_7
                        // setting. The true argument selects the 13-character mask.
                        case "K01000_T_1_1_42":
                            // 申告人（未入力）のマスク判定＞削除フラグ
                            if (base.DataManager["K01000_T_1_1_28"].I == 0) {
                                // 全社電算法人
                                if (base.DataManager["X_SHINKOKUKBNkubunCD"].I == 27) {
                                    // 法人番号
                                    MaskMynumberPRINT(ref outrec_, base.DataManager["S03000_T_1_1_28"].I, true);
                                } else {
                                    // A K01000_T_1_1_26 value of 0 picks the S31000 setting; any
                                    // other value picks S33000.
                                    if (base.DataManager["K01000_T_1_1_26"].I == 0) {
                                        // 申告人
                                        MaskMynumberPRINT(ref outrec_, base.DataManager["S31000_T_7_1_7"].I, true);
                                    } else {
                                        // 申告人
                                        MaskMynumberPRINT(ref outrec_, base.DataManager["S33000_T_7_1_7"].I, true);
                                    }
                                }
                            }
                            break;
                        case "K01000_T_1_1_43":
                        // These two fields are the opposite case: they are handled only when
                        // K01000_T_1_1_28 is 1, and they use the 12-character mask. GetMynumber
                        // uses the same flag, so field 42 and fields 43/47 are never active at the
                        // same time.
                        case "K01000_T_1_1_47":
                            //（修正）申告者（世帯員）欄
                            if (base.DataManager["K01000_T_1_1_28"].I == 1) {
                                // 全社電算法人
                                if (base.DataManager["X_SHINKOKUKBNkubunCD"].I == 27) {
                                    // 法人番号
                                    MaskMynumberPRINT(ref outrec_, base.DataManager["S03000_T_1_1_28"].I, false);
                                } else {
                                    // This uses the same S31000/S33000 selection as above.
                                    if (base.DataManager["K01000_T_1_1_26"].I == 0) {
                                        // 申告人
                                        MaskMynumberPRINT(ref outrec_, base.DataManager["S31000_T_7_1_7"].I, false);
                                    } else {
                                        // 申告人
                                        MaskMynumberPRINT(ref outrec_, base.DataManager["S33000_T_7_1_7"].I, false);
                                    }
                                }
                            }
                            break;
                    }
                } catch {
                }
            }


            /// <summary>
            /// マスク処理
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="injiSettei_"></param>
            private void MaskMynumberPRINT(ref OutRecClass outrec_, int injiSettei_, bool isHojin_) {
                // A setting of 1 masks the number, but only when both the stored value and the
                // trimmed text are non-empty; otherwise the field is hidden. A setting of 2 always
                // hides it. Any other setting leaves the entry unchanged.
                switch (injiSettei_) {
                    case 1:
                        if (base.DataManager[outrec_.FieldName.ToString()].S != String.Empty && outrec_.Text[0].Trim().Length > 0) {
                            outrec_.IsPrint = true;
                            // Turning the OCR font off and using a 4-point Mincho font lets the
                            // full-width asterisks fit. The box is widened by 1.1 and moved 0.4
                            // left so the longer mask stays in place.
                            outrec_.IsOCRFont = false;
                            outrec_.Font = new Font("ＭＳ 明朝", 4.0F);
                            outrec_.Range = new RectangleF(outrec_.Range.X - 0.4F, outrec_.Range.Y, outrec_.Range.Width + 1.1F, outrec_.Range.Height);
                            if (isHojin_) {
                                // Thirteen asterisks are used for the corporate-number layout and
                                // twelve for the personal one, matching the isHojin_ argument.
                                outrec_.Text[0] = "＊＊＊＊＊＊＊＊＊＊＊＊＊";
                            } else {
                                outrec_.Text[0] = "＊＊＊＊＊＊＊＊＊＊＊＊";
                            }
                        }
                        else {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case 2:
                        outrec_.IsPrint = false;
                        break;
                }
            }
            #endregion
           
            #region マイナンバーデータ取得(OCR   or  クラウド)
            /// <summary>
            /// This returns the number text for three fields and an empty string for all others.
            /// Each field has its own gate. When a field's gate fails, the field is hidden and ""
            /// is returned.
            /// </summary>
            private string GetMynumber(ref OutRecClass outrec_, string id_, CipherDataManager cipherD_) {
                string strMynubmer = "";
                switch(outrec_.FieldName.ToString() ){
                    // マイナンバーデータ取得(OCR   or  クラウド)
                    case "K01000_T_1_1_42":
                        //添付フラグが付いている場合の処理
                        if (DataManager["K01000_T_1_1_28"].I == 0) {
                            // The number for field 42 is read directly from the DataManager when
                            // K01000_T_1_1_28 is 0.
                            strMynubmer = DataManager["K01000_T_1_1_42"].S;
                        }
                        else {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "K01000_T_1_1_43":
                        // When X_Cloud is 0 and K01000_T_1_1_28 is 1, the number comes from the
                        // NUMBER1 table. Single quotes in id_ are doubled so the id stays inside
                        // the quoted filter literal, and only the first matching row is used. No
                        // match, or an empty id_, returns "" while the field stays printable.
                        if (DataManager["X_Cloud"].I == 0 && DataManager["K01000_T_1_1_28"].I == 1) {
                            if ((base.DataManager.CipherD != null)) {
                                if (base.DataManager.CipherD.T.Tables["NUMBER1"] != null) {
                                    if (id_ != String.Empty) {
                                        DataRow[] dr_ = cipherD_.T.Tables["NUMBER1"].Select(
                                            "mynumber_id = '" + id_.Replace("'", "''") + "'");
                                        if (dr_.Length > 0) {
                                            strMynubmer = dr_[0]["mynumber"].ToString();
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "K01000_T_1_1_47":
                        // When X_Cloud is 1, the number comes from myHash instead; a missing key
                        // gives "". Because X_Cloud differs, fields 43 and 47 never both look up a
                        // number for the same data.
                        if (DataManager["X_Cloud"].I == 1 && DataManager["K01000_T_1_1_28"].I == 1) {
                            if (id_ != String.Empty) {
                                string[] id;
                                // Only the first element of the stored string array is used as the
                                // number.
                                strMynubmer = DataManager.myHash.TryGetValue(id_, out id) ? id[0] : "";
                            }
                        } else {
                            outrec_.IsPrint = false;
                        }
                        break;
                }
                // Any field name outside the three cases falls through and returns the initial
                // empty string, with IsPrint left untouched.
                return strMynubmer;
            }
            #endregion
        }
    }
}
