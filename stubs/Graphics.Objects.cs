// Stand-in for the SmartView runtime (the host program, not to be had here): the graphic object
// that hosts a WPF control, and the script objects over it that src/ calls. WPF is the real one.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Graphics.Objects
{
    public class GNetControl
    {
        public GNetControl(UIElement component)
        {
            Component = component;
        }

        public UIElement Component { get; private set; }
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public abstract class ScriptAbstracGObject : IDisposable
    {
        protected GNetControl m_oGObject;

        protected ScriptAbstracGObject(GNetControl thisObject)
        {
            m_oGObject = thisObject;
        }

        public virtual bool IsVisible
        {
            get => m_oGObject.Component.Visibility == Visibility.Visible;
            set => m_oGObject.Component.Visibility = value ? Visibility.Visible : Visibility.Hidden;
        }

        // The runtime releases the graphic object; this stand-in holds nothing more to release.
        public virtual void Dispose() { }
    }

    public interface INetControl : IDisposable { }

    public interface IButton : IDisposable
    {
        bool IsVisible { get; set; }
    }

    public interface ILabel : IDisposable
    {
        bool IsVisible { get; set; }
    }

    public interface ITextBox : IDisposable
    {
        bool IsVisible { get; set; }
        string Text { get; set; }
    }

    public class ScriptButton : ScriptAbstracGObject, IButton
    {
        public ScriptButton(GNetControl thisObject) : base(thisObject) { }
    }

    public class ScriptLabel : ScriptAbstracGObject, ILabel
    {
        public ScriptLabel(GNetControl thisObject) : base(thisObject) { }
    }

    public class ScriptTextBox : ScriptAbstracGObject, ITextBox
    {
        public ScriptTextBox(GNetControl thisObject) : base(thisObject) { }

        public virtual string Text
        {
            get => ((TextBox)m_oGObject.Component).Text;
            set => ((TextBox)m_oGObject.Component).Text = value;
        }
    }

    public class ScriptTagWrapper
    {
        public string _Name { get; set; }
    }
}
