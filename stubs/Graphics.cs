// Stand-in for the SmartView runtime (the host program, not to be had here): the screen's window
// and document wrapper, with only the members that src/ calls.
using System.Collections.Generic;

namespace Graphics
{
    public interface IGWindow
    {
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        string Title { get; set; }

        void Maximize();
        void Minimize();
        void Restore();
        void Close();
        void Print(string title);
    }

    public interface IGDocumentWrapper
    {
        IGWindow getWindow();
        object getScriptGraphicObjectByName(string name);
    }

    // Holds the open screen's window and its script objects by name.
    public class GDocumentWrapper : IGDocumentWrapper
    {
        private IGWindow m_oWindow;
        private Dictionary<string, object> m_ScriptObjects;

        public GDocumentWrapper(IGWindow window, Dictionary<string, object> scriptObjects)
        {
            m_oWindow = window;
            m_ScriptObjects = scriptObjects;
        }

        public IGWindow getWindow() { return m_oWindow; }
        public object getScriptGraphicObjectByName(string name) { return m_ScriptObjects[name]; }
    }
}
