// Stands in for BarcodeLib's Barcode class: only the members DrawFontSheet calls (Encode,
// EncodedValue, Width, Height, Draw_Print and the label settings). The bar pattern comes from
// ZXing.Net's Code 39 writer.
using System.Drawing;
using System.Text;
using ZXing.OneD;

namespace BarcodeLib
{
    public enum TYPE { CODE39 }

    public enum AlignmentPositions { CENTER, LEFT, RIGHT }

    public enum LabelPositions { TOPLEFT, TOPCENTER, TOPRIGHT, BOTTOMLEFT, BOTTOMCENTER, BOTTOMRIGHT }

    public class Barcode
    {
        public AlignmentPositions Alignment { get; set; }
        public bool IncludeLabel { get; set; }
        public LabelPositions LabelPosition { get; set; }

        /// <summary>The bars as '1' (black module) and '0' (white module).</summary>
        public string EncodedValue { get; private set; } = "";

        public string RawData { get; private set; } = "";

        /// <summary>Width and height of the drawn barcode in pixels.</summary>
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>Encodes data and draws it into a new image of the given size.</summary>
        public Image Encode(TYPE type, string data, int width, int height)
        {
            RawData = data ?? "";
            bool[] bars = new Code39Writer().encode(RawData.ToUpperInvariant());
            var sb = new StringBuilder(bars.Length);
            foreach (bool bar in bars) sb.Append(bar ? '1' : '0');
            EncodedValue = sb.ToString();
            Width = width;
            Height = height;
            var image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                int labelHeight = IncludeLabel ? (int)(height * 0.25) : 0;
                DrawBars(g, 0, 0, height - labelHeight);
                if (IncludeLabel)
                {
                    using (var font = new Font(FontFamily.GenericMonospace, labelHeight * 0.8f, GraphicsUnit.Pixel))
                    using (var format = new StringFormat { Alignment = StringAlignment.Center })
                    {
                        g.DrawString(RawData, font, Brushes.Black, new RectangleF(0, height - labelHeight, width, labelHeight), format);
                    }
                }
            }
            return image;
        }

        /// <summary>Draws the bars at (left, top) with the current Width and Height.</summary>
        public void Draw_Print(Graphics g, float left, float top)
        {
            DrawBars(g, left, top, Height);
        }

        void DrawBars(Graphics g, float left, float top, int height)
        {
            if (EncodedValue.Length == 0) return;
            float module = (float)(Width - 2) / EncodedValue.Length;
            if (module <= 0) return;
            for (int i = 0; i < EncodedValue.Length; i++)
            {
                if (EncodedValue[i] == '1')
                {
                    g.FillRectangle(Brushes.Black, left + 1 + i * module, top, module, height);
                }
            }
        }
    }
}
