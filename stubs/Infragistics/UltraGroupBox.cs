// Stand-in for Infragistics' UltraGroupBox, built on the Windows Forms GroupBox.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>Kept; the Windows Forms group box draws its caption in its own way.</summary>
        public Appearance HeaderAppearance { get; set; } = new Appearance();

        /// <summary>Kept; the Windows Forms group box draws its own border.</summary>
        public UIElementBorderStyle HeaderBorderStyle { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
