/*
 * Drives the Demo scene through the GameTest command runner and checks the console text it prints:
 * colour buttons report their colour and one button sound, a second load leaves the first managers
 * as the only ones, and the share call prints nothing here.
 */
using EasyMobile;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DemoTests : GameTest
    {
        [Fact]
        public void ColourButtonsRaiseTheirColourAndPlayTheButtonSound()
        {
            Run("load Demo");
            string red = Run("click Red");
            Assert.Contains("Colour selected: " + new Color(1f, 0f, 0f), red);
            // Count matches whole lines, so exactly one sound line per click is required; a second
            // sound manager would print two.
            Assert.Equal(1, Count(red, "Play once: DemoSoundManager (button)"));
            string blue = Run("click Blue");
            Assert.Contains("Colour selected: " + new Color(0f, 0f, 1f), blue);
            Assert.Equal(1, Count(blue, "Play once: DemoSoundManager (button)"));
        }

        [Fact]
        public void ReloadKeepsTheFirstManagers()
        {
            Run("load Demo");
            EM_PrefabManager first = EM_PrefabManager.Instance;
            Run("load Demo");
            // After the reload each manager type is on exactly one object, and the instance is the
            // one from the first load.
            Assert.Single(Host.Objects, gameObject => gameObject.GetComponent<EM_PrefabManager>() != null);
            Assert.Single(Host.Objects, gameObject => gameObject.GetComponent<EasyMobile.Demo.SoundManager>() != null);
            Assert.Same(first, EM_PrefabManager.Instance);
            Assert.Equal(1, Count(Run("click Red"), "Play once"));
        }

        [Fact]
        public void ShareImageDoesNothingOffIos()
        {
            int before = Output.Length;
            iOSNativeShare.ShareImage("picture.png", "message");
            Assert.Equal(before, Output.Length);
        }
    }
}
