/*
 * Builds the drawers for one notification print form and adjusts single output fields before they
 * are drawn. The constructor registers one DrawTodokede for the form id, and a second "_1" drawer
 * for TS0103. Each drawer hooks three base-class callbacks: JyokenPrint changes text, visibility,
 * font, range and alignment by field name or by the 個別判定要素 tag; Zero answers the zero-condition
 * query for a fixed set of fields; GetMynumber supplies number fields from the DataManager, the
 * cipher table or myHash. For TS9999, InitPrint first collects the non-empty name fields into
 * lists whose sizes choose which PRINT_ layout variant appears. onMyNumberPrintIsPrintSetting then
 * decides per number field whether it prints plainly, masked or not at all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using VB = Microsoft.VisualBasic;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// Print entry for one form id; all drawing work is delegated to the DrawTodokede instances
    /// placed in drawClasses.
    /// </summary>
    class PrintTodokede : PrintClass
    {
        public PrintTodokede(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // The main drawer always uses the form id itself, so every form has at least one
            // drawer and it comes first in drawClasses.
            this.drawClasses.Add(new DrawTodokede(id_, PrintShohi.PRINTDATADLL, dm_));
            switch (id_)
            {
                // TS0103 gets a second drawer whose id has "_1" appended, e.g. "TS0103_1", so that
                // form has two drawers, one per layout id, in that order.
                case "TS0103":
                    this.drawClasses.Add(new DrawTodokede(id_ + "_1", PrintShohi.PRINTDATADLL, dm_));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Per-layout drawer that plugs form-specific rules into the base DrawClass through its
        /// event hooks.
        /// </summary>
        private class DrawTodokede : DrawClass
        {
            public DrawTodokede(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                // The three handlers are attached before anything else runs, so every field the
                // base class processes passes through them.
                this.onJyokenZero += this.Zero;
                this.onJudgeJyoken += this.JyokenPrint;
                this.onGetMynumber += this.GetMynumber;
                // The name lists are built only for TS9999; for any other id they stay null, so
                // the PRINT_ cases in JyokenPrint depend on the drawer having been built with that
                // id.
                if (id_ == "TS9999") InitPrint();
            }

            /// <summary>
            /// Each list holds pairs of {field key, field value}, and only for fields whose value
            /// is non-empty; the list's Count, not its content, chooses the layout variant.
            /// </summary>
            private List<string[]> printNamae;
            private List<string[]> printMae;
            private List<string[]> printMaeKana;
            private List<string[]> printAto;
            private List<string[]> printAtoKana;

            /// <summary>
            /// Reads the DataManager once when the drawer is built, so later changes to these
            /// fields do not alter the lists.
            /// </summary>
            private void InitPrint()
            {
                printNamae = new List<string[]>();
                // Field 9 counts as a name only when K01000_T_1_1_28 is 0, while field 12 counts
                // whenever it is non-empty; with 28 = 1 the list can therefore hold at most one
                // entry.
                if (DataManager["K01000_T_1_1_9"].S != "" && DataManager["K01000_T_1_1_28"].I == 0)
                    printNamae.Add(new string[] { "K01000_T_1_1_9", DataManager["K01000_T_1_1_9"].S });
                if (DataManager["K01000_T_1_1_12"].S != "")
                    printNamae.Add(new string[] { "K01000_T_1_1_12", DataManager["K01000_T_1_1_12"].S });

                // List order follows the checks below, e.g. with 32 and 35 filled and 33 empty the
                // list is {32, 35}, so PRINT_MAE2 shows those two values and PRINT_MAE1 and
                // PRINT_MAE3 are hidden.
                printMae = new List<string[]>();
                if (DataManager["TS9999_T_1_1_32"].S != "")
                    printMae.Add(new string[] { "TS9999_T_1_1_32", DataManager["TS9999_T_1_1_32"].S });
                if (DataManager["TS9999_T_1_1_33"].S != "")
                    printMae.Add(new string[] { "TS9999_T_1_1_33", DataManager["TS9999_T_1_1_33"].S });
                if (DataManager["TS9999_T_1_1_35"].S != "")
                    printMae.Add(new string[] { "TS9999_T_1_1_35", DataManager["TS9999_T_1_1_35"].S });

                // Same pattern for the kana fields 31 and 34; with both filled only PRINT_MAEKANA2
                // prints.
                printMaeKana = new List<string[]>();
                if (DataManager["TS9999_T_1_1_31"].S != "")
                    printMaeKana.Add(new string[] { "TS9999_T_1_1_31", DataManager["TS9999_T_1_1_31"].S });
                if (DataManager["TS9999_T_1_1_34"].S != "")
                    printMaeKana.Add(new string[] { "TS9999_T_1_1_34", DataManager["TS9999_T_1_1_34"].S });

                // The 40/41/43 fields feed the PRINT_ATO variants in the same way as the 32/33/35
                // fields feed PRINT_MAE.
                printAto = new List<string[]>();
                if (DataManager["TS9999_T_1_1_40"].S != "")
                    printAto.Add(new string[] { "TS9999_T_1_1_40", DataManager["TS9999_T_1_1_40"].S });
                if (DataManager["TS9999_T_1_1_41"].S != "")
                    printAto.Add(new string[] { "TS9999_T_1_1_41", DataManager["TS9999_T_1_1_41"].S });
                if (DataManager["TS9999_T_1_1_43"].S != "")
                    printAto.Add(new string[] { "TS9999_T_1_1_43", DataManager["TS9999_T_1_1_43"].S });

                // The 39/42 fields feed PRINT_ATOKANA1 or PRINT_ATOKANA2 by count.
                printAtoKana = new List<string[]>();
                if (DataManager["TS9999_T_1_1_39"].S != "")
                    printAtoKana.Add(new string[] { "TS9999_T_1_1_39", DataManager["TS9999_T_1_1_39"].S });
                if (DataManager["TS9999_T_1_1_42"].S != "")
                    printAtoKana.Add(new string[] { "TS9999_T_1_1_42", DataManager["TS9999_T_1_1_42"].S });
            }


            /// <summary>
            /// Runs for each output record: named fields get their own rule, and all others fall to
            /// the default branch, which works on the record's 個別判定要素 tag. It changes outrec_ in
            /// place; fields it does not touch keep the base class's values.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "K01000_T_1_1_9":
                    case "K01000_T_1_1_12":
                        // For TS9999 the separate name fields hide when exactly one name was
                        // collected, because PRINT_NAMAE then shows it; with zero or two names
                        // they print as usual.
                        if (ID == "TS9999") outrec_.IsPrint = (printNamae.Count != 1);
                        break;
                    case "PRINT_NAMAE":
                            outrec_.IsPrint = (printNamae.Count == 1);
                            if (outrec_.IsPrint)
                            {
                                // A one-line variant writes into the existing Text array, while
                                // the two- and three-line variants below replace Text with a new
                                // array of the exact size.
                                outrec_.Text[0] = printNamae[0][1];
                            }
                        break;
                    case "K01000_T_1_1_14":
                        // Maps the stored code to a label: "1" 中間, "2" 修正確定, "3" 修正中間, and any
                        // other text, including an empty one, becomes 確定.
                        switch (outrec_.Text[0])
                        {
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
                        break;
                    case "K01000_T_1_1_8":
                        // When K01000_T_1_1_28 is 1, this field shows the value of K01000_T_1_1_11
                        // instead of its own.
                        if (dm_["K01000_T_1_1_28"].I.Equals(1))
                        {
                            outrec_.Text[0] = dm_["K01000_T_1_1_11"].S;
                        }
                        break;
                    case "K01000_T_1_1_71":
                    case "TS0400_T_1_1_15":
                        // The full-width space is first replaced by two half-width spaces so the
                        // width is kept, then the text is narrowed and right-aligned to 固定桁数; e.g.
                        // "１２３" with 固定桁数 5 becomes "  123".
                        outrec_.Text[0] = VB.Strings.StrConv(dm_[outrec_.FieldName.ToString()].S.Replace("　", "  "), VB.VbStrConv.Narrow, 0).PadLeft(outrec_.OutFormat.固定桁数);
                        break;
					 case "TS0202_T_1_1_13":
                    case "TS0202_T_1_1_16":
						// Checks the field whose last key part is one lower, e.g. TS0202_T_1_1_13
						// checks TS0202_T_1_1_12; if that field is empty, this field is drawn at
						// font size 5 and moved 3 units up.
						if (dm_[string.Format("TS0202_T_1_1_{0}",(int.Parse(outrec_.FieldName.要素３) -1))].S == string.Empty)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 5);
							outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 3, outrec_.Range.Width, outrec_.Range.Height);
						}
						break;
                    case "PRINT_MAE1":
                        // Exactly one of PRINT_MAE1/2/3 can print, the one whose number equals
                        // printMae.Count; with an empty list all three are hidden.
                        outrec_.IsPrint = (printMae.Count == 1);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text[0] = printMae[0][1];
                        }
                        break;
                    case "PRINT_MAE2":
                        outrec_.IsPrint = (printMae.Count == 2);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text = new string[2];
                            outrec_.Text[0] = printMae[0][1];
                            outrec_.Text[1] = printMae[1][1];
                        }
                        break;
                    case "PRINT_MAE3":
                        outrec_.IsPrint = (printMae.Count == 3);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text = new string[3];
                            outrec_.Text[0] = printMae[0][1];
                            outrec_.Text[1] = printMae[1][1];
                            outrec_.Text[2] = printMae[2][1];
                        }
                        break;
                    case "PRINT_MAEKANA1":
                        // The kana variants follow the same count rule with two layout slots; a
                        // count of 0 hides both.
                        outrec_.IsPrint = (printMaeKana.Count == 1);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text[0] = printMaeKana[0][1];
                        }
                        break;
                    case "PRINT_MAEKANA2":
                        outrec_.IsPrint = (printMaeKana.Count == 2);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text = new string[2];
                            outrec_.Text[0] = printMaeKana[0][1];
                            outrec_.Text[1] = printMaeKana[1][1];
                        }
                        break;
                    case "PRINT_ATO1":
                        // The PRINT_ATO variants mirror PRINT_MAE over the printAto list.
                        outrec_.IsPrint = (printAto.Count == 1);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text[0] = printAto[0][1];
                        }
                        break;
                    case "PRINT_ATO2":
                        outrec_.IsPrint = (printAto.Count == 2);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text = new string[2];
                            outrec_.Text[0] = printAto[0][1];
                            outrec_.Text[1] = printAto[1][1];
                        }
                        break;
                    case "PRINT_ATO3":
                        outrec_.IsPrint = (printAto.Count == 3);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text = new string[3];
                            outrec_.Text[0] = printAto[0][1];
                            outrec_.Text[1] = printAto[1][1];
                            outrec_.Text[2] = printAto[2][1];
                        }
                        break;
                    case "PRINT_ATOKANA1":
                        // The PRINT_ATOKANA variants mirror PRINT_MAEKANA over the printAtoKana
                        // list.
                        outrec_.IsPrint = (printAtoKana.Count == 1);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text[0] = printAtoKana[0][1];
                        }
                        break;
                    case "PRINT_ATOKANA2":
                        outrec_.IsPrint = (printAtoKana.Count == 2);
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text = new string[2];
                            outrec_.Text[0] = printAtoKana[0][1];
                            outrec_.Text[1] = printAtoKana[1][1];
                        }
                        break;
                    case "KZKIHO_T_1_1_9":
                    case "KZKIHO_T_1_1_10":
                        // Each layout item for these fields carries a value in 個別判定要素, and it
                        // prints only when the field's text equals it, so of several items only
                        // the matching one appears.
                        outrec_.IsPrint = (outrec_.Jyoken.個別判定要素.Equals(outrec_.Text[0]));
                        break;
                    case "X_ZEIRISHIKATAGAKI":
                        // Visibility hangs on K01000_T_1_1_46 being 0. In the 三列 layout only the
                        // empty-office case centres the text; otherwise the alignment depends on
                        // which of the office name and the direct-appointment field is filled.
                        outrec_.IsPrint = (dm_["K01000_T_1_1_46"].I.Equals(0));
                        if (outrec_.Jyoken.個別判定要素 == "三列")
                        {
                            if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S))
                            {
                                outrec_.Position.LineAlignment = StringAlignment.Center;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            string.IsNullOrEmpty(dm_["X_ZEIRISHITYOKUSETUZYUNIN"].S))
                            {
                                outrec_.Position.LineAlignment = StringAlignment.Far;
                            }
                            else if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            !string.IsNullOrEmpty(dm_["X_ZEIRISHITYOKUSETUZYUNIN"].S))
                            {
                                outrec_.Position.LineAlignment = StringAlignment.Near;
                            }
                        }
                        break;
                    case "X_ZEIRISHINM":
                        outrec_.IsPrint = (dm_["K01000_T_1_1_46"].I.Equals(0));
                        // Same visibility rule as the title field. An empty title shifts the name
                        // left by a multiple of the font size, e.g. size 4 and factor 4.5 move it
                        // 18 units, and when office and title are both empty the font is also
                        // enlarged.
                        if (outrec_.Jyoken.個別判定要素 == "三列")
                        {
                            if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S))
                            {
                                outrec_.Position.LineAlignment = StringAlignment.Center;
                            }
                            if (string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S))
                            {
                                outrec_.Range = new RectangleF(outrec_.Range.X - (outrec_.Font.Size * 4.5f), outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                            }
                            if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) && string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S))
                            {
                                // The new font is always built in millimetres from the current
                                // Size, so the size is only kept as intended when the original
                                // font also used millimetres.
                                outrec_.Font = new Font(outrec_.Font.Name, outrec_.Font.Size * 1.2f, outrec_.Font.Style, GraphicsUnit.Millimeter);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            string.IsNullOrEmpty(dm_["X_ZEIRISHITYOKUSETUZYUNIN"].S))
                            {
                                outrec_.Position.LineAlignment = StringAlignment.Far;
                            }
                            else if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            !string.IsNullOrEmpty(dm_["X_ZEIRISHITYOKUSETUZYUNIN"].S))
                            {
                                outrec_.Position.LineAlignment = StringAlignment.Near;
                            }
                            if (string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S))
                            {
                                // In the other layouts the left shift is 4 times the font size
                                // less 1, e.g. size 4 gives 15, and the enlargement factor is 1.1
                                // instead of 1.2.
                                outrec_.Range = new RectangleF(outrec_.Range.X - (outrec_.Font.Size * 4f) + 1f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                            }
                            if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) && string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S))
                            {
                                outrec_.Font = new Font(outrec_.Font.Name, outrec_.Font.Size * 1.1f, outrec_.Font.Style, GraphicsUnit.Millimeter);
                            }
                        }
                        break;
                    case "X_ZEIRISHIJIMUSYONM":
                        // Unlike the other tax-accountant fields, the office name depends on
                        // K01000_T_1_1_45 rather than 46.
                        outrec_.IsPrint = (dm_["K01000_T_1_1_45"].I.Equals(0));
                        if (outrec_.Jyoken.個別判定要素 != "三列" && string.IsNullOrEmpty(dm_["X_ZEIRISHITYOKUSETUZYUNIN"].S))
                        {
                            outrec_.Position.LineAlignment = StringAlignment.Center;
                        }
                        break;
                    case "X_ZEIRISHITYOKUSETUZYUNIN":
                        outrec_.IsPrint = (dm_["K01000_T_1_1_46"].I.Equals(0));
                        // The checks below are not exclusive, so alignment and range can each be
                        // changed more than once; a later check overrides an earlier alignment.
                        if (string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S))
                        {
                            outrec_.Position.LineAlignment = StringAlignment.Center;
                        }
                        if (string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S) &&
                            !string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            !string.IsNullOrEmpty(dm_["X_ZEIRISHINM"].S))
                        {
                            // Title empty while office and name are filled: the line moves left by
                            // 4.5 times the font size in every layout.
                            outrec_.Range = new RectangleF(outrec_.Range.X - 
                                (outrec_.Font.Size * 4.5f), outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        if (string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S) &&
                            string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            !string.IsNullOrEmpty(dm_["X_ZEIRISHINM"].S) &&
                            outrec_.Jyoken.個別判定要素 == "三列")
                        {
                            // Title and office both empty with a name present: the left shift is
                            // 2.1 times the font size in the 三列 layout and 3.7 times in the
                            // others, where the line is also aligned to the far edge.
                            outrec_.Range = new RectangleF(outrec_.Range.X -
                                (outrec_.Font.Size * 2.1f), outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        if (string.IsNullOrEmpty(dm_["X_ZEIRISHIKATAGAKI"].S) &&
                            string.IsNullOrEmpty(dm_["X_ZEIRISHIJIMUSYONM"].S) &&
                            !string.IsNullOrEmpty(dm_["X_ZEIRISHINM"].S) &&
                            outrec_.Jyoken.個別判定要素 != "三列")
                        {
                            outrec_.Range = new RectangleF(outrec_.Range.X -
                                (outrec_.Font.Size * 3.7f), outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                            outrec_.Position.LineAlignment = StringAlignment.Far;
                        }
                        break;
                    default:
                        // An era code "1" to "4" becomes the era name; any other code, including
                        // empty text, hides the field.
                        if (outrec_.Jyoken.個別判定要素.Equals("元号"))
                        {
                            switch (outrec_.Text[0])
                            {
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
                        else if (outrec_.Jyoken.個別判定要素.Equals("確定"))
                        {
                            // 確定 items print for an even K01000_T_1_1_14 and 中間 items for an odd
                            // one, matching the labels above: e.g. 3 (修正中間) is odd, so only 中間
                            // items appear.
                            outrec_.IsPrint = (dm_["K01000_T_1_1_14"].I % 2 == 0);
                        }
                        else if (outrec_.Jyoken.個別判定要素.Equals("中間"))
                        {
                            outrec_.IsPrint = (dm_["K01000_T_1_1_14"].I % 2 != 0);
                        }
                        else if (outrec_.Jyoken.個別判定要素.Equals("年号"))
                        {
                            // The 年号 tag converts the text with Utility.GengoFromShort.
                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("登録番号") >= 0)
                        {
                            // Registration numbers are right-aligned to a width of 13 with spaces;
                            // longer text is left unchanged.
                            outrec_.Text[0] = outrec_.Text[0].PadLeft(13 , ' ') ;
                        }
                        // This check runs after the chain above for the T13000 forms; 選択 prints
                        // only when all six listed flags are 0 and 変更 when any is non-zero, so
                        // exactly one of the two appears.
                        if (base.ID.Equals("T13000") || base.ID.Equals("T13001") || base.ID.Equals("T13002"))
                        {
                            switch (outrec_.Jyoken.個別判定要素)
	                        {
                                case "選択":
                                    outrec_.IsPrint = (dm_["T13000_T_4_1_2"].I.Equals(0) &&
                                        dm_["T13000_T_4_1_3"].I.Equals(0) &&
                                        dm_["T13000_T_4_1_4"].I.Equals(0) &&
                                        dm_["T13000_T_4_1_6"].I.Equals(0) &&
                                        dm_["T13000_T_4_1_7"].I.Equals(0) &&
                                        dm_["T13000_T_4_1_8"].I.Equals(0));
			                        break;
                                case "変更":
                                    outrec_.IsPrint = !dm_["T13000_T_4_1_2"].I.Equals(0) ||
                                        !dm_["T13000_T_4_1_3"].I.Equals(0) ||
                                        !dm_["T13000_T_4_1_4"].I.Equals(0) ||
                                        !dm_["T13000_T_4_1_6"].I.Equals(0) ||
                                        !dm_["T13000_T_4_1_7"].I.Equals(0) ||
                                        !dm_["T13000_T_4_1_8"].I.Equals(0);
                                    break;
	                        }
                        }
                        // Also runs after the other tag rules and can override their IsPrint: a
                        // 0判定 item prints only when T10300_T_1_1_22 is non-zero.
                        if (outrec_.Jyoken.個別判定要素.Equals("0判定"))
                        {
                            outrec_.IsPrint = !(dm_["T10300_T_1_1_22"].D == 0);
                        }
                        break;
                }
            }

            /// <summary>
            /// Handler for the base class's zero-condition hook: each listed field is paired with a
            /// field of the same form, and the answer is true when that field's C value is
            /// non-zero; e.g. T03002_T_1_1_37 checks T03002_T_1_1_6. Every unlisted field gets
            /// false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    case "T01000_T_1_1_21":
                    case "T01000_T_1_1_22":
                        return (dm_["T01000_T_1_1_6"].C != 0);
                    case "T02000_T_1_1_21":
                        return (dm_["T02000_T_1_1_6"].C != 0);
                    case "T03000_T_1_1_21":
                    case "T03000_T_1_1_22":
                        return (dm_["T03000_T_1_1_6"].C != 0);
                    case "T03002_T_1_1_21":
                    case "T03002_T_1_1_22":
                    case "T03002_T_1_1_37":
                        return (dm_["T03002_T_1_1_6"].C != 0);
                    case "T04000_T_4_1_9":
                    case "T04000_T_4_1_10":
                    case "T04000_T_4_1_11":
                        return (dm_["T04000_T_4_1_2"].C != 0);
                    case "T05000_T_1_1_21":
                        return (dm_["T05000_T_1_1_6"].C != 0);
                    case "T10300_T_1_1_31":
                        return (dm_["T10300_T_1_1_6"].C != 0);
                    case "T24000_T_1_1_21":
                        return (dm_["T24000_T_1_1_6"].C != 0);
                    case "T25000_T_1_1_21":
                        return (dm_["T25000_T_1_1_6"].C != 0);
                    case "T31000_T_1_1_16":
                        return (dm_["T31000_T_1_1_9"].C != 0);
                    case "T31002_T_1_1_16":
                    case "T31002_T_1_1_27":
                        return (dm_["T31002_T_1_1_9"].C != 0);
                    case "T33000_T_1_1_19":
                        return (dm_["T33000_T_1_1_12"].C != 0);
                    case "T34000_T_1_1_19":
                        return (dm_["T34000_T_1_1_12"].C != 0);
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Returns the text for the three number fields and hides the ones that do not apply;
            /// for any other field it returns an empty string and leaves IsPrint alone.
            /// </summary>
            private string GetMynumber(ref OutRecClass outrec_, string id_, Hand.Fendevio.FendevioCipher.CipherDataManager cipherD_)
            {
                string retVal = "";

                switch (outrec_.FieldName.ToString())
                {
                    case "K01000_T_1_1_42":
                        // The 42 field is used only when K01000_T_1_1_28 is 0, the 43 and 47
                        // fields only when it is 1, so at most one of the three is filled for a
                        // record.
                        if (base.DataManager["K01000_T_1_1_28"].I == 0)
                        {
                            retVal = base.DataManager["K01000_T_1_1_42"].S;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "K01000_T_1_1_43":
                        // Field 43 is for X_Cloud = 0: the value comes from the NUMBER1 table of
                        // the cipher data. The result stays empty if CipherD or the table is
                        // missing, id_ is empty or no row matches.
                        if (base.DataManager["X_Cloud"].I == 0)
                        {
                            if (base.DataManager["K01000_T_1_1_28"].I == 1)
                            {
                                if (base.DataManager.CipherD != null)
                                {
                                    if (this.DataManager.CipherD.T.Tables["NUMBER1"] != null)
                                    {
                                        if (id_ != string.Empty)
                                        {
                                            // Single quotes in id_ are doubled so the id stays one
                                            // literal inside the DataTable.Select filter; if
                                            // several rows match, the first one is used.
                                            System.Data.DataRow[] rows = cipherD_.T.Tables["NUMBER1"].Select("mynumber_id = '" + id_.Replace("'", "''") + "'");
                                            if (rows.Length > 0)
                                            {
                                                retVal = rows[0]["mynumber"].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "K01000_T_1_1_47":
                        // Field 47 is for X_Cloud = 1: the value is the first element of the
                        // myHash entry for id_, or empty when the id is empty or has no entry.
                        if (base.DataManager["X_Cloud"].I == 1)
                        {
                            if (base.DataManager["K01000_T_1_1_28"].I == 1)
                            {
                                if (id_ != string.Empty)
                                {
                                    string[] tmp;
                                    retVal = (base.DataManager.myHash.TryGetValue(id_, out tmp)) ? tmp[0] : "";
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                }
                return retVal;
            }

            /// <summary>
            /// Runs after the number text is known and chooses visibility by K01000_T_1_1_44: 0
            /// prints it, 1 prints a row of asterisks in place of the number when both the stored
            /// field and the trimmed text are non-empty, and 2 hides it; any other mode leaves
            /// IsPrint unchanged.
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_,int recno_)
            {
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "K01000_T_1_1_42":
                            // This rule applies only when K01000_T_1_1_28 agrees with the field;
                            // otherwise IsPrint stays as GetMynumber left it, which for that case
                            // is hidden.
                            if (base.DataManager["K01000_T_1_1_28"].I == 0)
                            {
                                switch (base.DataManager["K01000_T_1_1_44"].I)
                                {
                                    case 0:
                                        outrec_.IsPrint = true;
                                        break;
                                    case 1:
                                        // The masked text replaces the number itself, so the
                                        // digits never reach the drawn output in mode 1.
                                        if (((base.DataManager[outrec_.FieldName.ToString()].S != string.Empty) && (outrec_.Text[0].Trim().Length > 0)))
                                        {
                                            outrec_.IsPrint = true;
                                            outrec_.Text[0] = "*************";
                                        }
                                        else
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                        break;
                                    case 2:
                                        outrec_.IsPrint = false;
                                        break;
                                }
                            }
                            break;
                        case "K01000_T_1_1_43":
                        case "K01000_T_1_1_47":
                            // Fields 43 and 47 share the same three modes under K01000_T_1_1_28 =
                            // 1, but their mask is one asterisk shorter than the one used for
                            // field 42.
                            if (base.DataManager["K01000_T_1_1_28"].I == 1)
                            {
                                switch (base.DataManager["K01000_T_1_1_44"].I)
                                {
                                    case 0:
                                        outrec_.IsPrint = true;
                                        break;
                                    case 1:
                                        if (((base.DataManager[outrec_.FieldName.ToString()].S != string.Empty) && (outrec_.Text[0].Trim().Length > 0)))
                                        {
                                            outrec_.IsPrint = true;
                                            outrec_.Text[0] = "************";
                                        }
                                        else
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                        break;
                                    case 2:
                                        outrec_.IsPrint = false;
                                        break;
                                }
                            }
                            break;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
