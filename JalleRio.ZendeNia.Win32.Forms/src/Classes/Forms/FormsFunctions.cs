using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalleRio.ZendeNia.Win32.Classes.Forms
{
    /// <summary>
    /// Hulpfuncties voor formulieren.
    /// </summary>
    public static class FormsFunctions
    {
        /// <summary>
        /// Zet een LabelX die als link dient aan of uit: blauw met handcursor, of grijs. Een
        /// uitgeschakeld label krijgt geen Click.
        /// </summary>
        public static void LinkLabelEnableDisable(LabelX label, bool enabled)
        {
            label.Enabled = enabled;
            label.ForeColor = enabled ? Color.Blue : SystemColors.GrayText;
            label.Cursor = enabled ? Cursors.Hand : Cursors.Default;
        }
    }
}
