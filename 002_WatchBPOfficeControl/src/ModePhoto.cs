using System.Drawing;
using System.Windows.Forms;

namespace WatchBPOfficeControl
{
    /// <summary>
    /// Shows the limb picture of an ABI mode; a click on the picture closes it.
    /// </summary>
    public partial class ModePhoto : Form
    {
        public ModePhoto(Image photo)
        {
            InitializeComponent();
            pictureBox_photo.Image = photo;
            ClientSize = photo.Size;
        }

        private void pictureBox_photo_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
