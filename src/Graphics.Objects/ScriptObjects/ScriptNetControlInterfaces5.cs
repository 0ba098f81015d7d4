/*
 * Declares the list-box members scripts can use beyond INetControl, using WPF item, selection and
 * focus types.
 */
using System.Windows.Controls;

namespace Graphics.Objects.ScriptObjects
{
    public interface INetControl5 : INetControl
    {
        ItemCollection Items { get; }
        int SelectedIndex { get; set; }
        object SelectedValue { get; set; }
        SelectionMode SelectionMode { get; set; }
        System.Collections.IList SelectedItems { get; }

        bool Focus();
    }
}
