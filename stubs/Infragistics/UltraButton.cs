// Stand-in for Infragistics' UltraButton, built on the Windows Forms Button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
        private Appearance appearance = new Appearance();
        private UIElementButtonStyle buttonStyle;

        public UltraButton()
        {
            appearance.Changed += Appearance_Changed;
        }

        /// <summary>Back colour, image and background image of the button; a change shows at once.</summary>
        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance.Changed -= Appearance_Changed;
                appearance = value ?? new Appearance();
                appearance.Changed += Appearance_Changed;
                ApplyAppearance();
            }
        }

        /// <summary>FlatBorderless gives a flat button without a border.</summary>
        public UIElementButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                // Every style except FlatBorderless gives a standard button, whereas Infragistics
                // draws each UIElementButtonStyle its own way.
                FlatStyle = value == UIElementButtonStyle.FlatBorderless ? FlatStyle.Flat : FlatStyle.Standard;
                FlatAppearance.BorderSize = value == UIElementButtonStyle.FlatBorderless ? 0 : 1;
            }
        }

        public bool ShowFocusRect { get; set; } = true;

        /// <summary>
        /// Stored but never read here, unlike Infragistics, where it decides whether the button is
        /// drawn with OS themes.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        protected override bool ShowFocusCues
        {
            get { return ShowFocusRect && base.ShowFocusCues; }
        }

        private void Appearance_Changed(object sender, EventArgs e)
        {
            ApplyAppearance();
        }

        private void ApplyAppearance()
        {
            if (appearance.BackColor.IsEmpty)
            {
                ResetBackColor();
                UseVisualStyleBackColor = true;
            }
            else
            {
                BackColor = appearance.BackColor;
            }
            if (appearance.ForeColor.IsEmpty)
                ResetForeColor();
            else
                ForeColor = appearance.ForeColor;
            Image = appearance.Image;
            ImageAlign = ContentAlignment.MiddleCenter;
            BackgroundImage = appearance.ImageBackground;
            BackgroundImageLayout = ImageLayout.Stretch;
            Invalidate();
        }
    }
}
