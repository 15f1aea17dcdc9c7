// The scene that the scripts in src/ expect, built in code: every script attached once (btn_tw
// twice), every object they find by name or tag, every Inspector field they read. Order matters:
// the touch manager wakes before DJ_MIX_code, kakin_sys starts before btn_pre is hidden, and the
// whale starts after slider D, so that the track saved in the last run is the one restored.
using System.Collections.Generic;
using System.Linq;
using DigitalRubyShared;
using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Scene
{
    /// <summary>Every object made here, in the order made; `show` walks them.</summary>
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static Canvas canvas;
    /// <summary>
    /// The canvas transform, assigned in Build. Sldr and Label put their object under it when no
    /// parent is given, so calling them before it is set would leave the object at the root.
    /// </summary>
    static Transform ui;

    /// <summary>
    /// Every object, including those made through Add, Sldr and Label, passes through here, which
    /// is what keeps objects in creation order. x, y and z are local to the parent.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        objects.Add(go);
        return go;
    }

    /// <summary>A new object with one component.</summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    /// <summary>
    /// Sets only the range; the slider's value is left as the Slider class starts it.
    /// </summary>
    static Slider Sldr(string name, float min, float max, Transform parent = null)
    {
        var slider = Add<Slider>(name, parent ?? ui);
        (slider.minValue, slider.maxValue) = (min, max);
        return slider;
    }

    static Text Label(string name, string text = "", Transform parent = null)
    {
        var label = Add<Text>(name, parent ?? ui);
        label.text = text;
        return label;
    }

    /// <summary>A silent placeholder clip of that many seconds.</summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 48000), 1, 48000, false);

    public static void Build()
    {
        Add<TouchManager>("TouchManager").tag = "tchmngr";
        Add<EventSystem>("EventSystem");
        Add<DemoScript>("DemoScript");
        Add<event_test>("event_test");

        // One mixer: the chaos pad's two parameters and the stem volumes of the three tracks.
        var vols = new List<string>();
        // Stem names are vol_<track>_<letter>: vol_A_A..vol_A_G, vol_B_A..vol_B_H and
        // vol_C_A..vol_C_E, 20 names in all.
        foreach (var (track, stems) in new[] { ('A', 7), ('B', 8), ('C', 5) })
            vols.AddRange(Enumerable.Range(0, stems).Select(i => $"vol_{track}_{(char)('A' + i)}"));
        // Every stem volume starts at 0. The indexer assignments below add the two pad parameters
        // as new keys. The mixer copies this dictionary, so later changes to it do not reach the
        // mixer.
        var parameters = vols.ToDictionary(v => v, v => 0f);
        (parameters["cutoff_MIXer"], parameters["rezo_MIXer"]) = (13000f, 1f);
        var mixer = new AudioMixer("mixer", parameters);
        // Creates mix_0..mix_22. In snapshot i, the stem at index j in vols gets -((i*7 + j*5) %
        // 40), so values range from 0 to -39. For example, mix_1 sets vol_A_C (j = 2) to -17.
        // Cutoff and resonance are not in any snapshot, so transitions leave them alone.
        var mixes = Enumerable.Range(0, 23).Select(i => new AudioMixerSnapshot(mixer, "mix_" + i,
            vols.Select((v, j) => (v, j)).ToDictionary(p => p.v, p => -(float)((i * 7 + p.j * 5) % 40)))).ToArray();
        // bgm_0..bgm_2 cover only track A's seven stems (Take(7)), at 0, -10 and -20.
        var hako = Enumerable.Range(0, 3).Select(i => new AudioMixerSnapshot(mixer, "bgm_" + i,
            vols.Take(7).ToDictionary(v => v, v => -10f * i))).ToArray();

        // The submarine: camera, its volume (a trigger sphere), body, motor sound, orbit.
        var cam = Obj("Main_Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        // A trigger sphere of radius 15 on the camera object itself: the submarine's volume.
        var volume = cam.AddComponent<Collider>();
        (volume.radius, volume.isTrigger) = (15f, true);
        cam.AddComponent<Rigidbody>();
        cam.AddComponent<AudioSource>();
        var drive = cam.AddComponent<fnc_camera_move>();
        (drive.sound_go, drive.sound_up, drive.sound_down) = (Clip("motor_go", 2), Clip("motor_up", 2), Clip("motor_down", 2));
        var orbit = cam.AddComponent<SmoothCameraOrbit>();
        var listener = cam.AddComponent<AudioListener>();
        cam.AddComponent<cam_effect>();

        // Five fixed points in the world at the root, found by name.
        Obj("resp_pt_A", null, 0, 0, 10);
        Obj("resp_pt_B", null, -15, 0, 20);
        Obj("resp_pt_C", null, 15, 0, 20);
        Obj("resp_pt_D", null, 0, 5, 30);
        Obj("resp_pt_E", null, 0, -5, 30);

        // The kakin_sys object carries its own AudioSource, handed to the script with a one-second
        // clip.
        var kakinSound = Add<AudioSource>("kakin_sys");
        var kakin = kakinSound.gameObject.AddComponent<kakin_sys>();
        (kakin.AS_A, kakin.AC_A) = (kakinSound, Clip("purchase", 1));
        Add<platform_chk>("platform_chk");
        // The banner and the script that stops it sit on one object.
        Add<NendAdBanner>("nend_nend").gameObject.AddComponent<fnc_nend_stop>();
        Add<admob_add>("admob_test");
        Add<ad_call_test>("ad_call_test");

        // The canvas: its direct children carry the names that btn_A_push, disp_premium_btns and
        // fnc_howto_disp look up; each slider's own label is its child.
        canvas = Add<Canvas>("Canvas");
        // From here on, Label and Sldr calls without a parent go under the canvas.
        ui = canvas.transform;
        Label("lbl_A").gameObject.AddComponent<fnc_txt_disp_A>();
        Label("lbl_B").gameObject.AddComponent<fnc_txt_disp_B>();
        Label("lbl_C").gameObject.AddComponent<fnc_txt_disp_C>();
        Label("lbl_D").gameObject.AddComponent<cs_mode_disp>();
        Label("txt_dbl_tap", "double tap: equalizer");
        Label("lbl_log_A", "log A").gameObject.AddComponent<cs_disp_log>();
        Label("lbl_log_B", "log B").gameObject.AddComponent<fnc_lbl_chg>();
        Label("lbl_log_C", "log C");
        Label("lbl_log_D", "log D");

        var sA = Sldr("sldr_A", 1, 200);
        // Each slider's label is made as its child and passed to that slider's script, so it is
        // not a direct canvas child.
        sA.gameObject.AddComponent<fnc_slider_A>().lbl_A = Label("lbl_sldr_A", "", sA.transform);
        var sB = Sldr("sldr_B", 0, 3);
        sB.gameObject.AddComponent<fnc_slider_B>().lbl_B = Label("lbl_sldr_B", "", sB.transform);
        var sC = Sldr("sldr_C", 0, 3);
        sC.gameObject.AddComponent<fnc_slider_C>().lbl_C = Label("lbl_sldr_C", "", sC.transform);
        var sD = Sldr("sldr_D", 0, 2);
        sD.gameObject.AddComponent<fnc_slider_D>().lbl_D = Label("lbl_sldr_D", "", sD.transform);
        var sBal = Sldr("sldr_balancer", 0, 1);
        // The balancer script takes its label through a field named lbl_C.
        sBal.gameObject.AddComponent<fnc_slider_balancer>().lbl_C = Label("lbl_sldr_balancer", "", sBal.transform);
        Sldr("sldr_HP", 0, 1);
        Add<Button>("btn_HP", ui);

        Add<Button>("btn_howto", ui).gameObject.AddComponent<fnc_howto_disp>().cvs = canvas;
        Add<Button>("btn_howto_back", ui).gameObject.AddComponent<btn_hide_howto>();
        Label("lbl_howto", "how to: two fingers filter the sound, one finger turns the view, w/s drive");

        var premium = Add<Button>("btn_pre", ui).gameObject.AddComponent<disp_premium_btns>();
        premium.cvs = canvas;
        // btn_pre_gamen is the parent of the status label and the exit button, so those two are
        // not direct canvas children.
        var screen = Add<Button>("btn_pre_gamen", ui).transform;
        premium.lbl_pre_status = Label("lbl_pre_status", "", screen);
        premium.lbl_pre_status.gameObject.AddComponent<fnc_disp_pre_status>();
        // The exit button's own AudioSource is given to btn_hide_pre together with a half-second
        // clip.
        var exit = Add<AudioSource>("btn_pre_exit", screen);
        exit.gameObject.AddComponent<Button>();
        var hidePre = exit.gameObject.AddComponent<btn_hide_pre>();
        (hidePre.AS_A, hidePre.AC_A) = (exit, Clip("click", 0.5f));

        // Made here and handed to DJ_MIX_code when the whale is built below.
        var ctoff = Sldr("sldr_ctoff", 0, 1);
        var reso = Sldr("sldr_reso", 0, 1);

        // The EQ script sits on the canvas object. It gets eight band sliders,
        // sldr_eq_a..sldr_eq_h (0..100), left and right volume sliders, the mixer, all 23 mix
        // snapshots and the listener.
        var eq = canvas.gameObject.AddComponent<fnc_disp_EQ>();
        var bands = "abcdefgh".Select(b => Sldr("sldr_eq_" + b, 0, 100)).ToArray();
        (eq.sli_a, eq.sli_b, eq.sli_c, eq.sli_d) = (bands[0], bands[1], bands[2], bands[3]);
        (eq.sli_e, eq.sli_f, eq.sli_g, eq.sli_h) = (bands[4], bands[5], bands[6], bands[7]);
        (eq.sli_vol_L, eq.sli_vol_R, eq.mxr_A, eq.ss_S, eq.lsnr_A) = (Sldr("sldr_vol_L", 0, 100), Sldr("sldr_vol_R", 0, 100), mixer, mixes, listener);

        var hint = canvas.gameObject.AddComponent<disp_controll_mode>();
        var sprites = "ABCDE".Select(s => new Sprite { name = "spr_" + s }).ToArray();
        (hint.spr_A, hint.spr_B, hint.spr_C, hint.spr_D, hint.spr_E) = (sprites[0], sprites[1], sprites[2], sprites[3], sprites[4]);
        (hint.img_A, hint.img_B, hint.txt_A) = (Add<Image>("img_hint_A", ui), Add<Image>("img_hint_B", ui), Label("txt_hint"));
        // The two hint images and the hint text all start disabled.
        hint.img_A.enabled = hint.img_B.enabled = hint.txt_A.enabled = false;
        hint.img_B_suihei = Add<Image>("img_suihei", ui);
        hint.img_B_suihei.sprite = new Sprite { name = "spr_level" };
        (hint.camera_A, hint.sldr_suihei) = (cam, Sldr("sldr_suihei", -90, 90));

        Add<Button>("btn_B", ui).gameObject.AddComponent<btn_B_push>().cvs = canvas;
        Add<Button>("btn_revw", ui).gameObject.AddComponent<btn_revw>();
        // The same btn_tw script sits on two buttons: tw_mode 0 here and 1 on btn_line.
        Add<Button>("btn_tw", ui).gameObject.AddComponent<btn_tw>().tw_mode = 0;
        Add<Button>("btn_line", ui).gameObject.AddComponent<btn_tw>().tw_mode = 1;
        Add<Button>("btn_dbl", ui).gameObject.AddComponent<dbl_click>();
        Add<Button>("btn_A", ui).gameObject.AddComponent<btn_A_push>().cvs = canvas;

        // The world: the whale that carries the mix, fish, a school, the spectrum meters, music.
        var whale = Obj("whale", null, 0, 0, 20, "whale");
        whale.AddComponent<Collider>().radius = 3;
        var dj = whale.AddComponent<DJ_MIX_code>();
        (dj.sldr_ctoff, dj.sldr_reso, dj.mxr_A, dj.ss_S) = (ctoff, reso, mixer, mixes);
        // One time for each of the 23 snapshots, cycling 2, 3, 4: i = 0 gives 2, i = 1 gives 3, i
        // = 2 gives 4, and i = 3 gives 2 again.
        dj.transitionTimes = Enumerable.Range(0, 23).Select(i => 2f + i % 3).ToArray();
        // The camera orbits around the whale.
        orbit.target = whale.transform;

        var fish = Obj("fish_01", null, 3, 0, 8);
        fish.AddComponent<Collider>();
        fish.AddComponent<Rigidbody>();
        fish.AddComponent<fish01_cs>().buff_rare_time = 1;
        var warper = Obj("fish_02", null, 0, 0, 40);
        warper.AddComponent<Collider>();
        warper.AddComponent<Rigidbody>();
        warper.AddComponent<fish_sc_warp>();

        var school = Obj("school_01", null, 0, 0, 60);
        school.AddComponent<Collider>().radius = 10;
        school.AddComponent<monowo_kakusu_02_school>().rend_01 = school.AddComponent<Renderer>();

        var spectrum = Add<AudioSource>("spectrum").gameObject.AddComponent<fnc_spe_ana>();
        // Eight meters, EQ_A..EQ_H, at x = i - 3.5 (from -3.5 to 3.5, one unit apart, centred on
        // 0), with y -4 and z 12.
        var meters = "ABCDEFGH".Select((m, i) => Obj("EQ_" + m, null, i - 3.5f, -4, 12).transform).ToArray();
        var ball = Obj("EQ_ball", null, 0, -2, 12).transform;
        (spectrum.meter_A, spectrum.meter_B, spectrum.meter_C, spectrum.meter_D) = (meters[0], meters[1], meters[2], meters[3]);
        (spectrum.meter_E, spectrum.meter_F, spectrum.meter_G, spectrum.meter_H) = (meters[4], meters[5], meters[6], meters[7]);
        (spectrum.EQ_ball_H_L, spectrum.EQ_ball_H_R, spectrum.lsnr_A) = (Obj("EQ_ball_L", ball).transform, Obj("EQ_ball_R", ball).transform, listener);
        // The show/hide script gets the same eight meters and the ball as game objects.
        var eqShow = spectrum.gameObject.AddComponent<fnc_EQ_disp_hide>();
        (eqShow.EQ_A, eqShow.EQ_B, eqShow.EQ_C, eqShow.EQ_D) = (meters[0].gameObject, meters[1].gameObject, meters[2].gameObject, meters[3].gameObject);
        (eqShow.EQ_E, eqShow.EQ_F, eqShow.EQ_G, eqShow.EQ_H) = (meters[4].gameObject, meters[5].gameObject, meters[6].gameObject, meters[7].gameObject);
        eqShow.EQ_ball = ball.gameObject;

        var place = Add<AudioSource>("BGM");
        (place.clip, place.loop) = (Clip("bgm_loop", 4), true);
        var bgm = place.gameObject.AddComponent<BGMController>();
        (bgm.au_s_place, bgm.mixer_A, bgm.ss_HAKO, bgm.intro_lp, bgm.loop_lp) = (place, mixer, hako, Clip("bgm_intro", 2), place.clip);
        (bgm.segmentRepeats, bgm.transitionTimes) = (new[] { 2, 1, 2 }, new[] { 1f, 2f, 1f });

        var pad = Add<AudioSource>("filter_pad");
        // The low-pass filter lives on filter_pad but is driven through DJ_MIX_code.
        dj.LPF_A = pad.gameObject.AddComponent<AudioLowPassFilter>();
        var padScript = pad.gameObject.AddComponent<camera_script_A>();
        // Seven 2-second clips, sound_A..sound_G, for camera_script_A.
        var loops = "ABCDEFG".Select(s => Clip("sound_" + s, 2)).ToArray();
        (padScript.sound_A, padScript.sound_B, padScript.sound_C, padScript.sound_D) = (loops[0], loops[1], loops[2], loops[3]);
        (padScript.sound_E, padScript.sound_F, padScript.sound_G) = (loops[4], loops[5], loops[6]);

        var mover = Add<cls_nw_move_A>("move_obj");
        (mover.transform.position, mover.transform.rotation) = (new Vector3(0, -3, 15), Quaternion.Euler(20, 30, 15));

        var stopSound = Add<AudioSource>("snd_stop");
        (stopSound.clip, stopSound.playOnAwake) = (Clip("stop", 1), false);
        stopSound.gameObject.AddComponent<just_snd_stop>().AC_A = Clip("stop_shot", 1);
    }
}
