// Stand-in for the radio host program's plug-in interface (outside code): only the members that
// the Scanner Metrics plug-in implements.

using System.Windows.Forms;

namespace SDRSharp.Common
{
    /// <summary>
    /// What the host calls on a plug-in that it loads.
    /// </summary>
    public interface ISharpPlugin
    {
        string DisplayName { get; }
        bool HasGui { get; }
        UserControl GuiControl { get; }
        void Initialize(ISharpControl control);
        void Close();
    }
}
