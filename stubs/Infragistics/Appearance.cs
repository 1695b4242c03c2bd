// Stand-in for Infragistics' Appearance object and the shared enumerations of Infragistics.Win.
// The controls of this library copy the colours and images that Windows Forms can show;
// the other settings are kept but have no effect.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum UIElementBorderStyle { Default, Solid, Dotted }

    public enum UIElementButtonStyle { Default, FlatBorderless }

    public enum ButtonDisplayStyle { Default, Always }

    public enum ValueListSortStyle { None, Ascending }

    public enum HeaderStyle { Default, Standard }

    public enum HAlign { Default, Center }

    public enum GradientStyle { None, Vertical, Horizontal, GlassTop20Bright }

    public enum GradientAlignment { Default, Element }

    public enum TextTrimming { Default, EllipsisCharacter }

    public enum DropDownStyle { DropDown, DropDownList }

    /// <summary>Font settings of an <see cref="Appearance"/>.</summary>
    public class FontData
    {
        public string BoldAsString { get; set; }
    }

    /// <summary>Colours, images and text settings that the designers give to a control or a part of it.</summary>
    public class Appearance
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Image image;
        private Image imageBackground;

        /// <summary>Raised when a setting that a control shows (colour or image) changes.</summary>
        internal event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public Image ImageBackground
        {
            get { return imageBackground; }
            set { imageBackground = value; OnChanged(); }
        }

        public Color BackColor2 { get; set; }

        public Color BorderColor { get; set; }

        public HAlign ImageHAlign { get; set; }

        public GradientStyle BackGradientStyle { get; set; }

        public GradientAlignment BackGradientAlignment { get; set; }

        public string TextHAlignAsString { get; set; }

        public TextTrimming TextTrimming { get; set; }

        public FontData FontData { get; } = new FontData();

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
