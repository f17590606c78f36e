// Stand-in for the maker's HIPAAUtilities.Print.IPrintForm: a form that PrintProcessor draws page by page.
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// BeginPrint starts the form's records again, PrintPage draws one page on the surface set last
    /// and returns true after the last page, EndPrint ends the run. RecordIsPrinted is raised for
    /// each record once it is drawn completely.
    /// </summary>
    public interface IPrintForm
    {
        void SetGraphics(Graphics gr);

        void SetGraphics(XGraphics gr);

        void BeginPrint();

        bool PrintPage();

        void EndPrint();

        event EventHandler<RecordPrintedEventArgs> RecordIsPrinted;
    }
}
