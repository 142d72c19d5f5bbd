// Host side of the Unity stand-in, not Unity itself: the typed-command loop that stands in for the
// watch's touch screen and display. One command a line: tap X Y, hold X Y N, wait N, look, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
    public static class Commands
    {
        const string Usage = "commands: tap X Y | hold X Y N | wait N | look | quit (X Y: screen pixels 0..320 from the bottom left)";

        /// <summary>Reads commands until quit, the end of input, or the game's own Application.Quit.</summary>
        public static void Run(TextReader input)
        {
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "quit") return;
                if (!Perform(words)) Console.WriteLine(Usage);
            }
        }

        static bool Perform(string[] words)
        {
            int[] numbers = new int[words.Length - 1];
            for (int i = 1; i < words.Length; i++)
                if (!int.TryParse(words[i], out numbers[i - 1]) || numbers[i - 1] < 0) return false;
            switch (words[0] + "/" + numbers.Length)
            {
                case "tap/2":
                    Engine.Touch(numbers[0], numbers[1]);
                    Engine.Release();
                    return true;
                case "hold/3":
                    for (int i = 0; i < numbers[2]; i++) Engine.Touch(numbers[0], numbers[1]);
                    Engine.Release();
                    return true;
                case "wait/1":
                    Engine.Run(numbers[0]);
                    return true;
                case "look/0":
                    Console.Write(Look());
                    return true;
            }
            return false;
        }

        /// <summary>The scene's name, then each active object that a camera sees and that has a
        /// text, sprite or collider: name, tag, screen pixel, and its text or sprite.</summary>
        public static string Look()
        {
            StringBuilder seen = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
            if (Screen.orientation != ScreenOrientation.Portrait) seen.Append("screen: " + Screen.orientation + "\n");
            List<Camera> cameras = Engine.Active<Camera>().ToList();
            foreach (GameObject thing in Engine.Objects)
            {
                if (!thing.activeInHierarchy) continue;
                TextMesh text = thing.GetComponent<TextMesh>();
                SpriteRenderer sprite = thing.GetComponent<SpriteRenderer>();
                bool shown = thing.GetComponent<Renderer>() != null || thing.GetComponent<Collider>() != null
                    || thing.GetComponent<Collider2D>() != null;
                // The first camera whose view holds the object shows it.
                Vector3? pixel = cameras.Select(camera => camera.PixelOf(thing.transform.position)).FirstOrDefault(found => found != null);
                if (!shown || pixel == null) continue;
                seen.Append(thing.name + " [" + thing.tag + "] at " + Math.Round(pixel.Value.x) + " " + Math.Round(pixel.Value.y));
                if (text != null) seen.Append(" text \"" + text.text + "\"");
                else if (sprite != null) seen.Append(" sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name) + (sprite.color.a < 1 ? " faded" : ""));
                else if (thing.GetComponent<ParticleSystem>() != null) seen.Append(" particles");
                seen.Append("\n");
            }
            return seen.ToString();
        }
    }
}
