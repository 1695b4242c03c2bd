// Stand-in for Infragistics' UltraPanel, built on the Windows Forms Panel.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A panel whose child controls live in <see cref="ClientArea"/>, inside an optional border.</summary>
    public class UltraPanel : Panel
    {
        private UIElementBorderStyle borderStyle;

        public UltraPanel()
        {
            ClientArea = new Panel { Dock = DockStyle.Fill };
            ClientArea.Paint += (sender, e) => PaintClient?.Invoke(this, e);
            Controls.Add(ClientArea);
            ResizeRedraw = true;
        }

        /// <summary>Holds the child controls of the panel.</summary>
        public Panel ClientArea { get; }

        /// <summary>BorderColor draws the border when <see cref="BorderStyle"/> is set.</summary>
        public Appearance Appearance { get; set; } = new Appearance();

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Padding = value == UIElementBorderStyle.Default ? Padding.Empty : new Padding(1);
                Invalidate();
            }
        }

        /// <summary>Raised when the client area paints.</summary>
        public event PaintEventHandler PaintClient;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle == UIElementBorderStyle.Default)
                return;
            Color color = Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor;
            using (Pen pen = new Pen(color))
            {
                if (borderStyle == UIElementBorderStyle.Dotted)
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
