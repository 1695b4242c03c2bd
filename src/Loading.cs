/*
 * A small fixed dialog with one centred label telling the user that the selected records are being
 * processed; it only builds its controls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MagicForms
{
    /// <summary>
    /// Shown while the selected records are processed in the background.
    /// </summary>
    public class Loading : Form
    {
        public Loading()
        {
            Label lblMessage = new Label();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = "Please wait, the selected records are being processed...";
            Controls.Add(lblMessage);
            ClientSize = new Size(320, 80);
            // With no control box, the title bar offers no close button to the user.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Processing";
        }
    }
}
