// Stand-in for the maker's HIPAAUtilities.HipaaGraphics: the page surface of the printed forms, in millimetres, over a System.Drawing Graphics or a PDFsharp XGraphics.
using System.Collections.Concurrent;
using System.Drawing;
using PdfSharp.Drawing;

namespace HIPAAUtilities
{
    /// <summary>
    /// The forms draw in millimetres from the page's top left corner, fonts in points and pens in
    /// millimetres. The surface is scaled to millimetres once, and each font is drawn at its point
    /// size converted to millimetres, so text keeps its size under the scale.
    /// </summary>
    public class HipaaGraphics
    {
        private const float PointsPerMm = 72f / 25.4f;

        private readonly Graphics _gr;
        private readonly XGraphics _xgr;

        /// <summary>
        /// The fonts in millimetres, made once for the run by name, point size and style, whatever
        /// page or Font object asks for them.
        /// </summary>
        private static readonly ConcurrentDictionary<(string Name, float Points, FontStyle Style), Font> Fonts =
            new ConcurrentDictionary<(string Name, float Points, FontStyle Style), Font>();

        public HipaaGraphics(Graphics gr)
        {
            _gr = gr;
            gr.PageUnit = GraphicsUnit.Pixel;
            gr.ScaleTransform(gr.DpiX / 25.4f, gr.DpiY / 25.4f);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        }

        /// <summary>An XGraphics in points (PDFsharp's default unit) is scaled to millimetres.</summary>
        public HipaaGraphics(XGraphics xgr)
        {
            _xgr = xgr;
            if (xgr.PageUnit == XGraphicsUnit.Point) xgr.ScaleTransform(PointsPerMm);
        }

        public void DrawString(string s, Font font, Brush brush, float x, float y)
        {
            if (_gr != null) _gr.DrawString(s, MmFont(font), brush, x, y);
            else _xgr.DrawString(s ?? "", XFontOf(font), XBrushOf(brush), x, y, XStringFormats.TopLeft);
        }

        public void DrawString(string s, Font font, Brush brush, RectangleF layout, StringFormat format)
        {
            if (_gr != null)
            {
                _gr.DrawString(s, MmFont(font), brush, layout, format);
                return;
            }
            var xformat = new XStringFormat
            {
                Alignment = (XStringAlignment)format.Alignment,
                LineAlignment = (XLineAlignment)format.LineAlignment
            };
            _xgr.DrawString(s ?? "", XFontOf(font), XBrushOf(brush), new XRect(layout.X, layout.Y, layout.Width, layout.Height), xformat);
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            if (_gr != null) _gr.DrawLine(pen, x1, y1, x2, y2);
            else _xgr.DrawLine(XPenOf(pen), x1, y1, x2, y2);
        }

        public void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
            if (_gr != null) _gr.DrawRectangle(pen, x, y, width, height);
            else _xgr.DrawRectangle(XPenOf(pen), x, y, width, height);
        }

        public void FillRectangle(Brush brush, float x, float y, float width, float height)
        {
            if (_gr != null) _gr.FillRectangle(brush, x, y, width, height);
            else _xgr.DrawRectangle(XBrushOf(brush), x, y, width, height);
        }

        /// <summary>The font with its point size given in millimetres of the scaled surface.</summary>
        private static Font MmFont(Font font) =>
            Fonts.GetOrAdd((font.Name, font.SizeInPoints, font.Style), key => new Font(key.Name, key.Points / PointsPerMm, key.Style, GraphicsUnit.World));

        private static XFont XFontOf(Font font) =>
            new XFont(font.Name, font.SizeInPoints / PointsPerMm, (XFontStyleEx)font.Style);

        private static XPen XPenOf(Pen pen) => new XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width);

        private static XBrush XBrushOf(Brush brush) =>
            new XSolidBrush(XColor.FromArgb((brush as SolidBrush)?.Color.ToArgb() ?? Color.Black.ToArgb()));
    }
}
