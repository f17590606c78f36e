// Stand-in for the maker's HIPAAUtilities.Print.IPrintForm: a form that PrintProcessor draws page by page.
using System;
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Drawing;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// BeginPrint starts the form's records again, PrintPage draws one page on the surface set last
    /// and returns true after the last page, EndPrint ends the run. The handlers with sender and
    /// event arguments do the same for a PrintDocument. RecordIsPrinted is raised for each record
    /// once it is drawn completely.
    /// </summary>
    public interface IPrintForm
    {
        void SetGraphics(Graphics gr);

        void SetGraphics(XGraphics gr);

        void BeginPrint();

        bool PrintPage();

        void EndPrint();

        void BeginPrint(object sender, PrintEventArgs e);

        void PrintPage(object sender, PrintPageEventArgs e);

        void EndPrint(object sender, PrintEventArgs e);

        event EventHandler<RecordPrintedEventArgs> RecordIsPrinted;
    }
}
