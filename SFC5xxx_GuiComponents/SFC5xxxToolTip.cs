using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// The tool tip of the GUI components.
    /// </summary>
    public class SFC5xxxToolTip : ToolTip
    {
    }
}
