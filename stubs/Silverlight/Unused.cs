// Stand-in for Silverlight namespaces that the project names in its usings but takes nothing
// from: one empty type each, so the usings stay.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
    }
}

namespace System.Windows.Automation.Peers
{
    public class AutomationPeer
    {
    }
}
