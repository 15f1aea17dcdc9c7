/*
 * Exercises the game's behaviours inside a simulated scene. Each test builds objects through Make,
 * drives input and time through Host, and asserts on transforms, physics, audio, renderer state or
 * captured log text. Within a test, components are added and fields are set before the first
 * RunFrames, so start-up code already sees them.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void Warp_fish_warps_at_start_and_again_when_it_leaves_the_camera()
    {
        // The tag and a trigger of radius 5 define the camera's region, and the fish positions
        // below are chosen against that 5-unit radius.
        Make<Collider>("Main_Camera").tag = "MainCamera";
        GameObject.Find("Main_Camera").GetComponent<Collider>().radius = 5;
        GameObject.Find("Main_Camera").GetComponent<Collider>().isTrigger = true;
        Make<Transform>("resp_pt_A").position = new Vector3(0, 0, 30);
        var fish = Make<Collider>("fish").gameObject;
        fish.AddComponent<fish_sc_warp>();
        // One frame is enough for the start-up warp, which must leave the fish within 2 units of
        // resp_pt_A at (0,0,30).
        Host.RunFrames(1);
        Assert.True(Vector3.Distance(fish.transform.position, new Vector3(0, 0, 30)) < 2);

        // The origin lies inside the 5-unit trigger, so two frames must leave the fish exactly
        // where it was put.
        fish.transform.position = Vector3.zero;
        Host.RunFrames(2);
        Assert.Equal(Vector3.zero, fish.transform.position);

        // z 10 is outside the radius, so leaving the camera must cause a second warp back near
        // (0,0,30).
        fish.transform.position = new Vector3(0, 0, 10);
        Host.RunFrames(2);
        Assert.True(Vector3.Distance(fish.transform.position, new Vector3(0, 0, 30)) < 2);
    }

    [Fact]
    public void A_drag_moves_or_turns_the_object()
    {
        MainCamera();
        var moved = Make<cls_nw_move_A>("moved");
        var turned = Make<cls_nw_move_A>("turned");
        turned.move_rtt_flg = 1;
        // Holding the pointer at the origin for a frame sets the drag start before the 500-pixel
        // move.
        Host.SetPointer(new Vector2(0, 0), true);
        Host.RunFrames(1);
        Host.SetPointer(new Vector2(500, 0), true);
        Host.RunFrames(1);
        // A 500-pixel horizontal drag gives 10 units of x on the default object and 10 degrees of
        // yaw when move_rtt_flg is 1, without changing the turned object's position.
        Assert.Equal(10f, moved.transform.position.x, 3);
        Assert.Equal(10f, turned.transform.eulerAngles.y, 3);
        Assert.Equal(Vector3.zero, turned.transform.position);
    }

    [Fact]
    public void Touch_queries_report_the_touch_else_the_pointer()
    {
        var camera = MainCamera();
        Assert.Equal(TouchInfo.None, AppUtil.GetTouch());
        Host.SetTouches(1, new Vector2(100, 200));
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Began, AppUtil.GetTouch());
        Assert.Equal(new Vector3(100, 200, 0), AppUtil.GetTouchPosition());
        // A touch count of 1 with no position, plus a pressed pointer, reports Ended on the first
        // frame and Moved on the next, and the position comes from the pointer at (300,400).
        Host.SetTouches(1);
        Host.SetPointer(new Vector2(300, 400), true);
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Ended, AppUtil.GetTouch());
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Moved, AppUtil.GetTouch());
        Assert.Equal(new Vector3(300, 400, 0), AppUtil.GetTouchPosition());
        // The world position must equal the camera's own ScreenToWorldPoint of the z-0 screen
        // position.
        Assert.Equal(camera.ScreenToWorldPoint(new Vector3(300, 400, 0)), AppUtil.GetTouchWorldPosition(camera));
        Host.SetPointer(new Vector2(300, 400), false);
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Ended, AppUtil.GetTouch());
    }

    [Fact]
    public void A_tap_logs_the_hit_object_and_holding_moves_the_low_pass_filter()
    {
        MainCamera();
        Make<Collider>("rock").transform.position = new Vector3(0, 0, 10);
        var pad = Make<camera_script_A>("pad");
        pad.gameObject.AddComponent<AudioSource>();
        var filter = pad.gameObject.AddComponent<AudioLowPassFilter>();
        (pad.sound_A, pad.sound_B) = (Clip(1), Clip(1));
        Host.RunFrames(1);
        Host.SetPointer(new Vector2(500, 250), true);
        // A tap at (500,250) must log the collider placed at z 10 and set the filter to Q 1.85 and
        // a cutoff of 6525.
        Assert.Contains("rock", Log(() => Host.RunFrames(1)));
        Assert.Equal(1.85f, filter.lowpassResonanceQ, 4);
        Assert.Equal(6525f, filter.cutoffFrequency, 2);
        // Holding and moving to (1000,500) logs no hit but raises the cutoff to 13000.
        Host.SetPointer(new Vector2(1000, 500), true);
        Assert.DoesNotContain("rock", Log(() => Host.RunFrames(1)));
        Assert.Equal(13000f, filter.cutoffFrequency, 2);
    }

    [Fact]
    public void Submarine_drives_steers_and_fades_its_motor_in_and_out()
    {
        var sub = Make<Rigidbody>("sub");
        sub.gameObject.AddComponent<AudioSource>();
        var drive = sub.gameObject.AddComponent<fnc_camera_move>();
        drive.sound_go = Clip(2);
        Host.RunFrames(1);
        // Holding w and d for 60 frames must cap the speed at exactly 15, keep the motor playing
        // at volume 0.7 or more, and turn the yaw to between 6.5 and 7.5 degrees.
        Host.SetKey("w", true);
        Host.SetKey("d", true);
        Host.RunFrames(60);
        var motor = sub.GetComponent<AudioSource>();
        Assert.Equal(15f, sub.velocity.magnitude, 3);
        Assert.True(sub.transform.position.magnitude > 5 && motor.isPlaying && motor.volume >= 0.7f);
        Assert.InRange(sub.transform.eulerAngles.y, 6.5f, 7.5f);

        Host.SetKey("w", false);
        Host.SetKey("s", true);
        Host.RunFrames(60);
        // Adding 180 before the modulo maps a yaw just under 360 and one just over 0 both near
        // 180, so this accepts half a degree either side of zero across the wrap; d is still held
        // here.
        Assert.InRange((sub.transform.eulerAngles.y + 180) % 360, 179.5f, 180.5f);
        Assert.True(motor.volume < 0.1f);
        Host.SetKey("s", false);
        Host.RunFrames(1);
        // With no keys held, a velocity of (0,0,1) must become magnitude 8 after one frame.
        sub.velocity = new Vector3(0, 0, 1);
        Host.RunFrames(1);
        Assert.Equal(8f, sub.velocity.magnitude, 3);
    }

    [Fact]
    public void Fish_swims_and_turns_and_warps_when_far_or_after_leaving_the_camera()
    {
        var camera = MainCamera().gameObject.AddComponent<Collider>();
        (camera.radius, camera.isTrigger) = (20, true);
        // The five points get no position, and the later magnitude-below-10 checks depend on where
        // they sit.
        foreach (var point in "ABCDE") Make<Transform>("resp_pt_" + point);
        var fish = Make<Rigidbody>("fish");
        fish.gameObject.AddComponent<Collider>();
        // With buff_camera_kyori at 50 and the fish at z 60, the fish must move toward +z and turn
        // over 2 degrees within 30 frames, then end within 10 units of the origin by frame 100.
        fish.gameObject.AddComponent<fish01_cs>().buff_camera_kyori = 50;
        fish.transform.position = new Vector3(0, 0, 60);
        Host.RunFrames(30);
        Assert.True(fish.velocity.z > 0 && fish.transform.eulerAngles.y > 2);
        Host.RunFrames(70);
        Assert.True(fish.transform.position.magnitude < 10);

        // z 30 is inside the 50 set above but outside the 20-unit trigger, and the fish must still
        // end near the origin within 100 frames.
        fish.transform.position = new Vector3(0, 0, 30);
        Host.RunFrames(100);
        Assert.True(fish.transform.position.magnitude < 10);
    }

    [Fact]
    public void School_is_drawn_only_while_the_camera_is_inside()
    {
        var camera = MainCamera().gameObject.AddComponent<Collider>();
        // z -50 places the camera outside the school's 10-unit radius.
        camera.transform.position = new Vector3(0, 0, -50);
        var school = Make<Collider>("school");
        school.radius = 10;
        var hide = school.gameObject.AddComponent<monowo_kakusu_02_school>();
        hide.rend_01 = school.gameObject.AddComponent<Renderer>();
        // The renderer starts disabled, so the first check is that it stays off.
        hide.rend_01.enabled = false;
        Host.RunFrames(2);
        Assert.False(hide.rend_01.enabled);
        camera.transform.position = Vector3.zero;
        Host.RunFrames(2);
        Assert.True(hide.rend_01.enabled);
        camera.transform.position = new Vector3(0, 0, -50);
        Host.RunFrames(2);
        Assert.False(hide.rend_01.enabled);
    }

    [Fact]
    public void Double_click_logs_its_count_and_a_double_tap_sets_label_A()
    {
        Make<dbl_click>("dbl");
        Host.RunFrames(1);
        // Two clicks must log exactly "2", and a single click logs nothing.
        Assert.Equal("2", Log(() => Host.Click("dbl", 2)).Trim());
        Assert.Equal("", Log(() => Host.Click("dbl", 1)));
        // A double tap at (10,10) is checked through the static g_txt field of fnc_txt_disp_A.
        Host.Tap(new Vector2(10, 10), 2);
        Host.RunFrames(1);
        Assert.Equal("ダブルタップきたー", fnc_txt_disp_A.g_txt);
    }

    [Fact]
    public void Touch_log_writes_touch_and_pointer_positions()
    {
        MainCamera();
        Make<event_test>("events");
        Host.SetTouches(1, new Vector2(100, 200));
        var log = Log(() => Host.RunFrames(1));
        // The expected format has two spaces after the equals sign and a space before each colon.
        Assert.Contains("x:y:z =  100 :200 :0", log);
        Assert.Contains("x=100", log);
        Assert.Contains("y=200", log);
    }

    [Fact]
    public void Centimetres_convert_to_inches() => Assert.Equal(1f, DigitalRubyShared.DeviceInfo.CentimetersToInches(2.54f), 4);

    [Fact]
    public void Empty_behaviours_attach_and_run()
    {
        // The Text component lets the test check that none of the four behaviours writes text
        // during two frames.
        var go = Make<UnityEngine.UI.Text>("empty").gameObject;
        go.AddComponent<cam_effect>();
        go.AddComponent<cs_disp_log>();
        go.AddComponent<fnc_disp_pre_status>();
        go.AddComponent<fnc_lbl_chg>();
        Host.RunFrames(2);
        Assert.Equal("", go.GetComponent<UnityEngine.UI.Text>().text);
    }
}
