// The example host: builds the scene (Scene.cs) and runs it from commands on standard input, one
// a line, '#' starting a comment. The screen goes to standard output; Debug.Log goes to standard
// error as the stand-in writes it. The commands are listed in ../README.md.
using System;
using System.Globalization;
using System.Linq;
using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Last position given by "mouse x y"; "mouse up" releases the button at this same spot, so a
    /// release needs no coordinates of its own.
    /// </summary>
    static Vector2 pointer;

    static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Everything after the first '#' is dropped, then the rest is split on spaces and tabs
            // with empty pieces removed. So runs of blanks are harmless and blank or comment-only
            // lines give no words: "tap 10 20 2 # note" becomes tap, 10, 20, 2.
            var words = line.Split('#')[0].Split(' ', '\t').Where(w => w.Length > 0).ToArray();
            if (words.Length == 0) continue;
            try
            {
                // A command that throws does not end the loop, so the next input line is still
                // read.
                Run(words);
            }
            catch (Exception e)
            {
                var at = e.TargetSite;
                // Parse errors print "bad arguments". These include the FormatException that Run
                // throws when there are too few words. Any other exception prints the type and
                // method it came from through TargetSite, which may be null, hence the ?. chain.
                Console.WriteLine(e is FormatException || e is OverflowException ? "bad arguments: " + line.Trim()
                    : $"exception in {at?.DeclaringType?.Name}.{at?.Name}: {e.GetType().Name}: {e.Message}");
            }
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" mean one half whatever the machine's locale. Text that is
    /// not a number throws FormatException, which Main reports as bad arguments.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Keeps at most three decimals and drops trailing zeros: 2.5 gives "2.5", 1.23456 gives
    /// "1.235", 3 gives "3".
    /// </summary>
    static string N(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);

    static void Run(string[] w)
    {
        // Minimum word count, the command itself included: tap needs x, y and a count. Any other
        // name needs only 1 word, so unknown commands still reach the default branch.
        int needed = w[0] switch { "tap" => 4, "slider" => 3, "frames" or "key" or "click" => 2, _ => 1 };
        if (w.Length < needed) throw new FormatException();
        switch (w[0])
        {
            case "frames":
                Host.RunFrames(int.Parse(w[1]));
                break;
            case "touch" when w.Length == 2 && w[1] == "up":
                Host.SetTouches(1);
                break;
            // Three words give one point and five give two (w.Length / 2). Point i is read from
            // words 1+2i and 2+2i. Any other count falls through to the throwing case below.
            case "touch" when w.Length == 3 || w.Length == 5:
                Host.SetTouches(1, Enumerable.Range(0, w.Length / 2).Select(i => new Vector2(F(w[1 + 2 * i]), F(w[2 + 2 * i]))).ToArray());
                break;
            case "tap":
                Host.Tap(new Vector2(F(w[1]), F(w[2])), int.Parse(w[3]));
                break;
            case "mouse" when w.Length == 2 && w[1] == "up":
                Host.SetPointer(pointer, false);
                break;
            case "mouse" when w.Length == 3:
                Host.SetPointer(pointer = new Vector2(F(w[1]), F(w[2])), true);
                break;
            case "touch" or "mouse":
                throw new FormatException();
            case "key":
                // The key is pressed unless the third word is "up", so "key w" presses and "key w
                // up" releases.
                Host.SetKey(w[1], !(w.Length > 2 && w[2] == "up"));
                break;
            case "click":
                // The click lands in a frame, as in the engine: the frame runs with the pointer over the UI.
                if (Host.Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 1)) Host.RunFrames(1);
                else Console.WriteLine("no active object named " + w[1]);
                break;
            case "slider":
                var slider = Named(w[1])?.GetComponent<Slider>();
                if (slider == null) Console.WriteLine("no slider named " + w[1]);
                else slider.value = F(w[2]);
                break;
            case "show" when w.Length == 1:
                ShowScreen();
                break;
            case "show":
                ShowObject(w[1]);
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", w));
                break;
        }
    }

    /// <summary>
    /// Searches only Scene.objects, in build order, so if two objects share a name the first one
    /// made wins.
    /// </summary>
    static GameObject Named(string name) => Scene.objects.FirstOrDefault(g => g.name == name);

    /// <summary>Every active Text and Slider, every Image, and the canvas objects that are hidden.</summary>
    static void ShowScreen()
    {
        Console.WriteLine($"-- screen at {N(Time.time)} s");
        foreach (var g in Scene.objects)
        {
            var text = g.GetComponent<Text>();
            // Texts and sliders are listed only while active in the hierarchy. Images below are
            // listed whether active or not.
            if (text != null && g.activeInHierarchy) Console.WriteLine($"text   {g.name}: {Line(text.text)}{(text.enabled ? "" : " (disabled)")}");
            var slider = g.GetComponent<Slider>();
            if (slider != null && g.activeInHierarchy) Console.WriteLine($"slider {g.name}: {N(slider.value)}");
            var image = g.GetComponent<Image>();
            if (image != null) Console.WriteLine($"image  {g.name}: {image.sprite?.name ?? "none"} {(image.enabled ? "enabled" : "disabled")}");
        }
        // Only direct children of the canvas whose own activeSelf is false are named. Objects
        // deeper down, or hidden only through a parent, are not.
        Console.WriteLine("hidden: " + string.Join(" ", Scene.canvas.transform.Cast<Transform>().Where(t => !t.gameObject.activeSelf).Select(t => t.name)));
    }

    /// <summary>
    /// Newlines are escaped so that each text stays on one output line. Null stays null, which
    /// interpolation prints as nothing.
    /// </summary>
    static string Line(string s) => s?.Replace("\n", "\\n");

    /// <summary>One object: whether active, its transform and the state of the components a job reads.</summary>
    static void ShowObject(string name)
    {
        var g = Named(name);
        if (g == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        var t = g.transform;
        Console.WriteLine($"{name}: active {g.activeInHierarchy} position {t.position} rotation {t.eulerAngles} scale {t.localScale}");
        foreach (var c in g.GetComponents<Component>())
        {
            // The first matching type wins. Components of any other type give null and are skipped
            // below.
            string state = c switch
            {
                Text text => $"text \"{Line(text.text)}\" enabled {text.enabled}",
                Slider s => $"value {N(s.value)} of {N(s.minValue)}..{N(s.maxValue)}",
                Image i => $"sprite {i.sprite?.name ?? "none"} enabled {i.enabled}",
                AudioSource a => $"clip {a.clip?.name ?? "none"} playing {a.isPlaying} time {N(a.time)} volume {N(a.volume)} loop {a.loop}",
                AudioLowPassFilter f => $"cutoff {N(f.cutoffFrequency)} resonance {N(f.lowpassResonanceQ)}",
                Renderer r => $"enabled {r.enabled}",
                Rigidbody b => $"velocity {b.velocity} speed {N(b.velocity.magnitude)}",
                NendAdBanner n => $"paused {n.paused} hidden {n.hidden}",
                _ => null,
            };
            if (state != null) Console.WriteLine($"  {c.GetType().Name}: {state}");
        }
    }
}
