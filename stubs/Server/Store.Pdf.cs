// Stands in for the document-management server, which can't be had: its PDF conversion of a
// content's pages (one JPEG image per page), with or without the page annotations drawn on them.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        /// <summary>
        /// A PDF of the pages, each page an image of its size in points.
        /// </summary>
        internal static byte[] Pdf(Image[] pages, TorviviaAnnotation[] annotations = null)
        {
            var result = new MemoryStream();
            var offsets = new List<long>();
            void Write(string text) { var bytes = Encoding.ASCII.GetBytes(text); result.Write(bytes, 0, bytes.Length); }
            void Start() { offsets.Add(result.Position); Write(offsets.Count + " 0 obj\n"); }
            Write("%PDF-1.4\n");
            Start();
            Write("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            Start();
            Write("<< /Type /Pages /Count " + pages.Length + " /Kids [" + string.Concat(pages.Select((p, i) => (3 + 3 * i) + " 0 R ")) + "] >>\nendobj\n");
            for (var i = 0; i < pages.Length; i++)
            {
                var page = pages[i];
                var size = page.Width + " 0 0 " + page.Height;
                Start();
                Write("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + page.Width + " " + page.Height + "] /Resources << /XObject << /Im0 " + (5 + 3 * i) + " 0 R >> >> /Contents " + (4 + 3 * i) + " 0 R >>\nendobj\n");
                var draw = "q " + size + " 0 0 cm /Im0 Do Q";
                Start();
                Write("<< /Length " + draw.Length + " >>\nstream\n" + draw + "\nendstream\nendobj\n");
                byte[] jpeg;
                using (var image = new Bitmap(page.Width, page.Height))
                using (var stream = new MemoryStream())
                {
                    using (var g = Graphics.FromImage(image))
                    {
                        g.DrawImage(page, 0, 0, page.Width, page.Height);
                        foreach (var annotation in (annotations ?? new TorviviaAnnotation[0]).Where(a => a.Appearance.PageNo == i + 1))
                            Draw(g, annotation, page.Width, page.Height);
                    }
                    image.Save(stream, ImageFormat.Jpeg);
                    jpeg = stream.ToArray();
                }
                Start();
                Write("<< /Type /XObject /Subtype /Image /Width " + page.Width + " /Height " + page.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>\nstream\n");
                result.Write(jpeg, 0, jpeg.Length);
                Write("\nendstream\nendobj\n");
            }
            var xref = result.Position;
            Write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
            Write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return result.ToArray();
        }

        /// <summary>
        /// An annotation on the page: its place and size are percentages of the page, its place
        /// the centre (a line runs from its place to its end point).
        /// </summary>
        private static void Draw(Graphics g, TorviviaAnnotation annotation, int width, int height)
        {
            var a = annotation.Appearance;
            float X(double percent) => (float)(percent * width / 100);
            float Y(double percent) => (float)(percent * height / 100);
            var box = new RectangleF(X(a.RelX) - X(a.RelWidth) / 2, Y(a.RelY) - Y(a.RelHeight) / 2, X(a.RelWidth), Y(a.RelHeight));
            switch (annotation)
            {
                case TorviviaHighlightAnnotation highlight:
                    using (var brush = new SolidBrush(Color.FromArgb(96, highlight.Color.ToColor(false))))
                        g.FillRectangle(brush, box);
                    break;
                case TorviviaMarklineAnnotation line:
                    using (var pen = new Pen(line.Color.ToColor(), line.LineWidth))
                        g.DrawLine(pen, X(a.RelX), Y(a.RelY), X(a.RelWidth), Y(a.RelHeight));
                    break;
                case TorviviaNoteAnnotation note:
                    using (var brush = new SolidBrush(note.Color.ToColor()))
                    using (var font = note.Font.ToFont())
                    {
                        if (!note.UseColorAsForeColor)
                            g.FillRectangle(brush, box);
                        g.DrawString(note.Text, font, note.UseColorAsForeColor ? brush : Brushes.Black, box);
                    }
                    break;
                case TorviviaStampAnnotation stamp:
                    using (var image = Image.FromStream(new MemoryStream(stamp.Image)))
                        g.DrawImage(image, box);
                    break;
            }
        }
    }
}
