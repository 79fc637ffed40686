/*
 * Builds printable forms from a form ID and shows them in preview, blank-print and OCR dialogs,
 * reporting any failure through MessageMan as message M64. Preview calls the private Load, which
 * uses the DataSet overload when DataSetManager is set and the DataManager overload otherwise. The
 * resulting PrintClass supplies a name and draw classes for a HandDocument, which a modal
 * PrintPreviewDialog then shows. Reload later rebuilds that document's draw list from the ID
 * stored on the dialog. Load and ReID turn several older form IDs into one current ID, and some of
 * those choices read a value from DataManager.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.FendevioCommon2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// Which constructor is used decides the data source. The DataManager constructor leads to the
    /// DataManager overload of Load, and the DataSet constructor leads to the DataSet overload,
    /// which knows only two list forms.
    /// </summary>
    class PrintShohi
    {
        /// <summary>
        /// Source for nearly every form in the static Load. Preview also clears its collections,
        /// and the dialogs receive it.
        /// </summary>
        public DataManager DataManager
        {
            get; set;
        }

        /// <summary>
        /// When this is non-null it takes precedence in the private Load, even if DataManager is
        /// also set.
        /// </summary>
        public DataSet DataSetManager
        {
            get; set;
        }

        /// <summary>
        /// Used by every catch block to show message M64 with the exception details, so it needs a
        /// value before any of those blocks can report an error.
        /// </summary>
        public MessageManager MessageMan
        {
            get; set;
        }


        public PrintShohi()
        {
        }

        /// <summary>
        /// dataManager_ must be non-null, because its MessageMan is read straight away. Reload
        /// relies on this constructor.
        /// </summary>
        public PrintShohi(DataManager dataManager_)
        {
            DataManager = dataManager_;

            MessageMan = DataManager.MessageMan;
        }


        /// <summary>
        /// DataManager stays null here, so Preview skips the clearing step and passes a null
        /// DataManager to the preview dialog.
        /// </summary>
        public PrintShohi(DataSet datasetManager_, MessageManager messageManager_)
        {
            DataSetManager = datasetManager_;

            MessageMan = messageManager_;
        }

        // プレビュー表示.
        // -----------------------------------------------------------
        public void Preview(string id_, int rowIndex_ = -1, FormMain formMain_ = null)
        {
            // The document is created outside the try so that the finally block can dispose it on
            // every path, including an early return and an exception thrown by Load.
            HandDocument document = new HandDocument();

            try
            {
                // Load throws FormatException for an ID it does not know. The catch below turns
                // that into message M64 instead of letting it escape.
                PrintClass print = Load(id_);

                document.PrintMode = PrintMode.PreView;

                document.DocumentName = print.DocumentName;

                // Only the draw classes and the name are taken into the document. The loaded
                // object's ID is kept for the dialog below.
                document.DrawClassList.AddRange(print.DrawClasses);

                // This runs before each preview, so these three collections start empty for the
                // new run. It is skipped when the object was built from a DataSet.
                if (DataManager != null)
                {
                    // 値クリア.
                    DataManager.myHash.Clear();
                    DataManager.ListAuthorityErr.Clear();
                    DataManager.ListNotExistMynumber.Clear();
                }

                // The caution check runs only when a main form is given. If it returns false the
                // method returns early, and the finally block still disposes the document.
                if (formMain_ != null)
                    if (!formMain_.MessageShowCautionPrintPreview(print.ID, document.DocumentName, -1, true, true))
                        return;


                // ShowDialog is modal, so the using block disposes the dialog only after the user
                // closes it.
                using (PrintPreviewDialog form = new PrintPreviewDialog())
                {
                    // Reload passes this ID back to the static Load. It therefore has to be an ID
                    // that Load accepts, or a reload throws FormatException.
                    form.ID = print.ID;

                    form.Document = document;

                    form.DataManager = DataManager;

                    form.MessageMan = MessageMan;

                    form.FormMainBase = formMain_;

                    // Option1 and Option3 are always off for this preview. Only Option2 depends on
                    // the form ID.
                    form.Option1 = false;

                    form.Option3 = false;

                    // The ID passed here is the loaded form's ID, not the raw id_. This matters
                    // because IsInjiSetteiVisible lists mostly resolved IDs.
                    form.Option2 = IsInjiSetteiVisible(print.ID);

                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading, from the caution check or from the dialog ends up
                // here as message M64, with the detail string built by LambdaException.
                MessageMan.MessageShow("M64", new string[] { new LambdaException("", ex).GetExceptionDetailString() });
            }
            finally
            {
                document.Dispose();
            }
        }

        /// <summary>
        /// Returns true only for the IDs listed and false for anything else. Most T entries are the
        /// targets that ReID and Load resolve to. For example, "T01001" gives true while the older
        /// "T01000" gives false. S32000, S32001 and T04000 are not listed, so those forms get
        /// false.
        /// </summary>
        private bool IsInjiSetteiVisible(string ID_)
        {
            switch (ID_)
            {
                case "S31000": //法定調書(所得税及び復興特別所得税の).
                case "S31001": //法定調書(所得税及び復興特別所得税の).
                case "S33000":
                case "S33001":
                case "H06001":
                case "S03001":
                case "TS0101":
                case "TS0201":
                case "TS0300":
                case "TS0400":
                case "TS9999":

                case "T01001":
                case "T02001":
                case "T03001":
                case "T03003":
                case "T05001":
                case "T06001":
                case "T07001":
                case "T08001":
                case "T10201":
                case "T10301":
                case "T11002":
                case "T12001":
                case "T13002":
                case "T14002":
                case "T22003":
                case "T23002":
                case "T24003":
                case "T09000":
                case "T25002":
                case "T26006":
                case "T26007":
                case "T28014":
                case "T28015":
                case "T29001":
                case "T30001":
                case "T31001":
                case "T31003":
                case "T32001":
                case "T33001":
                case "T34002":
                case "TS0103":
                case "TS0202":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Clearing first means the reloaded draw classes replace the old ones instead of being
        /// appended after them. The data is always rebuilt through a new PrintShohi and the
        /// DataManager overload, so dm_ must be non-null even if the dialog was first opened from a
        /// DataSet.
        /// </summary>
        public static void Reload(DataManager dm_, PrintPreviewDialog dialog_)
        {
            dialog_.Document.DrawClassList.Clear();

            PrintClass print = new PrintShohi(dm_).Load(dialog_.ID);

            dialog_.Document.DrawClassList.AddRange(print.DrawClasses);
        }

        // 白紙印字.
        // -----------------------------------------------------------
        public void Hakushi(FormMain formMain_)
        {
            // Opens the blank-print dialog with the current DataManager and main form. Any
            // exception becomes message M64, as in Preview.
            try
            {
                using (PrintHakushiDialog form = new PrintHakushiDialog())
                {
                    form.DataManager = DataManager;

                    form.FormMainBase = formMain_;

                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageMan.MessageShow("M64", new string[] { new LambdaException("", ex).GetExceptionDetailString() });
            }
        }

        // OCR.
        // -----------------------------------------------------------
        public void OCR(FormMain formMain_)
        {
            // Works the same way as Hakushi, but opens the OCR dialog.
            try
            {
                using (PrintOCRDialog form = new PrintOCRDialog())
                {
                    form.DataManager = DataManager;

                    form.FormMainBase = formMain_;

                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageMan.MessageShow("M64", new string[] { new LambdaException("", ex).GetExceptionDetailString() });
            }
        }

        // ロード.
        //------------------------------------------------------------
        private PrintClass Load(string id_)
        {
            // If both sources are null, the DataManager overload runs with a null manager. Only
            // IDs that never read the manager could then get as far as constructing a form.
            if (DataSetManager != null)
            {
                return Load(id_, DataSetManager);
            }
            else
            {
                return Load(id_, DataManager);
            }
        }

        //----------------------------------------------
        // 申告書IDを置き換える.
        //----------------------------------------------
        public static void ReID(string id_, ref string reid_, DataManager dm_)
        {
            // The default copies id_ unchanged, so any ID with no case below comes back as it was.
            // id_ must be non-empty, because Substring(0, 1) is taken before any case is tested.
            reid_ = id_;

            // T-prefixed IDs are mapped to the same current IDs that the static Load passes to
            // PrintTodokede. For example, "T13000" and "T13001" both become "T13002". Keep the two
            // switches in step when an ID is added.
            if (id_.Substring(0, 1) == "T")
            {
                switch (id_)
                {
                    case "T01000":
                        reid_ = "T01001";
                        break;
                    case "T02000":
                        reid_ = "T02001";
                        break;
                    case "T03000":
                        reid_ = "T03001";
                        break;
                    case "T03002":
                        reid_ = "T03003";
                        break;
                    case "T05000":
                        reid_ = "T05001";
                        break;
                    case "T06000":
                        reid_ = "T06001";
                        break;
                    case "T07000":
                        reid_ = "T07001";
                        break;
                    case "T08000":
                        reid_ = "T08001";
                        break;
                    case "T10200":
                        reid_ = "T10201";
                        break;
                    case "T10300":
                        reid_ = "T10301";
                        break;
                    case "T11000":
                        reid_ = "T11002";
                        break;
                    case "T12000":
                        reid_ = "T12001";
                        break;
                    case "T13000":
                    case "T13001":
                        reid_ = "T13002";
                        break;
                    case "T14000":
                    case "T14001":
                        reid_ = "T14002";
                        break;
                    case "T22000":
                    case "T22001":
                    case "T22002":
                        reid_ = "T22003";
                        break;
                    case "T23000":
                    case "T23001":
                        reid_ = "T23002";
                        break;
                    case "T24000":
                    case "T24001":
                    case "T24002":
                    case "T24003":
                    case "T24004":
                    case "T09000":
                        // This whole group, including T09000 itself, is decided by the C value of
                        // item "T24000_T_1_1_71". A value of 0 gives "T09000", and anything else
                        // gives "T24003". For example, "T24001" with C equal to 0 becomes
                        // "T09000". This needs a non-null dm_.
                        reid_ = dm_["T24000_T_1_1_71"].C == 0 ? "T09000" : "T24003";
                        break;
                    case "T25000":
                    case "T25001":
                        reid_ = "T25002";
                        break;
                    case "T26002":
                    case "T26004":
                        reid_ = "T26006";
                        break;
                    case "T26003":
                    case "T26005":
                        reid_ = "T26007";
                        break;
                    // These two cases map each ID to itself, which gives the same result as the
                    // default branch.
                    case "T28014":
                        reid_ = "T28014";
                        break;
                    case "T28015":
                        reid_ = "T28015";
                        break;
                    case "T29000":
                        reid_ = "T29001";
                        break;
                    case "T30000":
                        reid_ = "T30001";
                        break;
                    case "T31000":
                        reid_ = "T31001";
                        break;
                    case "T31002":
                        reid_ = "T31003";
                        break;
                    case "T32000":
                        reid_ = "T32001";
                        break;
                    case "T33000":
                        reid_ = "T33001";
                        break;
                    case "T34000":
                    case "T34001":
                        reid_ = "T34002";
                        break;
                    default:
                        break;
                }
            }
            else if (id_.Substring(0, 1) == "S")
            {
                // Only S03, S31 and S33 are handled. Unlike Load, S32000 and S32001 have no case
                // here, so ReID returns them unchanged.
                switch (id_)
                {
                    case "S03000":
                    case "S03001":
                        reid_ = "S03001"; //21年のみ.
                        break;
                    case "S31000":
                    case "S31001":
                        // The C value of item "K01000_T_1_1_28" picks the variant. For example,
                        // "S31001" with C equal to 0 becomes "S31000", and with C equal to 5 it
                        // stays "S31001".
                        reid_ = dm_["K01000_T_1_1_28"].C == 0 ? "S31000" : "S31001";
                        break;
                    case "S33000":
                    case "S33001":
                        reid_ = dm_["K01000_T_1_1_28"].C == 0 ? "S33000" : "S33001";
                        break;
                    default:
                        break;
                }
            }
        }

        // 帳票データロード.
        //------------------------------------------------------------
        public static PrintClass Load(string id_, DataManager dm_)
        {
            // Holds the resolved ID for the cases that construct a form under a different ID from
            // the one requested. Cases that pass id_ directly leave it empty.
            string idd = "";

            // 例外処理.
            switch (id_)
            {
                case "K01000":
                case "KYOTEI":
                    // Both IDs share one print class, which receives the requested ID unchanged.
                    return new PrintK01000(id_, dm_);
                // ---------------------------------------------------------
                // 帳票印字 共通様式.
                // ---------------------------------------------------------
                case "KZDAIS":
                    return new PrintKZDAIS(id_, dm_);
                case "KZTMP1":
                case "KZTMP2":
                    return new PrintKZTMP1(id_, dm_);
                case "KZDAIA":
                    return new PrintKZDAIA(id_, dm_);
                case "KZKSA1":
                case "KZKSA2":
                    return new PrintKZKSA(id_, dm_);

                // ---------------------------------------------------------
                // 帳票印字 申告/支払通知書.
                // ---------------------------------------------------------
                case "H01100":
                case "H01200":
                case "H01300":
                case "H02100":
                case "H02222":
                case "H02300":
                case "H04100":
                case "H04200":
                case "H04300":
                case "H05100":
                case "H05222":
                case "H05300":
                case "M03001":
                case "M04001":
                case "M05001":
                case "M16000":
                case "H66666":
                case "M01001":
                case "M02001":
                case "M31000":
                case "M32000":
                case "M33000":
                case "M34000":
                case "M35000":
                    // Each ID in this group goes to PrintShinkoku under its own ID, with no
                    // mapping.
                    return new PrintShinkoku(id_, dm_);
                case "S03000":
                case "S03001":
                    idd = "S03001";
                    return new PrintShinkoku(idd, dm_);
                case "S31000":
                case "S31001":
                    // The same C test as in ReID picks the variant. A value of 0 gives the 000
                    // form and anything else gives the 001 form, whichever of the two was
                    // requested. The S32 pair follows the same rule here.
                    idd = dm_["K01000_T_1_1_28"].C == 0 ? "S31000" : "S31001";
                    return new PrintShinkoku(idd, dm_);
                case "S32000":
                case "S32001":
                    idd = dm_["K01000_T_1_1_28"].C == 0 ? "S32000" : "S32001";
                    return new PrintShinkoku(idd, dm_);
                case "S33000":
                case "S33001":
                    idd = dm_["K01000_T_1_1_28"].C == 0 ? "S33000" : "S33001";
                    return new PrintShinkoku(idd, dm_);

                case "M00381":
                    return new PrintM00381(id_, dm_);
                case "M00382":
                    return new PrintM00382(id_, dm_);

                // ---------------------------------------------------------
                // 帳票印字 届出.
                // ---------------------------------------------------------
                case "TS0101":
                case "TS0103":
                case "TS0201":
                case "TS0202":
                case "TS0300":
                case "TS0400":
                case "TS9999":
                    // These notification IDs go to PrintTodokede as given. Most of them also
                    // appear in IsInjiSetteiVisible.
                    return new PrintTodokede(id_, dm_);
                case "T01000":
                case "T01001":
                    idd = "T01001";
                    return new PrintTodokede(idd, dm_);
                case "T02000":
                case "T02001":
                    idd = "T02001";
                    return new PrintTodokede(idd, dm_);
                case "T03000":
                case "T03001":
                    idd = "T03001";
                    return new PrintTodokede(idd, dm_);
                case "T03002":
                case "T03003":
                    idd = "T03003";
                    return new PrintTodokede(idd, dm_);
                // T04000 is passed unchanged. It has no case in ReID, and IsInjiSetteiVisible
                // returns false for it.
                case "T04000":
                    return new PrintTodokede(id_, dm_);
                case "T05000":
                case "T05001":
                    idd = "T05001";
                    return new PrintTodokede(idd, dm_);
                case "T06000":
                case "T06001":
                    idd = "T06001";
                    return new PrintTodokede(idd, dm_);
                case "T07000":
                case "T07001":
                    idd = "T07001";
                    return new PrintTodokede(idd, dm_);
                case "T08000":
                case "T08001":
                    idd = "T08001";
                    return new PrintTodokede(idd, dm_);
                case "T10200":
                case "T10201":
                    idd = "T10201";
                    return new PrintTodokede(idd, dm_);
                case "T10300":
                case "T10301":
                    idd = "T10301";
                    return new PrintTodokede(idd, dm_);
                case "T11000":
                case "T11002":
                    idd = "T11002";
                    return new PrintTodokede(idd, dm_);
                case "T12000":
                case "T12001":
                    idd = "T12001";
                    return new PrintTodokede(idd, dm_);
                case "T13000":
                case "T13001":
                case "T13002":
                    idd = "T13002";
                    return new PrintTodokede(idd, dm_);
                case "T14000":
                case "T14001":
                case "T14002":
                    idd = "T14002";
                    return new PrintTodokede(idd, dm_);
                case "T22000":
                case "T22001":
                case "T22002":
                case "T22003":
                    idd = "T22003";
                    return new PrintTodokede(idd, dm_);
                case "T23000":
                case "T23001":
                case "T23002":
                    idd = "T23002";
                    return new PrintTodokede(idd, dm_);
                case "T24000":
                case "T24001":
                case "T24002":
                case "T24003":
                case "T24004":
                case "T09000":
                    // This has to match the T24 rule in ReID. A C value of 0 on "T24000_T_1_1_71"
                    // builds "T09000", and any other value builds "T24003".
                    idd = dm_["T24000_T_1_1_71"].C == 0 ? "T09000" : "T24003";
                    return new PrintTodokede(idd, dm_);
                case "T25000":
                case "T25001":
                case "T25002":
                    idd = "T25002";
                    return new PrintTodokede(idd, dm_);
                case "T26002":
                case "T26004":
                case "T26006":
                    idd = "T26006";
                    return new PrintTodokede(idd, dm_);
                case "T26003":
                case "T26005":
                case "T26007":
                    idd = "T26007";
                    return new PrintTodokede(idd, dm_);
                case "T28014":
                case "T28015":
                    // Both IDs already are current forms, so they are passed as given.
                    return new PrintTodokede(id_, dm_);
                case "T29000":
                case "T29001":
                    idd = "T29001";
                    return new PrintTodokede(idd, dm_);
                case "T30000":
                case "T30001":
                    idd = "T30001";
                    return new PrintTodokede(idd, dm_);
                case "T31000":
                case "T31001":
                    idd = "T31001";
                    return new PrintTodokede(idd, dm_);
                case "T31002":
                case "T31003":
                    idd = "T31003";
                    return new PrintTodokede(idd, dm_);
                case "T32000":
                case "T32001":
                    idd = "T32001";
                    return new PrintTodokede(idd, dm_);
                case "T33000":
                case "T33001":
                    idd = "T33001";
                    return new PrintTodokede(idd, dm_);
                case "T34000":
                case "T34001":
                case "T34002":
                    idd = "T34002";
                    return new PrintTodokede(idd, dm_);


                // ---------------------------------------------------------
                // 帳票印字 給与支払報告書.
                // ---------------------------------------------------------
                case "H06000":
                case "H06001":
                    // H06000 is resolved to H06001 only here. ReID handles only the T and S
                    // prefixes, so it returns "H06000" unchanged.
                    idd = "H06001";
                    return new PrintH06000(idd, dm_);

                // ---------------------------------------------------------
                // 帳票印字 その他
                // ---------------------------------------------------------
                case "NSHOHI":
                    return new PrintNSHOHI(id_, dm_);
                case "SITRAN":
                    return new PrintSITRAN(id_, dm_);
                case "DSOUFU":
                    return new PrintDSOUFU(id_, dm_);
                default:
                    // Every ID not listed above ends here. Preview catches this and shows message
                    // M64, while Reload lets it propagate to its caller.
                    throw new FormatException();
            }
        }

        // 帳票印字 その他.
        // ---------------------------------------------------------
        public static PrintClass Load(string id_, DataSet ds_)
        {
            // Only these two list forms can be built from a DataSet, so a PrintShohi built with a
            // DataSet can preview nothing else.
            switch (id_)
            {
                case "DATLST":
                    return new PrintDATLST(id_, ds_);
                case "LOGLST":
                    return new PrintLOGLST(id_, ds_);
                default:
                    throw new FormatException();
            }
        }

        /// <summary>
        /// Static, so one value is shared by every instance and every caller. It starts as false.
        /// </summary>
        public static bool IsActived { get; set; } = false;
        /// <summary>
        /// Public, static and not readonly, so any code can replace this file name at run time.
        /// </summary>
        public static string PRINTDATADLL = "ShohiPrn35.dll";
    }
}
