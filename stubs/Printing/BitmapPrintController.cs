// Stand-in for Windows' printing path under Mono: Mono's PostScript printing places text in
// points while lines follow the page unit, so text lands in the wrong place or is lost. This
// controller draws each page on a bitmap and prints the bitmap instead.
using System.Drawing;
using System.Drawing.Printing;

namespace School.UI
{
    /// <summary>
    /// Each page is drawn on a bitmap (1/100 inch units, 200 dpi) and printed as one image. A page
    /// wider than tall (a paper size turned in QueryPageSettings) is turned onto the portrait paper.
    /// </summary>
    public class BitmapPrintController : StandardPrintController
    {
        Graphics printer;
        Bitmap page;

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            printer = base.OnStartPage(document, e);
            page = new Bitmap(e.PageBounds.Width * 2, e.PageBounds.Height * 2);
            page.SetResolution(100, 100);
            Graphics g = Graphics.FromImage(page);
            g.Clear(Color.White);
            g.ScaleTransform(2, 2);
            return g;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            e.Graphics.Dispose();
            Rectangle paper = e.PageBounds;
            if (paper.Width > paper.Height)
            {
                page.RotateFlip(RotateFlipType.Rotate270FlipNone);
                paper = new Rectangle(0, 0, paper.Height, paper.Width);
            }
            printer.DrawImage(page, paper);
            page.Dispose();
            base.OnEndPage(document, e);
        }
    }
}
