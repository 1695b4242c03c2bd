using System.Windows.Forms;

namespace Bralerio.Windows.Forms.InfragisticsExtended
{
    /// <summary>
    /// The message box of the Bralerio Windows Forms library.
    /// </summary>
    public static class UltraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
