// The host's input: each command line stands for what a player or the editor would do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Turns one text command into what a player or the editor would cause, then advances Host by
    /// frames. Button presses call a handler or a Button's onClick and then step. A hold sets
    /// Host's touch flag and axes for a count of frames and clears them afterwards. Show prints the
    /// active objects' state. Program calls Execute once per input line and prints any exception it
    /// throws.
    /// </summary>
    public static class Commands
    {
        /// <summary>Runs one command line; false once the player quits.</summary>
        public static bool Execute(string line)
        {
            // Repeated spaces give no empty words, so the arguments stay at words[1], words[2] and
            // so on. A blank or all-space line gives no words, so FirstOrDefault is null and
            // nothing runs.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case null:
                    return true;
                case "tap":
                    Tap(words[1]);
                    Step();
                    return true;
                case "click":
                    // Takes the first object in Host.Objects with exactly this name. If none has
                    // it, First throws.
                    Host.Objects.First(gameObject => gameObject.name == words[1]).GetComponent<Button>().onClick.Invoke();
                    Step();
                    return true;
                case "hold":
                    Host.Touch = true;
                    Host.Horizontal = float.Parse(words[1], CultureInfo.InvariantCulture);
                    Host.Vertical = float.Parse(words[2], CultureInfo.InvariantCulture);
                    Frames(words[3]);
                    Host.Touch = false;
                    Host.Horizontal = Host.Vertical = 0f;
                    return true;
                case "wait":
                    Frames(words[1]);
                    return true;
                case "load":
                    Host.LoadNow(words[1]);
                    Host.Frame();
                    return true;
                case "show":
                    Show();
                    return true;
                case "quit":
                    // Saves here because Program returns at once on false and so skips its own
                    // Save, which runs only when input ends.
                    PlayerPrefs.Save();
                    return false;
                default:
                    throw new ArgumentException("Unknown command: " + words[0]);
            }
        }

        /// <summary>Calls a public handler of a live component, as its button would.</summary>
        static void Tap(string handler)
        {
            string[] parts = handler.Split('.');
            // Everything before the last dot is the type name: "A.B.C" gives type "A.B" and method
            // "C". A handler with no dot gives an empty type name, which no component matches, so
            // First throws.
            string typeName = string.Join(".", parts.Take(parts.Length - 1));
            Component component = Host.Objects.SelectMany(gameObject => gameObject.GetComponents<Component>())
                .First(candidate => candidate.GetType().Name == typeName || candidate.GetType().FullName == typeName);
            // Finds only public instance methods and passes no arguments. DoNotWrapExceptions
            // makes a handler's exception reach Program as itself, not wrapped in
            // TargetInvocationException.
            component.GetType().GetMethod(parts.Last(), BindingFlags.Instance | BindingFlags.Public).Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>One frame, and one more when it loaded a scene, so that the scene's Starts run.</summary>
        static void Step()
        {
            if (Host.Frame())
            {
                Host.Frame();
            }
        }

        static void Frames(string count)
        {
            // A count of zero or less runs no frame. A count that is not a number throws before
            // any frame runs.
            for (int i = int.Parse(count); i > 0; i--)
            {
                Host.Frame();
            }
        }

        static void Show()
        {
            foreach (GameObject gameObject in Host.Objects.Where(gameObject => gameObject.activeInHierarchy))
            {
                string line = gameObject.name + " " + gameObject.transform.position;
                Text text = gameObject.GetComponent<Text>();
                Image image = gameObject.GetComponent<Image>();
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (text != null)
                {
                    line += " text \"" + text.text + "\" " + text.color;
                }
                if (image != null)
                {
                    // The sprite's size is added only when its rect has a positive width.
                    line += " image " + (image.sprite == null ? "none" : image.sprite.name + (image.sprite.rect.width > 0 ? " " + image.sprite.rect.width + "x" + image.sprite.rect.height : "")) + " " + image.color + " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture);
                }
                if (body != null)
                {
                    line += " velocity " + body.velocity;
                }
                // Adds the rotation only when some Euler angle is nonzero, and then prints only z
                // with one decimal.
                if (gameObject.transform.eulerAngles.magnitude > 0f)
                {
                    line += " rotation " + gameObject.transform.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture);
                }
                Console.WriteLine(line);
            }
            Console.WriteLine("time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        }
    }
}
