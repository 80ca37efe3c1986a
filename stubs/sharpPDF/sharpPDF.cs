// Replacement of the sharpPDF library behind the members that CertificateGenerator calls; not the
// original library, which no package registry serves. It hands the drawing on to PdfPig with the
// standard Times fonts. The text is written in WinAnsiEncoding (Windows-1252), so that French,
// German, Italian and Spanish accents and the degree sign show right; PdfPig itself writes the
// standard fonts in StandardEncoding, which has none of them.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using sharpPDF.Enumerators;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts;
using UglyToad.PdfPig.Fonts.AdobeFontMetrics;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Graphics.Operations;
using UglyToad.PdfPig.Graphics.Operations.TextObjects;
using UglyToad.PdfPig.Graphics.Operations.TextPositioning;
using UglyToad.PdfPig.Graphics.Operations.TextShowing;
using UglyToad.PdfPig.Graphics.Operations.TextState;
using UglyToad.PdfPig.Tokens;
using UglyToad.PdfPig.Writer;

namespace sharpPDF.Enumerators
{
    public enum predefinedFont { csRoman, csBold }

    public enum predefinedColor { Black, Maroon, WhiteSmoke, LightSteelBlue }

    public enum predefinedAlignment { Left, Right }
}

namespace sharpPDF
{
    public class pdfColor
    {
        internal readonly Color color;

        public pdfColor(predefinedColor color)
        {
            this.color = Color.FromName(color.ToString());
        }
    }

    public class pdfDocument
    {
        private readonly PdfDocumentBuilder builder = new PdfDocumentBuilder();
        internal readonly PdfDocumentBuilder.AddedFont roman;
        internal readonly PdfDocumentBuilder.AddedFont bold;

        public pdfDocument(string title, string author, bool unused)
        {
            builder.DocumentInformation.Title = title;
            builder.DocumentInformation.Author = author;
            roman = builder.AddStandard14Font(Standard14Font.TimesRoman);
            bold = builder.AddStandard14Font(Standard14Font.TimesBold);
        }

        public pdfPage addPage()
        {
            return new pdfPage(this, builder.AddPage(PageSize.A4));
        }

        public void createPDF(string fileName)
        {
            // Same length, so that the cross-reference offsets stay right
            byte[] pdf = builder.Build();
            byte[] from = Encoding.ASCII.GetBytes("/Encoding /StandardEncoding");
            byte[] to = Encoding.ASCII.GetBytes("/Encoding /WinAnsiEncoding ");
            for (int i = 0; i + from.Length <= pdf.Length; i++)
            {
                if (pdf[i] == from[0] && pdf.Skip(i).Take(from.Length).SequenceEqual(from))
                {
                    to.CopyTo(pdf, i);
                }
            }
            File.WriteAllBytes(fileName, pdf);
        }
    }

    public class pdfPage
    {
        private readonly pdfDocument document;
        private readonly PdfPageBuilder page;
        private readonly Dictionary<predefinedFont, NameToken> fontNames = new Dictionary<predefinedFont, NameToken>();
        private static readonly Encoding winAnsi = Encoding.GetEncoding(1252);

        internal pdfPage(pdfDocument document, PdfPageBuilder page)
        {
            this.document = document;
            this.page = page;
        }

        public void addText(string text, int x, int y, predefinedFont font, int size, pdfColor color)
        {
            addText(text, (double)x, y, font, size, color);
        }

        private void addText(string text, double x, double y, predefinedFont font, int size, pdfColor color)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            page.SetTextAndFillColor(color.color.R, color.color.G, color.color.B);
            NameToken fontName = FontName(font);
            List<IGraphicsStateOperation> operations = page.CurrentStream.Operations;
            operations.Add(BeginText.Value);
            operations.Add(new SetFontAndSize(fontName, size));
            operations.Add(new MoveToNextLineWithOffset(x, y));
            operations.Add(new ShowText(winAnsi.GetBytes(text)));
            operations.Add(EndText.Value);
        }

        /// <summary>The page's resource name of the font, which PdfPig gives at the font's first text.</summary>
        private NameToken FontName(predefinedFont font)
        {
            if (!fontNames.ContainsKey(font))
            {
                page.AddText(" ", 1, new PdfPoint(0, 0), font == predefinedFont.csBold ? document.bold : document.roman);
                fontNames[font] = page.CurrentStream.Operations.OfType<SetFontAndSize>().Last().Font;
            }
            return fontNames[font];
        }

        private static double TextWidth(string text, predefinedFont font, int size)
        {
            AdobeFontMetrics metrics = Standard14.GetAdobeFontMetrics(font == predefinedFont.csBold ? Standard14Font.TimesBold : Standard14Font.TimesRoman);
            double width = 0;
            foreach (char c in text)
            {
                AdobeFontMetricsIndividualCharacterMetric metric;
                string name = GlyphList.AdobeGlyphList.UnicodeCodePointToName(c);
                if (name != null && metrics.CharacterMetrics.TryGetValue(name, out metric))
                {
                    width += metric.Width.X * size / 1000.0;
                }
            }
            return width;
        }

        /// <summary>Rectangle from the corner (x1, y1) to the opposite corner (x2, y2).</summary>
        public void drawRectangle(int x1, int y1, int x2, int y2, pdfColor stroke, pdfColor fill)
        {
            drawRectangle(x1, y1, (double)x2 - x1, (double)y2 - y1, 1, stroke, fill);
        }

        private void drawRectangle(double x, double y, double width, double height, int border, pdfColor stroke, pdfColor fill)
        {
            if (width < 0) { x += width; width = -width; }
            if (height < 0) { y += height; height = -height; }
            page.SetStrokeColor(stroke.color.R, stroke.color.G, stroke.color.B);
            page.SetTextAndFillColor(fill.color.R, fill.color.G, fill.color.B);
            page.DrawRectangle(new PdfPoint(x, y), width, height, border, true);
        }

        /// <summary>The table's top left corner at (x, y); the header row first, then each row.</summary>
        public void addTable(pdfTable table, int x, int y)
        {
            List<string[]> rows = new List<string[]>();
            rows.Add(table.tableHeader.columns.ConvertAll(c => c.text).ToArray());
            foreach (pdfTableRow row in table.rows)
            {
                rows.Add(row.cells.ConvertAll(c => c.columnValue).ToArray());
            }
            double top = y;
            for (int r = 0; r < rows.Count; r++)
            {
                pdfTableRowStyle style = r == 0 ? table.tableHeaderStyle : table.rowStyle;
                double height = style.fontSize + 2 * table.cellpadding;
                double left = x;
                for (int c = 0; c < table.tableHeader.columns.Count; c++)
                {
                    pdfTableColumn column = table.tableHeader.columns[c];
                    drawRectangle(left, top - height, column.width, height, table.borderSize, table.borderColor, style.backgroundColor);
                    string text = rows[r][c];
                    double textX = left + table.cellpadding;
                    if (column.alignment == predefinedAlignment.Right && !string.IsNullOrEmpty(text))
                    {
                        textX = left + column.width - table.cellpadding - TextWidth(text, style.font, style.fontSize);
                    }
                    addText(text, textX, top - height + table.cellpadding + 1, style.font, style.fontSize, style.fontColor);
                    left += column.width;
                }
                top -= height;
            }
        }
    }

    public class pdfTable
    {
        public int borderSize = 1;
        public pdfColor borderColor = new pdfColor(predefinedColor.Black);
        public int cellpadding;
        public pdfTableHeader tableHeader = new pdfTableHeader();
        public pdfTableRowStyle tableHeaderStyle = new pdfTableRowStyle(predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.WhiteSmoke));
        public pdfTableRowStyle rowStyle = new pdfTableRowStyle(predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.WhiteSmoke));
        internal readonly List<pdfTableRow> rows = new List<pdfTableRow>();

        public pdfTableRow createRow()
        {
            return new pdfTableRow(tableHeader.columns.Count);
        }

        public void addRow(pdfTableRow row)
        {
            rows.Add(row);
        }
    }

    public class pdfTableHeader
    {
        internal readonly List<pdfTableColumn> columns = new List<pdfTableColumn>();

        public void addColumn(pdfTableColumn column)
        {
            columns.Add(column);
        }
    }

    public class pdfTableColumn
    {
        internal readonly string text;
        internal readonly predefinedAlignment alignment;
        internal readonly int width;

        public pdfTableColumn(string text, predefinedAlignment alignment, int width)
        {
            this.text = text;
            this.alignment = alignment;
            this.width = width;
        }
    }

    public class pdfTableRow
    {
        internal readonly List<pdfTableCell> cells = new List<pdfTableCell>();

        internal pdfTableRow(int columns)
        {
            for (int i = 0; i < columns; i++)
            {
                cells.Add(new pdfTableCell());
            }
        }

        public pdfTableCell this[int index]
        {
            get { return cells[index]; }
        }
    }

    public class pdfTableCell
    {
        public string columnValue = "";
    }

    public class pdfTableRowStyle
    {
        internal readonly predefinedFont font;
        internal readonly int fontSize;
        internal readonly pdfColor fontColor;
        internal readonly pdfColor backgroundColor;

        public pdfTableRowStyle(predefinedFont font, int fontSize, pdfColor fontColor, pdfColor backgroundColor)
        {
            this.font = font;
            this.fontSize = fontSize;
            this.fontColor = fontColor;
            this.backgroundColor = backgroundColor;
        }
    }
}
