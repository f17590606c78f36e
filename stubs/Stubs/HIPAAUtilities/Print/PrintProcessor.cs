// Stand-in for the maker's HIPAAUtilities.Print.PrintProcessor: a form's pages to the printer, to image files with their index, and to a print preview window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// SetTypeOfPrinting chooses the outputs for one EDI file, Print sends the form's pages (one
    /// payment, or one claim) to each of them, Finish ends the file. The form draws its pages on
    /// US letter images, which go to the outputs: the printer gets one job per Print; each Print
    /// makes one image file (pages one below the other), and the index gets one entry per record
    /// on it; the screen pages are kept and shown together in one preview window by Finish.
    /// </summary>
    public class PrintProcessor
    {
        /// <summary>The resolution of the pages for the printer and the image files.</summary>
        private const float PageDpi = 200f;
        private const float ScreenDpi = 96f;

        private readonly LogUtil _log;
        private readonly bool _silent;
        private readonly List<Bitmap> _screenPages = new List<Bitmap>();
        private StandardImagePathProvider _pathProvider;
        private IImageInfoProvider _infoProvider;
        private bool _print;
        private bool _image;
        private bool _screen;
        private bool _stopped;
        private string _printerName;

        /// <param name="silent">Print without the window that counts the pages.</param>
        public PrintProcessor(LogUtil log, bool silent)
        {
            _log = log;
            _silent = silent;
        }

        /// <summary>
        /// The printer is printerName, else the setting "PrinterName", else the default printer.
        /// False, with the error logged, when the image folder or format or the printer can't be used.
        /// </summary>
        public bool SetTypeOfPrinting(StandardImagePathProvider pathProvider, IImageInfoProvider infoProvider, bool print, bool image, bool screen, string printerName)
        {
            _pathProvider = pathProvider;
            _infoProvider = infoProvider;
            _print = print;
            _image = image;
            _screen = screen;
            _stopped = false;
            if (image && !pathProvider.SetOutputFolder()) return false;
            if (!print) return true;

            _printerName = string.IsNullOrEmpty(printerName) ? RegistryUtil.GetRegistryWrapper().RegistryValue("PrinterName") : printerName;
            if (PrinterIsValid(_printerName)) return true;
            _log.ErrorMessage("Printer '" + _printerName + "' is not available.");
            return false;
        }

        /// <summary>False, with the error logged, when an output failed or Stop was called.</summary>
        public bool Print(IPrintForm form)
        {
            if (_stopped) return false;
            List<Bitmap> pages = null;
            try
            {
                if (_screen) _screenPages.AddRange(DrawPages(form, ScreenDpi, new List<DynamicArray>()));
                if (_image || _print)
                {
                    var records = new List<DynamicArray>();
                    pages = DrawPages(form, PageDpi, records);
                    if (_image) SaveImage(pages, records);
                    if (_print) ShowPages(pages, false);
                }
                return !_stopped;
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            finally
            {
                pages?.ForEach(page => page.Dispose());
            }
        }

        /// <summary>Shows the pages kept for the screen, then forgets them.</summary>
        public void Finish()
        {
            if (_screenPages.Count > 0) ShowPages(_screenPages, true);
            _screenPages.ForEach(page => page.Dispose());
            _screenPages.Clear();
        }

        /// <summary>Ends the pages being drawn; Print does nothing more until the next SetTypeOfPrinting.</summary>
        public void Stop()
        {
            _stopped = true;
        }

        /// <summary>An empty name means the default printer; any error of the printing system counts as not valid.</summary>
        private static bool PrinterIsValid(string name)
        {
            try
            {
                var settings = new PrinterSettings();
                if (name != "") settings.PrinterName = name;
                return settings.IsValid;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Draws every page of the form on a white letter page; records gets the records drawn completely.</summary>
        private List<Bitmap> DrawPages(IPrintForm form, float dpi, List<DynamicArray> records)
        {
            var pages = new List<Bitmap>();
            EventHandler<RecordPrintedEventArgs> printed = (sender, e) => records.Add(new DynamicArray(e.Record.StringValue));
            form.RecordIsPrinted += printed;
            try
            {
                form.BeginPrint();
                bool last;
                do
                {
                    var page = new Bitmap((int)(8.5f * dpi), (int)(11f * dpi), PixelFormat.Format24bppRgb);
                    page.SetResolution(dpi, dpi);
                    pages.Add(page);
                    using (Graphics gr = Graphics.FromImage(page))
                    {
                        gr.Clear(Color.White);
                        form.SetGraphics(gr);
                        last = form.PrintPage();
                    }
                } while (!last && !_stopped);
                form.EndPrint();
            }
            finally
            {
                form.RecordIsPrinted -= printed;
            }
            return pages;
        }

        /// <summary>One file, named after the first record on it, and an index entry for each record.</summary>
        private void SaveImage(List<Bitmap> pages, List<DynamicArray> records)
        {
            if (records.Count == 0) throw new InvalidOperationException("No record was printed completely, so the image has no name.");
            using (var image = new Bitmap(pages[0].Width, pages[0].Height * pages.Count, PixelFormat.Format24bppRgb))
            {
                image.SetResolution(PageDpi, PageDpi);
                using (Graphics gr = Graphics.FromImage(image))
                {
                    for (int i = 0; i < pages.Count; i++)
                        gr.DrawImageUnscaled(pages[i], 0, i * pages[i].Height);
                }
                _pathProvider.GenerateImageFileName(records[0]);
                string path = _pathProvider.ImageFilePath;
                image.Save(path, _pathProvider.Format);
                foreach (DynamicArray record in records)
                {
                    _infoProvider.WriteImageInfoFile(_pathProvider.ShortFileName, path, record);
                    _infoProvider.WriteImageInfoRecord(_pathProvider.ShortFileName, path, record);
                }
            }
        }

        /// <summary>
        /// The pages as a document, each on the sheet's corner: to the printer, or in a print
        /// preview window.
        /// </summary>
        private void ShowPages(List<Bitmap> pages, bool preview)
        {
            int next = 0;
            using (var document = new PrintDocument { DocumentName = _pathProvider.ShortFileName })
            {
                document.BeginPrint += (sender, e) => next = 0;
                document.PrintPage += (sender, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    e.Graphics.DrawImage(pages[next], -e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY, 850, 1100);
                    e.HasMorePages = ++next < pages.Count;
                };
                if (preview)
                {
                    using (var dialog = new PrintPreviewDialog { Document = document, WindowState = FormWindowState.Maximized })
                        dialog.ShowDialog();
                    return;
                }
                if (_printerName != "") document.PrinterSettings.PrinterName = _printerName;
                if (_silent) document.PrintController = new StandardPrintController();
                document.Print();
            }
        }
    }
}
