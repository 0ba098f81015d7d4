// Stand-in for the SmartView runtime (the host program, not to be had here): its tag table,
// logical units and service clients, with only the members that src/ calls.
using System.Collections.Generic;
using PHIFunctionLibrary.Libs;

namespace Kernel.Logic
{
    public interface ILogicalUnit { }
}

namespace Kernel.Tag
{
    public interface ITagProperty
    {
        object ValueScript { get; }
    }

    // The runtime's tag table, whose values the runtime sets.
    public static class ViewerTagManager
    {
        private class TagProperty : ITagProperty
        {
            public object ValueScript { get; set; }
        }

        private static Dictionary<string, TagProperty> m_Tags = new Dictionary<string, TagProperty>();

        public static void SetTagValue(string name, object value)
        {
            m_Tags[name] = new TagProperty { ValueScript = value };
        }

        // A tag is named as in "AB_IP;0": its name comes before the ';'.
        public static ITagProperty GetTagProperty(string name, bool throwIfMissing)
        {
            TagProperty tag;
            if (m_Tags.TryGetValue(name.Split(';')[0], out tag) || !throwIfMissing)
                return tag;
            throw new KeyNotFoundException("No tag " + name);
        }
    }
}

namespace Kernel.AppClient
{
    public static class RunServiceClientHelper
    {
        public static void RunServiceClient(string name)
        {
            SVApplications.Output("Service client run: " + name);
        }
    }
}
