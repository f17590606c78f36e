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
    /// payment, or one claim) to each of them, Finish ends the file. The printer gets one job per
    /// Print; each Print makes one image file (pages one below the other), and the index gets one
    /// entry per record on it; the screen pages are kept and shown together in one preview window
    /// by Finish. Pages are US letter.
    /// </summary>
    public class PrintProcessor
    {
        private const float ImageDpi = 200f;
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
            var settings = new PrinterSettings();
            if (_printerName != "") settings.PrinterName = _printerName;
            if (settings.IsValid) return true;
            _log.ErrorMessage("Printer '" + settings.PrinterName + "' is not available.");
            return false;
        }

        /// <summary>False, with the error logged, when an output failed or Stop was called.</summary>
        public bool Print(IPrintForm form)
        {
            if (_stopped) return false;
            try
            {
                if (_screen) _screenPages.AddRange(DrawPages(form, ScreenDpi, new List<DynamicArray>()));
                if (_image) SaveImage(form);
                if (_print) PrintDocument(form);
                return !_stopped;
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
        }

        /// <summary>Shows the pages kept for the screen, then forgets them.</summary>
        public void Finish()
        {
            if (_screenPages.Count > 0) ShowPreview();
            _screenPages.ForEach(page => page.Dispose());
            _screenPages.Clear();
        }

        /// <summary>Ends the pages being drawn; Print does nothing more until the next SetTypeOfPrinting.</summary>
        public void Stop()
        {
            _stopped = true;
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
        private void SaveImage(IPrintForm form)
        {
            var records = new List<DynamicArray>();
            List<Bitmap> pages = DrawPages(form, ImageDpi, records);
            using (var image = new Bitmap(pages[0].Width, pages[0].Height * pages.Count, PixelFormat.Format24bppRgb))
            {
                image.SetResolution(ImageDpi, ImageDpi);
                using (Graphics gr = Graphics.FromImage(image))
                {
                    for (int i = 0; i < pages.Count; i++)
                    {
                        gr.DrawImageUnscaled(pages[i], 0, i * pages[i].Height);
                        pages[i].Dispose();
                    }
                }
                if (records.Count == 0) throw new InvalidOperationException("No record was printed completely, so the image has no name.");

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

        private void PrintDocument(IPrintForm form)
        {
            using (var document = new PrintDocument { DocumentName = _pathProvider.ShortFileName })
            {
                if (_printerName != "") document.PrinterSettings.PrinterName = _printerName;
                if (_silent) document.PrintController = new StandardPrintController();
                document.BeginPrint += form.BeginPrint;
                document.PrintPage += form.PrintPage;
                document.EndPrint += form.EndPrint;
                document.Print();
            }
        }

        /// <summary>A print preview window over the kept pages, one letter page each.</summary>
        private void ShowPreview()
        {
            int next = 0;
            using (var document = new PrintDocument { DocumentName = _pathProvider.ShortFileName })
            using (var dialog = new PrintPreviewDialog { Document = document, WindowState = FormWindowState.Maximized })
            {
                document.BeginPrint += (sender, e) => next = 0;
                document.PrintPage += (sender, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    e.Graphics.DrawImage(_screenPages[next], 0, 0, 850, 1100);
                    e.HasMorePages = ++next < _screenPages.Count;
                };
                dialog.ShowDialog();
            }
        }
    }
}
