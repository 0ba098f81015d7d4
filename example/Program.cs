// Does the SmartView runtime's part for screen ScrCreateDrvABTpl02, and no more: builds the screen's
// controls in code, hands them to the screen's logic and routes their events to its handlers.
// Arguments: the value of tag AB_IP (<ip>_<slot>) and the project folder. WPF: it opens on Windows.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Kernel.Tag;
using PHIFunctionLibrary.Libs;
using SmartView.CustomLogic;

namespace SmartView.Example
{
    /// <summary>
    /// Gives the screen's logic a real WPF window as its IGWindow; Width, Height, Left, Top, Title
    /// and Close already come from Window, so only the state changes and printing are written here.
    /// </summary>
    public class ScreenWindow : Window, IGWindow
    {
        public void Maximize() { WindowState = WindowState.Maximized; }
        public void Minimize() { WindowState = WindowState.Minimized; }
        public void Restore() { WindowState = WindowState.Normal; }
        /// <summary>
        /// PrintVisual prints the window straight to the default printer without showing the print
        /// dialog.
        /// </summary>
        public void Print(string title) { new PrintDialog().PrintVisual(this, title); }
    }

    public static class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment on the thread that creates windows, or the Window
        /// constructor throws.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Both arguments are required: with fewer than two, indexing args throws before any
            // window exists.
            ViewerTagManager.SetTagValue("AB_IP", args[0]);
            SVApplications.ProjectFolder = args[1];

            var application = new Application();
            var window = new ScreenWindow { Title = "ScrCreateDrvABTpl02", Width = 900, Height = 500 };
            var listBox = new ListBox();
            var controls = new WrapPanel();
            var panel = new DockPanel();
            // The DockPanel's last child fills the space that is left, so the bottom row is docked
            // first and the list box is added last to take the rest.
            DockPanel.SetDock(controls, Dock.Bottom);
            panel.Children.Add(controls);
            panel.Children.Add(listBox);
            window.Content = panel;

            var scriptObjects = new Dictionary<string, object> { { "NetControl5", new ScriptNetControl5(new GNetControl(listBox)) } };
            // Each control goes into the bottom row in call order, so the row reads as the labels,
            // text boxes and buttons below, left to right.
            GNetControl Add(UIElement component) { controls.Children.Add(component); return new GNetControl(component); }
            void AddLabel(string name, string text) { scriptObjects[name] = new ScriptLabel(Add(new Label { Content = text })); }
            void AddTextBox(string name) { scriptObjects[name] = new ScriptTextBox(Add(new TextBox { Width = 60 })); }
            Button AddButton(string name, string text)
            {
                var button = new Button { Content = text };
                scriptObjects[name] = new ScriptButton(Add(button));
                return button;
            }
            AddLabel("Label4", "Allen-Bradley tags");
            AddLabel("Label1", "Dim 1");
            AddTextBox("TBDim1");
            AddLabel("Label2", "Dim 2");
            AddTextBox("TBDim2");
            AddLabel("Label3", "Dim 3");
            AddTextBox("TBDim3");
            // The buttons are placed as Edit, Delete, Create tags, which is not the order of their
            // names.
            Button button3 = AddButton("Button3", "Edit"), button1 = AddButton("Button1", "Delete"), button2 = AddButton("Button2", "Create tags");

            var logic = new ScrCreateDrvABTpl02();
            // The logic finds controls through this dictionary by name, and a name missing from it
            // throws KeyNotFoundException.
            logic.Document = new GDocumentWrapper(window, scriptObjects);

            // Startup runs before OnOpen, once the window has loaded and its controls exist.
            window.Loaded += (sender, e) => { logic.Startup(null); logic.OnOpen(null); };
            // Each click's button release fires this, so a double click also runs it alongside the
            // double-click handler.
            listBox.PreviewMouseLeftButtonUp += (sender, e) => logic.Func____4760ae30_2513_40c1_92fc_bd61d7d37beb(null);
            listBox.MouseDoubleClick += (sender, e) => logic.Func____943704b4_e88d_4ef9_be7a_f5943c0d509c(null);
            // Click also fires from the keyboard, so the MouseUp handlers run for Space or Enter
            // too.
            button1.Click += (sender, e) => logic.Button1_MouseUp(null);
            button2.Click += (sender, e) => logic.Button2_MouseUp(null);
            button3.Click += (sender, e) => logic.Button3_MouseUp(null);
            window.Closed += (sender, e) => logic.Dispose();

            // Run blocks until the window closes, after Closed has disposed the logic.
            application.Run(window);
        }
    }
}
