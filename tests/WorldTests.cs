using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void Warp_fish_warps_at_start_and_again_when_it_leaves_the_camera()
    {
        Make<Collider>("Main_Camera").tag = "MainCamera";
        GameObject.Find("Main_Camera").GetComponent<Collider>().radius = 5;
        GameObject.Find("Main_Camera").GetComponent<Collider>().isTrigger = true;
        Make<Transform>("resp_pt_A").position = new Vector3(0, 0, 30);
        var fish = Make<Collider>("fish").gameObject;
        fish.AddComponent<fish_sc_warp>();
        Host.RunFrames(1);
        Assert.True(Vector3.Distance(fish.transform.position, new Vector3(0, 0, 30)) < 2);

        fish.transform.position = Vector3.zero;
        Host.RunFrames(2);
        Assert.Equal(Vector3.zero, fish.transform.position);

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
        Host.SetPointer(new Vector2(0, 0), true);
        Host.RunFrames(1);
        Host.SetPointer(new Vector2(500, 0), true);
        Host.RunFrames(1);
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
        Host.SetTouches(1);
        Host.SetPointer(new Vector2(300, 400), true);
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Ended, AppUtil.GetTouch());
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Moved, AppUtil.GetTouch());
        Assert.Equal(new Vector3(300, 400, 0), AppUtil.GetTouchPosition());
        Assert.Equal(camera.ScreenToWorldPoint(new Vector3(300, 400, 0)), AppUtil.GetTouchWorldPosition(camera));
        Host.SetPointer(new Vector2(300, 400), false);
        Host.RunFrames(1);
        Assert.Equal(TouchInfo.Ended, AppUtil.GetTouch());
    }
}
