// Stands in for the Unity engine: the host's frame loop and the services the game's scripts call.
// No renderer, physics or scenes: what would reach them is printed and kept in Engine.said.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<string> said = new List<string>();

        public static void Say(string what)
        {
            said.Add(what);
            Console.WriteLine(what);
        }

        public static void Reset()
        {
            GameObject.live.Clear();
            MonoBehaviour.Reset();
            said.Clear();
            Input.axes.Clear();
            Input.buttons.Clear();
            Time.time = 0;
        }

        public static void Frame()
        {
            MonoBehaviour[] behaviours = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
                if (MonoBehaviour.started.Add(behaviour))
                    behaviour.Send("Start");
            Send(behaviours, "Update");
            MonoBehaviour.Resume();
            foreach (GameObject o in GameObject.live)
                if (o.GetComponent(typeof(Rigidbody)) is Rigidbody body)
                    o.transform.position += body.velocity * Time.deltaTime;
            Send(behaviours, "LateUpdate");
            Send(behaviours, "OnGUI");
            GameObject.live.RemoveAll(o => o.destroyAt <= Time.time);
            Time.time += Time.deltaTime;
            Input.down = Input.up = false;
        }

        static void Send(MonoBehaviour[] behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
                behaviour.Send(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.1 s a frame here, whereas Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime = 0.1f;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 800;
    }

    public static class Input
    {
        // The left button's press or release in this frame, at GUI point (x, y) from the top left.
        public static bool down, up;
        public static float x, y;
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> buttons = new HashSet<string>();

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        /// <summary>
        /// An axis never set reads 0 here; Unity throws for an axis name missing from its input
        /// settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    }

    public static class GUI
    {
        /// <summary>
        /// Answers true in the frame of a press inside the rectangle and draws nothing; Unity's
        /// GUI.Button draws the button and reports a click on release.
        /// </summary>
        public static bool Button(Rect position, string text) =>
            Input.down && Input.x >= position.x && Input.x < position.x + position.width
            && Input.y >= position.y && Input.y < position.y + position.height;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.Say("LoadLevel " + name);
        public static void Quit() => Engine.Say("Quit");
    }

    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Engine.Say($"DrawLine {start} {end} {color}");
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float value => (float)generator.NextDouble();
        public static int Range(int min, int max) => generator.Next(min, max);
        public static float Range(float min, float max) => min + value * (max - min);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Min(float a, float b) => Math.Min(a, b);
    }
}
