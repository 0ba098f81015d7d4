/*
 * Lets scripts drive a wrapped GNetControl as a WPF ListBox, forwarding item, selection and focus
 * members directly to its component. Each member casts Component to ListBox on every access, so a
 * component of another type fails with InvalidCastException at first use rather than at
 * construction.
 */
using System.Windows.Controls;

namespace Graphics.Objects.ScriptObjects
{
    public class ScriptNetControl5 : ScriptAbstracGObject, INetControl5, INetControl
    {
        private GNetControl m_oControl;

        public ScriptNetControl5(GNetControl thisObject) : base(thisObject)
        {
            m_oControl = thisObject;

        }
        public virtual ItemCollection Items => ((ListBox)m_oControl.Component).Items;
        public virtual int SelectedIndex
        {
            get => ((ListBox)m_oControl.Component).SelectedIndex;
            set => ((ListBox)m_oControl.Component).SelectedIndex = value;
        }
        public virtual object SelectedValue
        {
            get => ((ListBox)m_oControl.Component).SelectedValue;
            set => ((ListBox)m_oControl.Component).SelectedValue = value;
        }
        public virtual SelectionMode SelectionMode
        {
            get => ((ListBox)m_oControl.Component).SelectionMode;
            set => ((ListBox)m_oControl.Component).SelectionMode = value;
        }
        /// <summary>
        /// In Single selection mode this list holds at most one item; more appear only under
        /// Multiple or Extended.
        /// </summary>
        public virtual System.Collections.IList SelectedItems => ((ListBox)m_oControl.Component).SelectedItems;
        public virtual bool Focus() => ((ListBox)m_oControl.Component).Focus();
    }
}
