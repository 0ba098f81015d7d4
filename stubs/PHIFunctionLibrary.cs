// Stand-in for the SmartView runtime's function library (the host program, not to be had here):
// the project's folder, tags and driver sheets, kept in memory, with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

namespace PHIFunctionLibrary.Libs
{
    public static class SVApplications
    {
        // The setting that ProjectPath() gives: the project folder.
        public static string ProjectFolder { get; set; } = ".";

        public static string ProjectPath()
        {
            return Path.GetFullPath(ProjectFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public static void Output(string text) { Console.WriteLine(text); }
        public static void Sleep(int ms) { Thread.Sleep(ms); }

        public static void RestartEngine(string name)
        {
            Output("Engine restarted: " + name);
            if (name == "Driver")
                foreach (var row in SVDrivers.Rows)
                    Output(row.Station + " | " + row.Driver + " | " + row.Tag + " | " + string.Join("; ", row.Fields.Select(f => f.Key + "=" + f.Value)));
        }
    }

    public static class SVFile
    {
        public static int LineCount(string path) { return File.ReadLines(path).Count(); }
    }

    public static class SVTags
    {
        // The project's tags: name, then group, type and array dimensions.
        public static readonly Dictionary<string, string> Tags = new Dictionary<string, string>();

        public static void CreateTag(string group, string name, string type)
        {
            Tags[name] = group + " " + type;
        }

        public static void CreateArray(string group, string name, string type, int d1, int d2, int d3)
        {
            Tags[name] = group + " " + type + "[" + d1 + "][" + d2 + "][" + d3 + "]";
        }

        // Drops the tag's rows from the driver sheets.
        public static void RemoveTagCommunication(string name)
        {
            SVDrivers.Rows.RemoveAll(row => row.Tag == name);
        }
    }

    public static class SVDrivers
    {
        public static readonly List<(string Station, string Driver, string Tag, Dictionary<string, string> Fields)> Rows =
            new List<(string Station, string Driver, string Tag, Dictionary<string, string> Fields)>();

        public static void AppendTags(string station, string driver, string tag, Dictionary<string, string> fields)
        {
            Rows.Add((station, driver, tag, fields));
        }
    }

    public static class SVGraphics
    {
        // Closes the screen that is open.
        public static void Close() { Application.Current.MainWindow.Close(); }
    }
}
