using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts the game as a new launch would, with empty prefs, and reads what it prints.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();
        readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

        protected GameTest()
        {
            Console.SetOut(output);
            Launch();
        }

        /// <summary>A new launch: the game's static state is as a new process has it.</summary>
        protected string Launch()
        {
            int from = output.GetStringBuilder().Length;
            LocalizationText.SetLanguage("English");
            ForgetStore();
            UnityEngine.Random.InitState(7);
            Scenes.Launch(prefsFile);
            return output.ToString().Substring(from);
        }

        /// <summary>Drops Purchaser's static store connection, which outlives a scene but not a process.</summary>
        protected static void ForgetStore()
        {
            foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            {
                typeof(Purchaser).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        /// <summary>Runs example commands and returns what they printed.</summary>
        protected string Run(params string[] commands)
        {
            int from = output.GetStringBuilder().Length;
            foreach (string command in commands)
            {
                Commands.Execute(command);
            }
            return output.ToString().Substring(from);
        }

        protected string Output => output.ToString();

        protected static GameObject Named(string name) => Host.Objects.First(gameObject => gameObject.name == name);

        protected static string TextOf(string name) => Named(name).GetComponent<Text>().text;

        protected static int Count(string text, string part) => text.Split('\n').Count(line => line.Contains(part));

        /// <summary>Whether the banner's last word was that it is shown.</summary>
        protected bool BannerShown => Output.Split('\n').Last(line => line.StartsWith("Banner ")).TrimEnd().EndsWith("shown");

        public void Dispose()
        {
            Console.SetOut(console);
            File.Delete(prefsFile);
        }
    }
}
