// Stand-in for the SmartView runtime (the host program, not to be had here): what a screen's
// logic implements and calls, with only the members that src/ uses.
using Kernel.Tag;

namespace Graphics.Logic
{
    public interface IDocumentLogic
    {
        IGDocumentWrapper Document { set; }
    }

    public delegate void ScreenTagChangingHandler(string screenTag);
    public delegate void ScreenTagChangedHandler(string screenTag);

    public static class ScreenTagItem
    {
        // The value of the tag that the expression names.
        public static object NormalizeRuntimeCall(string expr)
        {
            return ViewerTagManager.GetTagProperty(expr, true).ValueScript;
        }
    }
}
