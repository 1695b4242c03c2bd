// Stand-in for Infragistics' UltraLabel, built on the Windows Forms Label.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Label
    {
    }
}
