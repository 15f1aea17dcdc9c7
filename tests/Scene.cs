// Test base: each test starts from an empty scene, fresh input, its own PlayerPrefs file and
// the scripts' static fields as at launch; helpers make the few objects a test needs.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt");

    protected Scene()
    {
        Host.Reset(prefs);
        Host.SetScreen(1000, 500);
        btn_A_push.disp_flg = 0;
        fnc_txt_disp_A.g_txt = fnc_txt_disp_B.g_txt = fnc_txt_disp_C.g_txt = null;
        DigitalRubyShared.DemoScript.flg_dbl_tap = 0;
        SmoothCameraOrbit.flg_two_finger = SmoothCameraOrbit.auto_mode_flg = 0;
        DJ_MIX_code.wait_time = 120f;
        DJ_MIX_code.track_NO = DJ_MIX_code.mix_mode = 0;
        DJ_MIX_code.filter_mode = 1;
        fnc_slider_balancer.PS_flg_auto_barance = 0;
    }

    /// <summary>A new object of that name with one component.</summary>
    protected static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>A canvas with a child of each name: a Text for lbl_/txt_, a Slider for sldr_, a Button for btn_.</summary>
    protected static Canvas Canvas(params string[] names)
    {
        var canvas = Make<Canvas>("Canvas");
        foreach (var name in names)
        {
            if (name.StartsWith("sldr_")) Make<Slider>(name, canvas.transform).maxValue = 200;
            else if (name.StartsWith("btn_")) Make<Button>(name, canvas.transform);
            else Make<Text>(name, canvas.transform);
        }
        return canvas;
    }

    /// <summary>A silent clip of that many seconds at 1000 samples a second.</summary>
    protected static AudioClip Clip(float seconds) => AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);

    /// <summary>The active camera "Main_Camera" tagged MainCamera at the origin, looking along +z.</summary>
    protected static Camera MainCamera()
    {
        var camera = Make<Camera>("Main_Camera");
        camera.tag = "MainCamera";
        return camera;
    }

    /// <summary>What the run wrote to the player's log (standard error), or printed (standard output).</summary>
    protected static string Log(System.Action run, bool printed = false)
    {
        var before = printed ? System.Console.Out : System.Console.Error;
        var log = new StringWriter();
        if (printed) System.Console.SetOut(log); else System.Console.SetError(log);
        try { run(); }
        finally { if (printed) System.Console.SetOut(before); else System.Console.SetError(before); }
        return log.ToString();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool Shown(string name) => GameObject.Find(name) != null;
}
