using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// 印刷プレビュー: shows the document and rebuilds it from the data through PrintShohi.Reload.
    /// </summary>
    class PrintPreviewDialog : Lambda.Print.PrintPreviewDialogBase
    {
        protected override void Reload()
        {
            PrintShohi.Reload(DataManager, this);
        }
    }

    /// <summary>
    /// 白紙印刷・OCR印刷の共通部分: the chosen form's code goes through PrintShohi.ReID and PrintShohi.Load.
    /// </summary>
    abstract class PrintFormSelectDialog : Lambda.Print.PrintSelectDialogBase
    {
        protected override PrintClass LoadPrint(string formId_)
        {
            string reid = string.Empty;
            PrintShohi.ReID(formId_, ref reid, DataManager);
            return PrintShohi.Load(reid, DataManager);
        }
    }

    /// <summary>
    /// 白紙印刷: prints a chosen form of the data on blank paper, its captions with it.
    /// </summary>
    class PrintHakushiDialog : PrintFormSelectDialog
    {
        public PrintHakushiDialog()
        {
            Text = "白紙印刷";
            Mode = PrintMode.Hakushi;
        }
    }

    /// <summary>
    /// OCR印刷: prints a chosen form of the data for reading by OCR.
    /// </summary>
    class PrintOCRDialog : PrintFormSelectDialog
    {
        public PrintOCRDialog()
        {
            Text = "OCR印刷";
            Mode = PrintMode.OCR;
        }
    }
}
