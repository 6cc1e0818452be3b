/*
 * Shows an image file centred in a topmost tool window that is 20 pixels larger than the image
 * each way.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QuariRel
{
    /// <summary>
    /// Shows a QR image file for the customer to scan.
    /// </summary>
    public class FrmCusScanBarcode : Form
    {
        public FrmCusScanBarcode(string imageFile)
        {
            PictureBox pb = new PictureBox();
            pb.Dock = DockStyle.Fill;
            pb.SizeMode = PictureBoxSizeMode.CenterImage;
            // Image.FromFile keeps the file open while the image lives. Copying it into a new
            // Bitmap lets the using block release the file.
            using (Image img = Image.FromFile(imageFile))
            {
                pb.Image = new Bitmap(img);
            }
            Controls.Add(pb);
            ClientSize = new Size(pb.Image.Width + 20, pb.Image.Height + 20);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            Text = "请扫码支付";
        }
    }
}
