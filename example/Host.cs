/*
 * Runs the game from text commands on standard input. Start resets the engine, hooks scene
 * building onto scene loads and plays the frame at whose end the first scene loads. Main then
 * passes each trimmed line to Run until input ends or the game quits. A parsed wait plays its own
 * frames and show plays none; every other line, unknown ones included, plays exactly one frame, in
 * which the input it set is read and then cleared.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/**
 * Does the engine's part: loads the first scene, builds each scene on load and plays frames from typed commands
 */
public static class Host
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        // Invariant culture makes Show print x with a dot as decimal separator, whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null) Run(line.Trim());
    }

    public static void Start(string scene = "Menu")
    {
        Engine.Reset();
        // Engine.Reset clears sceneLoaded, so each Start leaves exactly one handler.
        SceneManager.sceneLoaded += loaded =>
        {
            Console.WriteLine("Scene " + loaded.name);
            Scenes.Build(loaded.name);
        };
        SceneManager.LoadScene(scene);
        Engine.Frame(FrameTime);
    }

    public static void Run(string line)
    {
        // Splitting into at most two parts lets an argument such as a button name hold spaces.
        var words = line.Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait" when Number(arg, out var seconds):
                // Seconds become frames, so wait 1.1 gives 1.1 / 0.02 = 55 frames; zero or a
                // negative value gives none.
                for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
                return;
            case "show":
                Show();
                return;
            case "press": Press(arg); break;
            case "click" when Number(arg, out var x):
                Input.mousePosition = new Vector3(x, 0, 0);
                Input.clicked = true;
                break;
            case "down" when Enum.TryParse(arg, out KeyCode key): Input.pressed.Add(key); break;
            case "up" when Enum.TryParse(arg, out KeyCode key): Input.released.Add(key); break;
            // EndFrame does not clear axes, so the value holds until the next axis command.
            case "axis" when Number(arg, out var v): Input.axes["Horizontal"] = Math.Clamp(v, -1, 1); break;
            case "": break;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
        Engine.Frame(FrameTime);
    }

    static bool Number(string text, out float value) => float.TryParse(text, CultureInfo.InvariantCulture, out value);

    static void Press(string name)
    {
        // Find only sees active objects, so a hidden button is reported as missing.
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine("No button " + name + " is shown");
        else button.onClick.Invoke();
    }

    static void Show()
    {
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var t = obj.transform;
            var line = $"  {obj.name} x={t.position.x:0.##} facing={t.localScale.x}/{t.eulerAngles.y}";
            var text = obj.GetComponent<Text>();
            if (text != null) line += $" text=\"{text.text}\"";
            var animator = obj.GetComponent<Animator>();
            if (animator != null) line += " " + string.Join(" ", animator.values.Select(v => v.Key + "=" + v.Value));
            var audio = obj.GetComponent<AudioSource>();
            if (audio != null) line += audio.isPlaying ? " playing" : " silent";
            Console.WriteLine(line);
        }
    }
}
