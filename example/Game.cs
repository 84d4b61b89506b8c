// The engine's part: registers the scene builders and the LoadingCanvas prefab, and runs the
// pointer, key and wait commands at 1/60 s a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Maps each file path in persistentDataPath to its last write time (UTC). ReportFiles compares
    /// against this map and updates it, so each write is printed once.
    /// </summary>
    static readonly Dictionary<string, DateTime> files = new Dictionary<string, DateTime>();

    public static void Setup()
    {
        // Each scene index is mapped to the builder that creates that scene's objects; Start and
        // the scene-loading buttons refer to scenes by these numbers.
        Host.RegisterScene(0, Scenes.Menu);
        Host.RegisterScene(1, Scenes.Mixing);
        Host.RegisterScene(2, Scenes.BreadCutting);
        Host.RegisterScene(3, Scenes.Baking);
        Host.RegisterScene(4, Scenes.SliceCutting);
        Host.RegisterScene(5, Scenes.Tools);
        // The LoadingCanvas prefab is a fully transparent Image carrying a FadeScreen.
        Host.RegisterResource("LoadingCanvas", Host.Prefab(() =>
        {
            var canvas = new GameObject("LoadingCanvas");
            canvas.AddComponent<Image>().color = new Color(0, 0, 0, 0);
            canvas.AddComponent<FadeScreen>();
            return canvas;
        }));
        // The directory is created first so GetFiles cannot fail. Files already there are recorded
        // now, so ReportFiles prints only files written during the run.
        Directory.CreateDirectory(Application.persistentDataPath);
        foreach (var f in Directory.GetFiles(Application.persistentDataPath)) files[f] = File.GetLastWriteTimeUtc(f);
    }

    public static void Start(int scene)
    {
        // Host state is reset before the chosen scene is loaded.
        Host.Reset();
        Host.LoadScene(scene);
    }

    public static void Run(string line)
    {
        // Any exception from a command is printed and the run goes on. This covers a missing
        // object, an unparsable number, or a missing argument that indexes past w. Files are
        // checked after every line, with no wait.
        try { Command(line); }
        catch (Exception ex) { Host.Out.WriteLine($"[error] {line}: {ex.Message}"); }
        ReportFiles(0);
    }

    static void Command(string line)
    {
        // Empty entries are dropped, so repeated spaces do not matter; a blank line or a line
        // starting with # does nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "tap":
                // An optional "x,y" offset is added in world units. For example, "tap BtnPlay
                // 0.5,0" presses half a unit right of BtnPlay, then releases there one frame
                // later.
                var at = Where(w[1]) + (w.Length > 2 ? Point(w[2]) : Vector3.zero);
                Press(at, true);
                Press(at, false);
                break;
            case "drag":
                Drag(Where(w[1]), Where(w[2]), w.Length > 3 ? Num(w[3]) : 0f);
                break;
            case "swipe":
                // Any word other than up, down or left is taken as right.
                var d = w[1] == "up" ? new Vector2(0, 1) : w[1] == "down" ? new Vector2(0, -1) : w[1] == "left" ? new Vector2(-1, 0) : new Vector2(1, 0);
                var mid = new Vector2(Screen.width / 2f, Screen.height / 2f);
                // Seven frames at offsets of height × (i/15 − 0.2) from the centre run from -0.2h
                // at i 0 to +0.2h at i 6. The pointer is held for the first six and released on
                // the last, so a swipe spans 0.4 of the screen height.
                for (int i = 0; i <= 6; i++) Screen2(mid + d * (Screen.height * (i / 15f - 0.2f)), i < 6);
                break;
            case "click":
                // GameObject.Find sees only active objects; a missing button ends up as an error
                // printed by Run.
                var button = GameObject.Find(w[1]);
                EventSystem.current?.SetSelectedGameObject(button);
                button.GetComponent<Button>().onClick.Invoke();
                Host.Frame();
                break;
            case "key":
                Host.PressKey(Enum.Parse<KeyCode>(w[1]));
                Host.Frame();
                break;
            case "wait":
                // The duration is rounded to whole frames, so "wait 1.5" runs 90 frames; the loop
                // stops early once a quit is requested.
                for (int i = (int)Math.Round(Num(w[1]) * 60); i > 0 && !Host.QuitRequested; i--) Host.Frame();
                break;
            case "show":
                Show(w[1]);
                break;
            default:
                Host.Out.WriteLine("[error] unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale.
    /// </summary>
    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static Vector3 Point(string s) { var p = s.Split(','); return new Vector3(Num(p[0]), Num(p[1]), 0); }

    // An object's position, or a world point "x,y".
    static Vector3 Where(string s)
    {
        // A string with a comma and no slash is a point; anything else is looked up as an object
        // name or path.
        if (s.Contains(',') && !s.Contains('/')) return Point(s);
        var go = GameObject.Find(s) ?? throw new ArgumentException("no active object " + s);
        return go.transform.position;
    }

    static void Screen2(Vector2 screen, bool held)
    {
        Host.SetPointer(screen, held);
        Host.Frame();
    }

    static void Press(Vector3 world, bool held) => Screen2(Camera.main.WorldToScreenPoint(world), held);

    // Press on the start, move to the target over ten frames, keep moving a little there, release.
    static void Drag(Vector3 from, Vector3 to, float seconds)
    {
        Press(from, true);
        for (int i = 1; i <= 10; i++) Press(Vector3.Lerp(from, to, i / 10f), true);
        // The hold jiggles ±0.02 in x every frame so the pointer keeps moving. For example, 0.5 s
        // gives 30 frames, starting at i 30 with +0.02.
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Press(to + new Vector3(i % 2 == 0 ? 0.02f : -0.02f, 0, 0), true);
        Press(to, false);
    }

    static void Show(string name)
    {
        var go = Host.FindAny(name);
        if (go == null) { Host.Out.WriteLine($"{name}: none"); return; }
        var sr = go.GetComponent<SpriteRenderer>();
        var image = go.GetComponent<Image>();
        var t = go.transform;
        // A SpriteRenderer is preferred over an Image for both sprite name and colour; "-" means
        // neither is present or there is no sprite.
        Host.Out.WriteLine($"{name}: active {go.activeInHierarchy} position {t.position} scale {t.localScale} " +
            $"sprite {(sr ? sr.sprite?.name : image ? image.sprite?.name : null) ?? "-"} colour {(sr ? sr.color.ToString() : image ? image.color.ToString() : "-")}");
    }

    // Prints the files the game wrote to persistentDataPath since the last look.
    public static void ReportFiles(int waitMs)
    {
        // Program passes 300 ms on exit, so the wait happens before the final scan.
        if (waitMs > 0) Thread.Sleep(waitMs);
        foreach (var f in Directory.GetFiles(Application.persistentDataPath))
        {
            var time = File.GetLastWriteTimeUtc(f);
            // A new path or a changed time is printed and recorded; a file whose time has not
            // changed is skipped, and deleted files are not reported.
            if (files.TryGetValue(f, out var old) && old == time) continue;
            files[f] = time;
            Host.Out.WriteLine($"[file] {f} ({new FileInfo(f).Length} bytes)");
        }
    }
}
