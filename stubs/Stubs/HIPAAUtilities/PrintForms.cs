// Stand-in for the maker's HIPAAUtilities.PrintForms: the base of a printed form (its page surface, pen, brush and settings).
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace HIPAAUtilities
{
    /// <summary>
    /// A form draws each page through oPrinter, which SetGraphics points at the page being drawn
    /// (a printer page, a preview or an image). reg holds the program's settings.
    /// </summary>
    public class PrintForms : IDisposable
    {
        protected readonly RegistryUtil reg;
        protected readonly LogUtil log;

        public HipaaGraphics oPrinter { get; private set; }

        /// <summary>The pen of the form's frames, 0.25 mm wide.</summary>
        public Pen DrawPen { get; } = new Pen(Color.FromArgb(8, 75, 112), 0.25f);

        /// <summary>The brush of the form's labels.</summary>
        public Brush PaintBrush { get; } = new SolidBrush(Color.FromArgb(8, 75, 112));

        public PrintForms(RegistryUtil reg, LogUtil log)
        {
            this.reg = reg;
            this.log = log;
        }

        public PrintForms(Graphics gr, RegistryUtil reg, LogUtil log) : this(reg, log)
        {
            SetGraphics(gr);
        }

        public PrintForms(XGraphics gr, RegistryUtil reg, LogUtil log) : this(reg, log)
        {
            SetGraphics(gr);
        }

        public void SetGraphics(Graphics gr) => oPrinter = new HipaaGraphics(gr);

        public void SetGraphics(XGraphics gr) => oPrinter = new HipaaGraphics(gr);

        public void Dispose()
        {
            DrawPen.Dispose();
            PaintBrush.Dispose();
        }
    }
}
