// Stand-in for the Unity player, and no more: it makes the first scene's GameManager object, runs
// frames until Application.Quit, and stands in for the screen and the finger with commands typed on
// standard input:
//   click PATH         invokes the Button on the object at PATH (e.g. GlobalUI/.../btnLogin)
//   type PATH TEXT     sets the InputField's text
//   toggle PATH [on|off]  sets (or flips) the Toggle
//   wait N             lets N frames pass before the next command
//   tree               prints the active objects with their texts
//   quit               Application.Quit()
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static int Main()
    {
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        new GameObject("GameManager").AddComponent<GameManager>();
        int wait = 0;
        while (!EngineLoop.QuitRequested)
        {
            string line;
            if (wait == 0 && commands.TryTake(out line))
            {
                // As Unity's event system does, an exception in a handler is logged and play goes on.
                try { wait = Run(line.Trim()); }
                catch (Exception e) { Debug.LogException(e); }
                continue;
            }
            if (wait == 0 && commands.IsCompleted) break;
            EngineLoop.Frame();
            if (wait > 0) wait--;
            Thread.Sleep(16);
        }
        return 0;
    }

    // Carries out one command; returns the frames to let pass before the next.
    static int Run(string line)
    {
        if (line.Length == 0 || line.StartsWith("#")) return 0;
        string[] parts = line.Split(new[] { ' ' }, 3);
        string arg = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "wait":
                return int.Parse(arg);
            case "quit":
                Application.Quit();
                return 0;
            case "tree":
                foreach (GameObject g in EngineLoop.Roots()) Print(g.transform, 0);
                return 0;
            case "click":
                With<Button>(arg, b => b.onClick.Invoke());
                return 1;
            case "type":
                With<InputField>(arg, f => f.text = parts.Length > 2 ? parts[2] : "");
                return 1;
            case "toggle":
                With<Toggle>(arg, t => t.isOn = parts.Length > 2 ? parts[2] == "on" : !t.isOn);
                return 1;
        }
        Console.WriteLine("? " + line);
        return 0;
    }

    static void With<T>(string path, Action<T> act) where T : Component
    {
        GameObject go = GameObject.Find(path);
        T c = go == null ? null : go.GetComponent<T>();
        if (c == null) Console.WriteLine("no " + typeof(T).Name + " at " + path);
        else act(c);
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        string line = new string(' ', depth * 2) + t.name;
        Text text = t.GetComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(text.text)) line += " \"" + text.text + "\"";
        InputField input = t.GetComponent<InputField>();
        if (input != null) line += " [input \"" + input.text + "\"]";
        Toggle toggle = t.GetComponent<Toggle>();
        if (toggle != null) line += toggle.isOn ? " [on]" : " [off]";
        if (t.GetComponent<Button>() != null) line += " [button]";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
