// Stand-in for the touch-manager plug-in that DJ_MIX_code listens to (see ../README.md): it
// follows the first touch, else the mouse, and raises touch, drag and flick events.
using System;
using UnityEngine;

public class CustomInput
{
    public Vector3 ScreenPosition;
    public Vector3 DeltaPosition;
}

public class CustomInputEventArgs : EventArgs
{
    public CustomInputEventArgs(CustomInput input) { Input = input; }

    public CustomInput Input { get; }
}

public enum FlickDirection { Up, Down, Left, Right }

public class FlickEventArgs : EventArgs
{
    public FlickDirection Direction;
    public float Speed;
    public float Acceleration;
    public float ElapsedTime;
}

public class TouchManager : MonoBehaviour
{
    public static TouchManager Instance { get; private set; }
    public static bool test_i;

    /// <summary>Pixels per second above which a move is a flick.</summary>
    public float flickSpeed = 1000f;

    public event EventHandler<CustomInputEventArgs> TouchStart;
    public event EventHandler<CustomInputEventArgs> TouchEnd;
    public event EventHandler<CustomInputEventArgs> Drag;
    public event EventHandler<FlickEventArgs> FlickStart;
    public event EventHandler<FlickEventArgs> FlickComplete;

    bool down, flicking;
    Vector3 start, last;
    float pressedAt;

    void Awake() => Instance = this;

    void Update()
    {
        bool touching = Input.touchCount > 0;
        bool held = touching ? Input.GetTouch(0).phase != TouchPhase.Ended && Input.GetTouch(0).phase != TouchPhase.Canceled : Input.GetMouseButton(0);
        Vector3 at = touching ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
        if (held && !down)
        {
            down = true;
            flicking = false;
            start = last = at;
            pressedAt = Time.time;
            TouchStart?.Invoke(this, Args(at, Vector3.zero));
        }
        else if (held)
        {
            var delta = at - last;
            last = at;
            if (delta.magnitude == 0) return;
            Drag?.Invoke(this, Args(at, delta));
            if (!flicking && Time.deltaTime > 0 && delta.magnitude / Time.deltaTime > flickSpeed)
            {
                flicking = true;
                FlickStart?.Invoke(this, Flick());
            }
        }
        else if (down)
        {
            down = false;
            TouchEnd?.Invoke(this, Args(last, Vector3.zero));
            if (flicking) FlickComplete?.Invoke(this, Flick());
        }
    }

    static CustomInputEventArgs Args(Vector3 at, Vector3 delta) => new CustomInputEventArgs(new CustomInput { ScreenPosition = at, DeltaPosition = delta });

    /// <summary>The whole move since the press: its direction, speed, acceleration and duration.</summary>
    FlickEventArgs Flick()
    {
        var move = last - start;
        float elapsed = Math.Max(Time.time - pressedAt, 1e-4f), speed = move.magnitude / elapsed;
        var direction = Math.Abs(move.x) > Math.Abs(move.y)
            ? (move.x > 0 ? FlickDirection.Right : FlickDirection.Left)
            : (move.y > 0 ? FlickDirection.Up : FlickDirection.Down);
        return new FlickEventArgs { Direction = direction, Speed = speed, Acceleration = speed / elapsed, ElapsedTime = elapsed };
    }
}
