// The start: does the engine's part, turning typed commands into clicks and printing the screen.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Com.LudumDare.Sacrifice;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example{
    // Reads one command a line and prints the screen after each
    public static class Program
    {
        /// <summary>Game time of one frame, in seconds.</summary>
        public const float step = 0.1f;

        static void Main()
        {
            Run(System.Console.In, System.Console.Out);
        }

        /// <summary>Starts on the Menu scene and plays the commands until the input ends or Quit.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            output.Write(Begin());
            string line;
            while (!Application.quitRequested && (line = input.ReadLine()) != null)
            {
                string screen = Do(line);
                if (!Application.quitRequested) output.Write(screen);
            }
        }

        /// <summary>Loads the Menu scene, runs its first frame and gives the screen.</summary>
        public static string Begin()
        {
            Application.quitRequested = false;
            SceneManager.build = Scenes.Build;
            SceneManager.LoadScene("Menu");
            Engine.Frame(step);
            return Screen();
        }

        /// <summary>Carries out one command, runs a frame and gives the screen.</summary>
        public static string Do(string command)
        {
            string[] words = command.Trim().Split(' ', 2);
            string name = words.Length > 1 ? words[1].Trim() : "";
            bool press = words[0] == "click" || words[0] == "slip";
            float seconds = 0;
            if (press && !Press(name, words[0] == "click"))
            {
                return name + " is not on the screen.\n" + Screen();
            }
            if (!press && !(words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
            {
                return "Commands: click NAME, slip NAME, wait SECONDS\n" + Screen();
            }
            // A wait's game time in frames of a fixed step, then the frame after every command
            for (int i = (int)System.Math.Round(seconds / step); i > 0; i--) Engine.Frame(step);
            Engine.Frame(step);
            return Screen();
        }

        // A click released on the active object of that name, or a press on a zone released off it
        static bool Press(string name, bool released)
        {
            GameObject target = Engine.Active().FirstOrDefault(go => go.name == name);
            ZoneInteractionManager zone = target?.GetComponent<ZoneInteractionManager>();
            if (target == null || !released && !zone) return false;
            Input.mousePosition = target.transform.position;
            Button button = target.GetComponent<Button>();
            ObjectTaker item = target.GetComponent<ObjectTaker>();
            if (!released) zone.CheckAction(false);
            else if (button) { if (button.interactable) button.onClick?.Invoke(); }
            else if (item) item.GiveThisItem();
            else if (zone) zone.CheckAction(true);
            return true;
        }

        // The active texts, one a line, then the other things shown and the buttons
        static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            List<string> shown = new List<string>();
            foreach (GameObject go in Engine.Active())
            {
                Text text = go.GetComponent<Text>();
                Image image = go.GetComponent<Image>();
                Button button = go.GetComponent<Button>();
                Vector3 at = go.transform.position;
                if (text) screen.AppendLine(go.name + ": " + text.text);
                else if (button) shown.Add("[" + go.name + (button.interactable ? "]" : ", disabled]"));
                else if (image) shown.Add(go.name + (image.sprite ? " " + image.sprite.name : "")
                    + (at.x != 0 || at.y != 0 ? " at " + at.x + "," + at.y : ""));
            }
            return screen.AppendLine("Shown: " + string.Join(", ", shown)).AppendLine().ToString();
        }
    }
}
