/*
 * Checks the screen's logic on its own, with no Document set, through its public members and, by
 * reflection, its private event raisers. Each fact gets a new logic object, but the tag table in
 * ViewerTagManager is static and keeps the values set by other facts.
 */
using System;
using System.IO;
using System.Reflection;
using Graphics.Logic;
using Kernel.Tag;
using SmartView.CustomLogic;
using Xunit;

namespace SmartView.CustomLogic.Tests
{
    // The screen's logic as the runtime creates it, where no list box is touched (WPF doesn't run here).
    public class ScrCreateDrvABTpl02Tests
    {
        private readonly ScrCreateDrvABTpl02 m_Logic = new ScrCreateDrvABTpl02();

        [Fact]
        public void StartupRunsTheStartupServiceClient()
        {
            // The console is swapped and restored in finally, so a throw from Startup can't leave
            // later output captured.
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { m_Logic.Startup(null); }
            finally { Console.SetOut(console); }
            // Trim drops WriteLine's trailing newline, and the equality shows that exactly one
            // line was written.
            Assert.Equal("Service client run: Startup", output.ToString().Trim());
        }

        [Fact]
        public void AHandlerRegisteredTwiceIsCalledOnceAndNoMoreOnceUnregistered()
        {
            int changing = 0, changed = 0;
            ScreenTagChangingHandler onChanging = screenTag => changing++;
            ScreenTagChangedHandler onChanged = screenTag => changed++;
            // Registering the same delegate twice and raising once gives a count of 1, so a repeat
            // registration adds nothing.
            m_Logic.RegisterOnScreenTagChanging(onChanging);
            m_Logic.RegisterOnScreenTagChanging(onChanging);
            m_Logic.RegisterOnScreenTagChanged(onChanged);
            m_Logic.RegisterOnScreenTagChanged(onChanged);
            Raise("OnScreenTagChanging");
            Raise("OnScreenTagChanged");
            Assert.Equal(1, changing);
            Assert.Equal(1, changed);

            // After one unregister the counts stay at 1, so no copy of the handler is left behind.
            m_Logic.UnregisterOnScreenTagChanging(onChanging);
            m_Logic.UnregisterOnScreenTagChanged(onChanged);
            Raise("OnScreenTagChanging");
            Raise("OnScreenTagChanged");
            Assert.Equal(1, changing);
            Assert.Equal(1, changed);
        }

        [Fact]
        public void AScreenTagThatTheScreenDoesNotHoldHasNoValue()
        {
            ViewerTagManager.SetTagValue("Level", 5);
            // Level holds 5 in the tag table, yet "#Level" gives null, because the screen holds no
            // screen tag by that name.
            Assert.Null(m_Logic.getScreenTagValue("#Level"));
        }

        [Fact]
        public void OnOpenAndButton2ListenToTheAbIpTagAndNoScreenTags()
        {
            // The value has the <ip>_<slot> form, and each of the two getters must return exactly
            // that one tag.
            ViewerTagManager.SetTagValue("AB_IP", "127.0.0.1_0");
            foreach (ITagProperty[] tags in new[] { m_Logic.GetTags74a2fac3_65f5_496f_b3c0_cc6fcd619df6(), m_Logic.GetTags5f327a4b_ec6c_4b61_a9c1_2328613cc88c() })
                Assert.Equal("127.0.0.1_0", Assert.Single(tags).ValueScript);
            Assert.Empty(m_Logic.GetScreenTags74a2fac3_65f5_496f_b3c0_cc6fcd619df6());
            Assert.Empty(m_Logic.GetScreenTags5f327a4b_ec6c_4b61_a9c1_2328613cc88c());
        }

        private void Raise(string onEvent)
        {
            // GetMethod returns null for a name that doesn't exist, so a wrong name fails with a
            // NullReferenceException, not an assertion.
            typeof(ScrCreateDrvABTpl02).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Logic, new object[] { "#Level" });
        }
    }
}
