// Stand-in for the Unity player, and no more: it makes the first scene's GameManager object, runs
// frames until Application.Quit, and stands in for the screen and the finger with commands typed on
// standard input:
//   click PATH         invokes the Button on the object at PATH (e.g. _Global_UI_Root/.../btnGuest), or, without one,
//                      the pointer-click handlers of it or its nearest parent that has some, as a tap does
//   type PATH TEXT     sets the InputField's text
//   toggle PATH [on|off]  sets (or flips) the Toggle
//   slide PATH VALUE   sets the Slider's value
//   touch X,Y,PHASE    one touch (TouchPhase number: 0 began, 1 moved, 3 ended) in Input.touches for the next frame
//   wait N             lets N frames pass before the next command
//   tree               prints the active objects with their texts and pictures
//   quit               Application.Quit()
// A path goes through active objects only; a segment name#N is the N-th active child of that name, and %20 in a
// path stands for a space.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    static bool s_touched;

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
            if (s_touched) { Input.SetTouches(); s_touched = false; }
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
                Click(arg);
                return 1;
            case "type":
                With<InputField>(arg, f => f.text = parts.Length > 2 ? parts[2] : "");
                return 1;
            case "toggle":
                With<Toggle>(arg, t => t.isOn = parts.Length > 2 ? parts[2] == "on" : !t.isOn);
                return 1;
            case "slide":
                With<Slider>(arg, sl => sl.value = float.Parse(parts[2], CultureInfo.InvariantCulture));
                return 1;
            case "touch":
                string[] xyp = arg.Split(',');
                Touch touch = new Touch();
                touch.position = new Vector2(float.Parse(xyp[0], CultureInfo.InvariantCulture), float.Parse(xyp[1], CultureInfo.InvariantCulture));
                touch.phase = (TouchPhase)int.Parse(xyp[2]);
                Input.SetTouches(touch);
                s_touched = true;
                return 1;
        }
        Console.WriteLine("? " + line);
        return 0;
    }

    // The object at PATH, going through active objects only.
    static GameObject Find(string path)
    {
        Transform found = null;
        foreach (string segment in path.Replace("%20", " ").Split('/'))
        {
            string name = segment;
            int nth = 1, hash = segment.LastIndexOf('#');
            if (hash > 0 && int.TryParse(segment.Substring(hash + 1), out nth)) name = segment.Substring(0, hash);
            else nth = 1;
            Transform next = null;
            if (found == null)
            {
                foreach (GameObject root in EngineLoop.Roots())
                    if (root.activeSelf && root.name == name && --nth == 0) { next = root.transform; break; }
            }
            else
            {
                for (int i = 0; i < found.childCount && next == null; i++)
                {
                    Transform ch = found.GetChild(i);
                    if (ch.gameObject.activeSelf && ch.name == name && --nth == 0) next = ch;
                }
            }
            if (next == null) return null;
            found = next;
        }
        return found == null ? null : found.gameObject;
    }

    static void Click(string path)
    {
        GameObject go = Find(path);
        Button b = go == null ? null : go.GetComponent<Button>();
        if (b != null) { b.onClick.Invoke(); return; }
        // As Unity's event system does on a tap: the click goes to the nearest object up from the one hit that
        // handles it.
        for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
        {
            bool handled = false;
            foreach (Component c in t.GetComponents<Component>())
            {
                IPointerClickHandler h = c as IPointerClickHandler;
                Behaviour be = c as Behaviour;
                if (h == null || (be != null && !be.isActiveAndEnabled)) continue;
                PointerEventData data = new PointerEventData(null);
                RaycastResult hit = new RaycastResult();
                hit.gameObject = go;
                data.pointerCurrentRaycast = hit;
                h.OnPointerClick(data);
                handled = true;
            }
            if (handled) return;
        }
        Console.WriteLine("no Button or click handler at " + path);
    }

    static void With<T>(string path, Action<T> act) where T : Component
    {
        GameObject go = Find(path);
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
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null) line += " [sprite " + image.sprite.name + "]";
        RawImage raw = t.GetComponent<RawImage>();
        if (raw != null && raw.texture != null) line += " [texture " + raw.texture.name + "]";
        foreach (AudioSource audio in t.gameObject.GetComponents<AudioSource>())
            if (audio.clip != null) line += " [clip " + audio.clip.name + (audio.isPlaying ? " playing]" : "]");
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
