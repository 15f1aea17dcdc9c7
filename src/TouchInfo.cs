/// <summary>
/// What AppUtil.GetTouch reports: no touch, or the phase of the current one.
/// </summary>
public enum TouchInfo
{
    None = 99,
    Began = 0,
    Moved = 1,
    Stationary = 2,
    Ended = 3,
    Canceled = 4,
}
