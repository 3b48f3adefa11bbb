// Host.exe: does what Unity would for the game: it makes the boot scene (UI Root with its Camera, and the
// Driver), runs frames at about 30 a second and reads typed commands, one a line, until quit or end of input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    /// <summary>
    /// FindActive and Show search only this object's subtree.
    /// </summary>
    static GameObject uiRoot;

    static int Main(string[] args)
    {
        uiRoot = new GameObject("UI Root");
        UnityEngine.Object.DontDestroyOnLoad(uiRoot);
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = uiRoot.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        new GameObject("Driver").AddComponent<Driver>();

        // A background thread reads stdin into this queue, so frames keep running while no line is
        // typed.
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        while (!EngineLoop.QuitRequested)
        {
            string line;
            // Waits up to 33 ms for a line; whether or not one comes, a frame follows. A drained
            // queue whose reader has reached end of input ends the loop.
            if (lines.TryTake(out line, 33))
            {
                if (!Run(line.Trim())) break;
            }
            else if (lines.IsCompleted) break;
            Frames(0);
        }
        EngineLoop.Shutdown();
        Console.WriteLine("[Host] quit");
        Console.Out.Flush();
        // The game's network threads are foreground threads, as under Unity, where the player's exit ends them.
        Environment.Exit(0);
        return 0;
    }

    // Runs frames for the given seconds (at least one frame), at about 30 a second.
    static void Frames(float seconds)
    {
        // With 0 seconds the end is already past, yet the do-while still runs one frame. Example:
        // a step of 10 ms sleeps 23, so "wait 1" gives about 30 frames.
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        do
        {
            DateTime start = DateTime.UtcNow;
            EngineLoop.Step();
            int left = 33 - (int)(DateTime.UtcNow - start).TotalMilliseconds;
            if (left > 0) Thread.Sleep(left);
        } while (DateTime.UtcNow < end && !EngineLoop.QuitRequested);
    }

    static bool Run(string line)
    {
        // Blank lines and lines starting with # are skipped without being echoed.
        if (line.Length == 0 || line.StartsWith("#")) return true;
        // At most three parts, so rest keeps its spaces: "type Login/Name hello world" gives cmd
        // "type", arg "Login/Name" and rest "hello world".
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string cmd = parts[0];
        string arg = parts.Length > 1 ? parts[1] : "";
        string rest = parts.Length > 2 ? parts[2] : "";
        Console.WriteLine("[Host] > " + line);
        switch (cmd)
        {
            case "quit": return false;
            // A missing or malformed number makes float.Parse throw, and nothing in Run catches
            // it.
            case "wait": Frames(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
            case "show": Show(); return true;
            case "key": Input.PressKey(Key(arg)); return true;
            case "hold":
                // The frames run right away, so the hold plays out before the next line is read.
                float seconds = float.Parse(rest, CultureInfo.InvariantCulture);
                Input.HoldKey(Key(arg), seconds);
                Frames(seconds);
                return true;
        }
        // The remaining commands need an active object, so an unknown command whose target is
        // missing reports "not found" rather than "unknown command".
        GameObject go = FindActive(arg);
        if (go == null)
        {
            Console.WriteLine("[Host] not found: " + arg);
            return true;
        }
        switch (cmd)
        {
            case "click": Click(go); break;
            case "type": go.GetComponent<UIInput>().value = rest; break;
            case "submit": go.GetComponent<UIInput>().Submit(); break;
            case "select": go.GetComponent<UIPopupList>().value = rest; break;
            default: Console.WriteLine("[Host] unknown command: " + cmd); break;
        }
        return true;
    }

    static KeyCode Key(string name)
    {
        // Case-insensitive: "space" gives KeyCode.Space; an unknown name throws.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    static void Click(GameObject go)
    {
        // All three routes run in this order: the listener's onClick, the UIButton's delegates,
        // then the parameterless OnClick, public or private, of every enabled behaviour on the
        // object.
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null) listener.onClick(go);
        UIButton button = go.GetComponent<UIButton>();
        if (button != null) EventDelegate.Execute(button.onClick);
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            System.Reflection.MethodInfo onClick = behaviour.GetType().GetMethod("OnClick",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, Type.EmptyTypes, null);
            if (onClick != null && behaviour.enabled) onClick.Invoke(behaviour, null);
        }
    }

    // The first active object under UI Root whose name, or whose path ending, is the given name or a/b path.
    static GameObject FindActive(string path)
    {
        // Names are matched from the end up the parent chain, so "Panel/OK" finds an object named
        // OK whose parent is Panel. The first match in depth-first order wins.
        string[] names = path.Split('/');
        List<Transform> order = new List<Transform>();
        Walk(uiRoot.transform, order);
        foreach (Transform t in order)
        {
            Transform p = t;
            int i = names.Length - 1;
            while (i >= 0 && p != null && p.name == names[i]) { p = p.parent; i--; }
            if (i < 0) return t.gameObject;
        }
        return null;
    }

    static void Walk(Transform t, List<Transform> order)
    {
        // An inactive object hides its whole subtree, since its children are never visited.
        if (!t.gameObject.activeSelf) return;
        order.Add(t);
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), order);
    }

    static void Show()
    {
        StringBuilder sb = new StringBuilder("[Host] show\n");
        Print(uiRoot.transform, 0, sb);
        Console.Write(sb.Append("[Host] end\n").ToString());
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeSelf) return;
        sb.Append(' ', depth * 2).Append(t.name);
        UILabel label = t.GetComponent<UILabel>();
        UIInput input = t.GetComponent<UIInput>();
        // An object with both an input and a label shows only the input's value; label newlines
        // print as \n so each object stays on one line.
        if (input != null) sb.Append(" [").Append(input.value).Append(']');
        else if (label != null) sb.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
    }
}
