// Stand-in for the radio host program's control interface (outside code). The Scanner Metrics
// plug-in only holds it and calls none of its members, so it has none here.

namespace SDRSharp.Common
{
    /// <summary>
    /// The host, as the plug-ins see it.
    /// </summary>
    public interface ISharpControl
    {
    }
}
