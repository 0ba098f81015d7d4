/*
 * Imports Allen-Bradley controller tags into the project. When the screen opens, OnOpen reads the
 * controller address from the AB_IP tag and parses an export file for that address, which holds
 * three lines per tag. It then fills the NetControl5 list with one pipe-delimited text item per
 * tag, carrying its name, project type, driver type, array dimension count and bracketed sizes.
 * Selection handlers and Button3 read and rewrite the selected item's sizes through the three
 * TBDim text boxes, and Button1 removes an item. Button2 walks every remaining item to create
 * project tags and driver addresses, then restarts the driver engine and closes the screen. The
 * item text is the only state passed between these handlers, so its separators must stay in step
 * with every parser below.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using PHIFunctionLibrary.Libs;
using Graphics;
using Graphics.Logic;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.Tag;
using Kernel.Logic;
using Kernel.AppClient;

namespace SmartView.CustomLogic
{
    /// <summary>
    /// Implements the host's document-logic contract: the host assigns Document, then calls the
    /// handlers below by name.
    /// </summary>
    public class ScrCreateDrvABTpl02 :
            IDocumentLogic, IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every instance of this class and cleared by Dispose of any of
        /// them.
        /// </summary>
        private static IGWindow m_oWindow = null;
        private static bool IsRunningWeb = false;
        

        private INetControl5 m_NetControl5;
        private INetControl5 NetControl5
        {
            get { return m_NetControl5; }
        }

        private IButton m_Button1;
        private IButton Button1
        {
            get { return m_Button1; }
        }
        private ITextBox m_TBDim1;
        private ITextBox TBDim1
        {
            get { return m_TBDim1; }
        }
        private ITextBox m_TBDim2;
        private ITextBox TBDim2
        {
            get { return m_TBDim2; }
        }
        private ITextBox m_TBDim3;
        private ITextBox TBDim3
        {
            get { return m_TBDim3; }
        }
        private IButton m_Button2;
        private IButton Button2
        {
            get { return m_Button2; }
        }
        private ILabel m_Label1;
        private ILabel Label1
        {
            get { return m_Label1; }
        }
        private ILabel m_Label2;
        private ILabel Label2
        {
            get { return m_Label2; }
        }
        private ILabel m_Label3;
        private ILabel Label3
        {
            get { return m_Label3; }
        }
        private IButton m_Button3;
        private IButton Button3
        {
            get { return m_Button3; }
        }
        private ILabel m_Label4;
        private ILabel Label4
        {
            get { return m_Label4; }
        }

        ///IDocumentLogic interface implementation
        public IGDocumentWrapper Document
        {
            // Looks each control up by its name in the screen. A found object of another type
            // makes the cast throw. A missing one leaves the field null, which Dispose tolerates
            // but the handlers do not.
            set
            {
                // Initial General fields
                m_oWindow = value.getWindow();

                // Initial runtime script graphic objects
                m_NetControl5 = (INetControl5)value.getScriptGraphicObjectByName("NetControl5");
                m_Button1 = (IButton)value.getScriptGraphicObjectByName("Button1");
                m_TBDim1 = (ITextBox)value.getScriptGraphicObjectByName("TBDim1");
                m_TBDim2 = (ITextBox)value.getScriptGraphicObjectByName("TBDim2");
                m_TBDim3 = (ITextBox)value.getScriptGraphicObjectByName("TBDim3");
                m_Button2 = (IButton)value.getScriptGraphicObjectByName("Button2");
                m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
                m_Label2 = (ILabel)value.getScriptGraphicObjectByName("Label2");
                m_Label3 = (ILabel)value.getScriptGraphicObjectByName("Label3");
                m_Button3 = (IButton)value.getScriptGraphicObjectByName("Button3");
                m_Label4 = (ILabel)value.getScriptGraphicObjectByName("Label4");
            }
        }
        
        // Document properties
        private static IGWindow Window
        {
            get { return m_oWindow; }
        }
        /// <summary>
        /// These window proxies dereference the static window, so they throw a
        /// NullReferenceException if used before Document is set or after Dispose.
        /// </summary>
        private static double Width
        {
            set { m_oWindow.Width = value; }
            get { return m_oWindow.Width; }
        }
        private static double Height
        {
            set { m_oWindow.Height = value; }
            get { return m_oWindow.Height; }
        }
        private static double Left
        {
            set { m_oWindow.Left = value; }
            get { return m_oWindow.Left; }
        }
        private static double Top
        {
            set { m_oWindow.Top = value; }
            get { return m_oWindow.Top; }
        }
        private static string Title
        {
            set { m_oWindow.Title = value; }
            get { return m_oWindow.Title; }
        }

        private static void Maximize() { m_oWindow.Maximize(); }
        private static void Minimize() { m_oWindow.Minimize(); }
        private static void Restore() { m_oWindow.Restore(); }
        private static void Close() { m_oWindow.Close(); }
        private static void Print(string title) { m_oWindow.Print(title); }

        // Screen tag Changing event system
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {
        }
        public ScriptTagWrapper getScreenTag(string varName)
        {
            return null;
        }
        /// <summary>
        /// Turns an expression such as "#Motor.Speed" into a runtime call. The part before the
        /// first dot has '#' removed and is looked up, the last '/' segment of the found tag's name
        /// is kept, and the remaining dot parts are appended back. With a tag named "Area/Motor"
        /// that gives "Motor.Speed" before normalization. Any exception along the way, including a
        /// failed lookup, returns null.
        /// </summary>
        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                string[] ss;
                ss = new string[] { screenTagExpr };
                // Without a dot, the single-element array keeps the whole expression as the tag
                // part.
                if (screenTagExpr.Contains('.'))
                    ss = screenTagExpr.Split('.');

                string new_screenTag = getScreenTag(ss[0].Replace("#", ""))._Name.Split('/').Last();
                if (ss.Length > 1) // tag with .Property 
                {
                    for (int i = 1; i < ss.Length; i++)
                        new_screenTag += ("." + ss[i]);
                }
                return ScreenTagItem.NormalizeRuntimeCall(new_screenTag);
            }
            catch
            { }
            return null;
        }

        public event ScreenTagChangingHandler ScreenTagChanging;
        /// <summary>
        /// The first subscriber is assigned directly. Otherwise any entry with the same method and
        /// target is removed first, so repeated registration leaves a single entry for that
        /// handler.
        /// </summary>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            if (ScreenTagChanging == null)
            {
                ScreenTagChanging = handler;
            }
            else
            {
                UnregisterOnScreenTagChanging(handler);
                ScreenTagChanging += handler;
            }
        }
        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            if (ScreenTagChanging != null)
            {
                // GetInvocationList returns a snapshot array, so removing from the event inside
                // this loop does not disturb the iteration. Every matching entry is removed, not
                // just the first.
                foreach (Delegate d in ScreenTagChanging.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        ScreenTagChanging -= (ScreenTagChangingHandler)d;
                    }
                }
            }
        }
        private void OnScreenTagChanging(string screenTag)
        {
            // Event will be null if there are no subscribers
            if (ScreenTagChanging != null)
            {
                ScreenTagChanging(screenTag);
            }
        }
        public event ScreenTagChangedHandler ScreenTagChanged;
        /// <summary>
        /// Same single-subscription rule as RegisterOnScreenTagChanging, applied to the changed
        /// event.
        /// </summary>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (ScreenTagChanged == null)
            {
                ScreenTagChanged = handler;
            }
            else
            {
                UnregisterOnScreenTagChanged(handler);
                ScreenTagChanged += handler;
            }
        }
        /// <summary>
        /// Removes every entry whose method and target both match; a handler that is not subscribed
        /// leaves the event unchanged.
        /// </summary>
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (ScreenTagChanged != null)
            {
                foreach (Delegate d in ScreenTagChanged.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        ScreenTagChanged -= (ScreenTagChangedHandler)d;
                    }
                }
            }
        }
        private void OnScreenTagChanged(string screenTag)
        {
            // Event will be null if there are no subscribers
            if (ScreenTagChanged != null)
            {
                ScreenTagChanged(screenTag);
            }
        }


        /// <summary>
        /// Disposes each control found by the Document setter, skipping any that were not found,
        /// then drops the shared window reference so the static proxies stop working.
        /// </summary>
        public void Dispose()
        {
            if (NetControl5 != null)
                NetControl5.Dispose();

            if (Button1 != null)
                Button1.Dispose();

            if (TBDim1 != null)
                TBDim1.Dispose();

            if (TBDim2 != null)
                TBDim2.Dispose();

            if (TBDim3 != null)
                TBDim3.Dispose();

            if (Button2 != null)
                Button2.Dispose();

            if (Label1 != null)
                Label1.Dispose();

            if (Label2 != null)
                Label2.Dispose();

            if (Label3 != null)
                Label3.Dispose();

            if (Button3 != null)
                Button3.Dispose();

            if (Label4 != null)
                Label4.Dispose();

            m_oWindow = null;
        }

        ///////Powerscript Start Editable Area///////

        public void OnOpen(ILogicalUnit sender)
        {
            // AB_IP is expected to hold an address and a slot joined by an underscore. The split
            // happens at the first underscore, so the address part cannot contain one, and a value
            // without any underscore makes Substring throw.
            string AbIp = (string)Kernel.Tag.ViewerTagManager.GetTagProperty("AB_IP;0", true).ValueScript;
            int Index = AbIp.IndexOf("_");
            String IP = AbIp.Substring(0, Index);
            String slot = AbIp.Substring(Index + 1);

            // The export file name is keyed by the address part only, as ABImport\ABTags_ plus the
            // address plus .txt under the project path.
            String csvFile = SVApplications.ProjectPath() + @"ABImport\ABTags_" + IP + ".txt";

            // After three header lines each tag takes exactly three lines, so 3 headers plus 12
            // lines give 4 tags. Integer division drops a trailing partial record.
            int tags = (SVFile.LineCount(csvFile) - 3)/3;

            String TagName;
            String AbType;
            StreamReader file = new StreamReader(csvFile);
            // Skips the three header lines so the loop starts on the first tag's name line.
            file.ReadLine();                      
            file.ReadLine();
            file.ReadLine();

            for (int i = 0; i < tags; i++)
            {
                TagName = "";
                TagName = file.ReadLine();
                AbType = "";
                AbType = file.ReadLine();
                // The third line of each record is read and discarded to keep the reader aligned
                // on record boundaries.
                file.ReadLine();
                String s = "";
                int d = 0;
                // A four-character type carries a two-character array prefix: "20", "40" and "60"
                // give one, two and three dimensions. For example, "20C4" sets d to 1 and leaves
                // "C4". Any other prefix keeps d at 0 but is still stripped.
                if (AbType.Length == 4)
                {
                    String l = AbType.Substring(0, 2);
                    if(l == "20") { d = 1; }
                    if(l == "40") { d = 2; }
                    if(l == "60") { d = 3; }
                    AbType = AbType.Substring(2);
                }
                // Maps the type code to the project tag type shown as "SV Type"; codes not listed
                // fall back to "String".
                switch(AbType)
                {
                    case "C1": s = "Boolean"; break;
                    case "C2": s = "Integer"; break;
                    case "C6": s = "Integer"; break;
                    case "C5": s = "Integer"; break;
                    case "C9": s = "Integer"; break;
                    case "C3": s = "Integer"; break;
                    case "C7": s = "Integer"; break;
                    case "C4": s = "Integer"; break;
                    case "C8": s = "Integer"; break;
                    case "CA": s = "Float"; break;
                    case "CB": s = "Float"; break;
                    case "CC": s = "DateTime"; break;
                    case "CD": s = "DateTime"; break;
                    case "CE": s = "DateTime"; break;
                    case "CF": s = "DateTime"; break;
                    case "D1": s = "String"; break;
                    case "D2": s = "String"; break;
                    case "D3": s = "String"; break;
                    case "D4": s = "String"; break;
                    case "D0": s = "String"; break;
                    case "D5": s = "String"; break;
                    case "DC": s = "String"; break;
                    case "DD": s = "String"; break;
                    case "DE": s = "String"; break;
                    case "D9": s = "String"; break;
                    case "DA": s = "String"; break;
                    case "D6": s = "String"; break;
                    case "D7": s = "String"; break;
                    case "D8": s = "String"; break;
                    case "DB": s = "String"; break;
                    default: s = "String"; break;
                }
                
                string sSV = "";     // create the right driver tag type
                // Maps the same code to the driver data type shown as "AB Type". Button2 later
                // copies this text into the driver's TagType. Unlisted codes become "STRING".
                switch(AbType)
                {
                    case "C1": sSV = "BOOL"; break;
                    case "D1": sSV = "STRING"; break;
                    case "C2": sSV = "SINT"; break;
                    case "C6": sSV = "USINT"; break;
                    case "D2": sSV = "STRING"; break;
                    case "C3": sSV = "INT"; break;
                    case "C7": sSV = "UINT"; break;
                    case "D3": sSV = "STRING"; break;
                    case "C4": sSV = "DINT"; break;
                    case "C8": sSV = "UDINT"; break;
                    case "CA": sSV = "REAL"; break;
                    case "C5": sSV = "LINT"; break;
                    case "C9": sSV = "ULINT"; break;
                    case "CB": sSV = "LREAL"; break;
                    case "D4": sSV = "STRING"; break;
                    case "CC": sSV = "STRING"; break;
                    case "CD": sSV = "STRING"; break;
                    case "CE": sSV = "STRING"; break;
                    case "CF": sSV = "STRING"; break;
                    case "D6": sSV = "STRING"; break;
                    case "D7": sSV = "STRING"; break;
                    case "D8": sSV = "STRING"; break;
                    case "DB": sSV = "STRING"; break;
                    case "D0": sSV = "STRING"; break;
                    case "D5": sSV = "STRING"; break;
                    case "DC": sSV = "STRING"; break;
                    case "DD": sSV = "STRING"; break;
                    case "DE": sSV = "STRING"; break;
                    case "D9": sSV = "STRING"; break;
                    case "DA": sSV = "STRING"; break;
                    default: sSV = "STRING"; break;
                }
                Dictionary<String, String> driverTag = new Dictionary<String, String>();
                driverTag.Add("Address", TagName);
                driverTag.Add("TagType", sSV);
                driverTag.Add("SimulationTypeIndex", "");
                driverTag.Add("Quantity", "1");
                // Item layout every parser relies on: "ID: 5 | Tag: X | SV Type: Integer | AB
                // Type: DINT |  Array Dim: 1 | [1]". Note the two spaces before "Array Dim".
                // Arrays get a placeholder size of 1 per dimension, meant to be edited through the
                // TBDim boxes before Button2 is pressed.
                if (d == 0) { NetControl5.Items.Add("ID: " + i.ToString() + " | Tag: " + TagName + " | SV Type: " + s + " | AB Type: " + sSV + " |  Array Dim: " + d.ToString()); }
                if (d == 1) { NetControl5.Items.Add("ID: " + i.ToString() + " | Tag: " + TagName + " | SV Type: " + s + " | AB Type: " + sSV + " |  Array Dim: " + d.ToString() + " | [1]"); }
                if (d == 2) { NetControl5.Items.Add("ID: " + i.ToString() + " | Tag: " + TagName + " | SV Type: " + s + " | AB Type: " + sSV + " |  Array Dim: " + d.ToString() + " | [1][1]"); }
                if (d == 3) { NetControl5.Items.Add("ID: " + i.ToString() + " | Tag: " + TagName + " | SV Type: " + s + " | AB Type: " + sSV + " |  Array Dim: " + d.ToString() + " | [1][1][1]"); }
            }

            

            // Selects the first item so the selection handlers, Button1 and Button3 have a
            // SelectedValue to read.
            NetControl5.SelectedIndex = 0;



        }

        /// <summary>
        /// Reports the AB_IP tag property as the tag this logic depends on. If the lookup throws,
        /// the array still has one element, left null.
        /// </summary>
        public ITagProperty[] GetTags74a2fac3_65f5_496f_b3c0_cc6fcd619df6()
        {
            ITagProperty[] ret = new ITagProperty[1];
            try { ret[0] = Kernel.Tag.ViewerTagManager.GetTagProperty("AB_IP;0", true); }
            catch (Exception) { };
            return ret;
        }

        /// <summary>
        /// No screen tags are used, so an empty array is returned.
        /// </summary>
        public ITagProperty[] GetScreenTags74a2fac3_65f5_496f_b3c0_cc6fcd619df6() { return new ITagProperty[] { }; }

        /// <summary>
        /// Loads the selected item's sizes into the TBDim boxes and shows only the labels and boxes
        /// for the sizes present.
        /// </summary>
        public void Func____943704b4_e88d_4ef9_be7a_f5943c0d509c(ILogicalUnit sender)
        {
            // Edit A Tag
            String TagName = NetControl5.SelectedValue.ToString(); //  ID: 2 | Tag: Counter | SV Type: Float | AB Type: REAL |  Array Dim: 1 | [10][3]
            
            // " |  Array Dim: " is 15 characters long, so i + 15 is the index of the dimension
            // digit.
            int i = TagName.IndexOf(" |  Array Dim: ");
            SVApplications.Output(i.ToString());
            string Dim = TagName.Substring(i + 15, 1);
            SVApplications.Output(Dim);
            int ArrayDim = Convert.ToInt32(Dim[0]);

            // "| [" is 3 characters, so Dims starts after the first '['; for "...| [10][3]" it is
            // "10][3]".
            i = TagName.IndexOf("| [");
            String Dims = TagName.Substring(i + 3); // [10][3]

            String Dim1 = "0";
            String Dim2 = "0";
            String Dim3 = "0";

            Label1.IsVisible = false;
            Label2.IsVisible = false;
            Label3.IsVisible = false;
            TBDim1.IsVisible = false;
            TBDim2.IsVisible = false;
            TBDim3.IsVisible = false;

            // The first size runs up to the first ']', so "10][3]" gives Dim1 "10" and leaves
            // "[3]". For a scalar item "| [" is absent, i is -1, and all three sizes stay "0".
            if (i > -1)
            {
                SVApplications.Output(Dims);
                int j = Dims.IndexOf("]");
                Dim1 = Dims.Substring(0, j);
                Dims = Dims.Substring(j + 1);
                TBDim1.IsVisible = true;
                Label1.IsVisible = true;
                SVApplications.Output(Dims);
            }
            // Later sizes sit between '[' and ']'. "[3]" gives Dim2 "3" and leaves an empty
            // string, so the third block finds no '[' and Dim3 stays "0".
            i = Dims.IndexOf("[");
            if (i > -1)
            {
                SVApplications.Output(Dims);
                int j = Dims.IndexOf("]");
                Dim2 = Dims.Substring(i + 1, j - i - 1);
                Dims = Dims.Substring(j + 1);
                Label2.IsVisible = true;
                TBDim2.IsVisible = true;
            }

            i = Dims.IndexOf("[");
            if (i > -1)
            {
                SVApplications.Output(Dims);
                int j = Dims.IndexOf("]");
                Dim3 = Dims.Substring(i + 1, j - i - 1);
                Dims = Dims.Substring(j + 1);
                Label3.IsVisible = true;
                TBDim3.IsVisible = true;
            }

            // Hidden boxes still get "0", which Button3 reads as "dimension not used".
            TBDim1.Text = Dim1;
            TBDim2.Text = Dim2;
            TBDim3.Text = Dim3;
        }

        /// <summary>
        /// Same parsing as the other selection handler. It also shows Button3 only when the
        /// selected item has at least one bracketed size, so scalar items offer no edit button.
        /// </summary>
        public void Func____4760ae30_2513_40c1_92fc_bd61d7d37beb(ILogicalUnit sender)
        {
            String TagName = NetControl5.SelectedValue.ToString(); //  ID: 2 | Tag: Counter | SV Type: Float | AB Type: REAL |  Array Dim: 1 | [10][3]
            
            int i = TagName.IndexOf(" |  Array Dim: ");
            SVApplications.Output(i.ToString());
            string Dim = TagName.Substring(i + 15, 1);
            SVApplications.Output(Dim);
            int ArrayDim = Convert.ToInt32(Dim[0]);

            i = TagName.IndexOf("| [");
            String Dims = TagName.Substring(i + 3); // [10][3]

            String Dim1 = "0";
            String Dim2 = "0";
            String Dim3 = "0";

            Label1.IsVisible = false;
            Label2.IsVisible = false;
            Label3.IsVisible = false;
            Button3.IsVisible = false;
            TBDim1.IsVisible = false;
            TBDim2.IsVisible = false;
            TBDim3.IsVisible = false;

            if (i > -1)
            {
                SVApplications.Output(Dims);
                int j = Dims.IndexOf("]");
                Dim1 = Dims.Substring(0, j);
                Dims = Dims.Substring(j + 1);
                TBDim1.IsVisible = true;
                Label1.IsVisible = true;
                Button3.IsVisible = true;
                SVApplications.Output(Dims);
            }
            i = Dims.IndexOf("[");
            if (i > -1)
            {
                SVApplications.Output(Dims);
                int j = Dims.IndexOf("]");
                Dim2 = Dims.Substring(i + 1, j - i - 1);
                Dims = Dims.Substring(j + 1);
                Label2.IsVisible = true;
                TBDim2.IsVisible = true;
                Button3.IsVisible = true;
            }

            i = Dims.IndexOf("[");
            if (i > -1)
            {
                SVApplications.Output(Dims);
                int j = Dims.IndexOf("]");
                Dim3 = Dims.Substring(i + 1, j - i - 1);
                Dims = Dims.Substring(j + 1);
                Label3.IsVisible = true;
                TBDim3.IsVisible = true;
                Button3.IsVisible = true;
            }

            TBDim1.Text = Dim1;
            TBDim2.Text = Dim2;
            TBDim3.Text = Dim3;
        }

        /// <summary>
        /// Removes the selected item by its text, then restores the old index so the item that
        /// moved up into that slot becomes selected.
        /// </summary>
        public void Button1_MouseUp(ILogicalUnit sender)
        {
            // delete selected tag
            int i = NetControl5.SelectedIndex;
            String TagName = NetControl5.SelectedValue.ToString();
            NetControl5.Items.Remove(TagName);
            SVApplications.Output(TagName);
            NetControl5.SelectedIndex = i;
        }

        /// <summary>
        /// Turns every list item into a project tag plus driver addresses. For each item it parses
        /// name, SV type, driver type, dimension count and sizes from the text, then creates the
        /// tag in the "Tags" group. For each element it removes any existing communication entry
        /// and appends a driver address, passing the slot part of AB_IP. After all items it
        /// restarts the "Driver" engine and closes the screen.
        /// </summary>
        public void Button2_MouseUp(ILogicalUnit sender)
        {
            string AbIp = (string)Kernel.Tag.ViewerTagManager.GetTagProperty("AB_IP;0", true).ValueScript;
            int Index = AbIp.IndexOf("_");
            String IP = AbIp.Substring(0, Index);
            String slot = AbIp.Substring(Index + 1);


            for(int i = 0; i < NetControl5.Items.Count; i++)
            {
                String TagName = NetControl5.Items[i].ToString(); //  ID: 2 | Tag: Counter | SV Type: Float | AB Type: REAL |  Array Dim: 1 | [10][3]
                int a = TagName.IndexOf(" |  Array Dim: ");
                SVApplications.Output("Index: " + i.ToString());
                string Dim = TagName.Substring(a + 15, 1);
                SVApplications.Output("Dim: " + Dim);
                // Here the digit string itself is converted, so "2" gives 2.
                int ArrayDim = Convert.ToInt32(Dim);
                SVApplications.Output("ArrayDim: " + ArrayDim.ToString());
                
                a = TagName.IndexOf("| Tag: ");
                int b = TagName.IndexOf("| SV Type: ");
                int c = TagName.IndexOf(" | AB Type: ");
                
                // Offsets follow the fixed separators. "| Tag: " is 7 characters, and the name
                // stops one character before "| SV Type: " to drop the space. "| SV Type: " is 11
                // and " | AB Type: " is 12, so each value ends where the next separator begins.
                String name = TagName.Substring(a + 7, b-a-8);
                String svtype = TagName.Substring(b + 11, c-b-11);
                a = TagName.IndexOf(" |  Array Dim: ");
                String drtype = TagName.Substring(c + 12, a-c-12);
                SVApplications.Output(name);
                SVApplications.Output(svtype);
                SVApplications.Output(drtype);

                a = TagName.IndexOf("| [");
                Dim = TagName.Substring(a + 3); //   [10][3]

                String Dim1 = "0";
                String Dim2 = "0";
                String Dim3 = "0";

                // Visibility is reset for every item, so after the loop the boxes reflect only the
                // last item.
                Label1.IsVisible = false;
                Label2.IsVisible = false;
                Label3.IsVisible = false;
                TBDim1.IsVisible = false;
                TBDim2.IsVisible = false;
                TBDim3.IsVisible = false;

                if (a > -1)
                {
                    int j = Dim.IndexOf("]");
                    Dim1 = Dim.Substring(0, j);
                    Dim = Dim.Substring(j + 1);
                    TBDim1.IsVisible = true;
                    Label1.IsVisible = true;
                    SVApplications.Output(Dim);
                }
                a = Dim.IndexOf("[");
                if (a > -1)
                {
                    int j = Dim.IndexOf("]");
                    Dim2 = Dim.Substring(a + 1, j - a - 1);
                    Dim = Dim.Substring(j + 1);
                    Label2.IsVisible = true;
                    TBDim2.IsVisible = true;
                }

                a = Dim.IndexOf("[");
                if (a > -1)
                {
                    int j = Dim.IndexOf("]");
                    Dim3 = Dim.Substring(a + 1, j - a - 1);
                    Dim = Dim.Substring(j + 1);
                    Label3.IsVisible = true;
                    TBDim3.IsVisible = true;
                }

                SVApplications.Output(Dim1);
                SVApplications.Output(Dim2);
                SVApplications.Output(Dim3);
                SVApplications.Output("ArrayDim: " + ArrayDim.ToString());

                // creat tag
                if (ArrayDim == 0)
                {
                    SVApplications.Output("Creating tag: " + name);
                    SVTags.CreateTag("Tags", name, svtype);
                }
                else
                {
                    // Arrays are created with all three sizes, and unused sizes are passed as "0".
                    // A one-dimensional array of 10 passes 10, 0, 0. Convert.ToInt32 throws if a
                    // size text is not numeric.
                    SVTags.CreateArray("Tags", name, svtype, Convert.ToInt32(Dim1), Convert.ToInt32(Dim2), Convert.ToInt32(Dim3));
                }



                // create driver tag
                SVApplications.Sleep(50);

                // Holds the element address currently being registered.
                String tmpTag = "";
                if (ArrayDim == 0)
                {
                    SVApplications.Output("Setting driver tag: " + name);
                    Dictionary<String, String> driverTag = new Dictionary<String, String>();
                    driverTag.Add("Address", name);
                    driverTag.Add("TagType", drtype);
                    driverTag.Add("SimulationTypeIndex", "");
                    driverTag.Add("Quantity", "1");
                    // Any communication already attached to the address is removed first, with a
                    // short pause, before the driver entry is appended.
                    SVTags.RemoveTagCommunication(name);
                    SVApplications.Sleep(10);
                    // The driver entry is keyed by the address and carries the driver type, an
                    // empty simulation index and a quantity of 1.
                    SVDrivers.AppendTags(slot, "Allen-Bradley", name, driverTag);
                   
                }
                // One address per element: a size of 10 gives name[0] through name[9].
                if(ArrayDim == 1)
                {
                    for (int x = 0; x < Convert.ToInt32(Dim1); x++)
                    {
                        
                        Dictionary<String, String> driverTag = new Dictionary<String, String>();
                        tmpTag = name + "[" + x.ToString() + "]";
                        driverTag.Add("Address", tmpTag);
                        driverTag.Add("TagType", drtype);
                        driverTag.Add("SimulationTypeIndex", "");
                        driverTag.Add("Quantity", "1");
                        SVTags.RemoveTagCommunication(tmpTag);
                        SVApplications.Sleep(10);
                        SVDrivers.AppendTags(slot, "Allen-Bradley", tmpTag, driverTag);
                    }
                    
                }
                // Two dimensions are written as "name[x, y]" with a comma and space. Sizes 10 and
                // 3 give 30 addresses from name[0, 0] to name[9, 2], with the first index
                // outermost.
                if (ArrayDim == 2)
                {
                    for (int x = 0; x < Convert.ToInt32(Dim1); x++)
                    {
                        for (int y = 0; y < Convert.ToInt32(Dim2); y++)
                        {
                            Dictionary<String, String> driverTag = new Dictionary<String, String>();
                            tmpTag = name + "[" + x.ToString() + ", " + y.ToString() + "]";
                            driverTag.Add("Address", tmpTag);
                            driverTag.Add("TagType", drtype);
                            driverTag.Add("SimulationTypeIndex", "");
                            driverTag.Add("Quantity", "1");
                            SVTags.RemoveTagCommunication(tmpTag);
                            SVApplications.Sleep(10);
                            SVDrivers.AppendTags(slot, "Allen-Bradley", tmpTag, driverTag);
                        }
                    }
                }
                // Three dimensions iterate x, then y, then z innermost, producing Dim1 × Dim2 ×
                // Dim3 addresses of the form "name[x, y, z]".
                if (ArrayDim == 3)
                {
                    SVApplications.Output("3DimSet: ");
                    for (int x = 0; x < Convert.ToInt32(Dim1); x++)
                    {
                        for (int y = 0; y < Convert.ToInt32(Dim2); y++)
                        {
                            for (int z = 0; z < Convert.ToInt32(Dim3); z++)
                            {
                                Dictionary<String, String> driverTag = new Dictionary<String, String>();
                                tmpTag = name + "[" + x.ToString() + ", " + y.ToString() + ", " + z.ToString() + "]";
                                driverTag.Add("Address", tmpTag);
                                driverTag.Add("TagType", drtype);
                                driverTag.Add("SimulationTypeIndex", "");
                                driverTag.Add("Quantity", "1");
                                SVApplications.Output("Setting driver tag: " + tmpTag);
                                SVTags.RemoveTagCommunication(tmpTag);
                                SVApplications.Sleep(10);
                                SVDrivers.AppendTags(slot, "Allen-Bradley", tmpTag, driverTag);
                                
                            }
                        }
                    }
                }


                
            }


            // The driver engine is restarted once, after every item is processed.
            SVApplications.RestartEngine("Driver");


            SVGraphics.Close();
        }

        /// <summary>
        /// Same AB_IP dependency report as the other GetTags method, for this handler.
        /// </summary>
        public ITagProperty[] GetTags5f327a4b_ec6c_4b61_a9c1_2328613cc88c()
        {
            ITagProperty[] ret = new ITagProperty[1];
            try { ret[0] = Kernel.Tag.ViewerTagManager.GetTagProperty("AB_IP;0", true); }
            catch (Exception) { };
            return ret;
        }

        public ITagProperty[] GetScreenTags5f327a4b_ec6c_4b61_a9c1_2328613cc88c() { return new ITagProperty[] { }; }

        /// <summary>
        /// Rewrites the selected item's bracketed sizes from the three text boxes. The prefix up to
        /// and including "| [" is kept, with its original "Array Dim" count. Editing sizes
        /// therefore does not change how many dimensions Button2 creates.
        /// </summary>
        public void Button3_MouseUp(ILogicalUnit sender)
        {
            // edit tag
            String TagName = NetControl5.SelectedValue.ToString(); //  ID: 2 | Tag: Counter | SV Type: Float | AB Type: REAL |  Array Dim: 1 | [10][3]

            int i = TagName.IndexOf("| [");
            String newTagName = TagName.Substring(0, i+3); // ID: 2 | Tag: Counter | SV Type: Float | AB Type: REAL |  Array Dim: 1 | [

            // Each later box that is not "0" replaces the whole string, so a nonzero third box
            // yields all three sizes: "10", "3", "2" gives "10][3][2]". If all boxes are "0", the
            // item ends in "| [" with no sizes.
            String Dims = "";
            if(TBDim1.Text != "0")
            {
                Dims = TBDim1.Text + "]";
            }
            if (TBDim2.Text != "0")
            {
                Dims = TBDim1.Text + "][" + TBDim2.Text + "]";
            }
            if (TBDim3.Text != "0")
            {
                Dims = TBDim1.Text + "][" + TBDim2.Text + "][" + TBDim3.Text + "]";
            }
            SVApplications.Output(newTagName + Dims);
            // Replaces the item at the selected index, so list order is unchanged.
            NetControl5.Items[NetControl5.SelectedIndex] = newTagName + Dims;

        }

        
        /////////Powerscript End Editable Area/////////

        public void Startup(ILogicalUnit sender)
        {
            // Hands the "Startup" event to the service client helper.
            RunServiceClientHelper.RunServiceClient("Startup");
        }
    }
}
