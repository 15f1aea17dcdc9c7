using UnityEngine;

/// <summary>
/// Utilidades para el manejo general de la app.
/// </summary>
public class AppUtil
{
    static Vector3 tch_Pos = Vector3.zero;

    /// <summary>
    /// Always returns TouchInfo.None, so callers never see a touch.
    /// </summary>
    public static TouchInfo GetTouch()
    {

        TouchInfo output = TouchInfo.None;
        return output;
    }

    /// <summary>
    /// スクリーン座標のタッチ位置を返します。
    /// </summary>
    public static Vector3 GetTouchPosition()
    {

        var output = Vector3.zero;
        return output;
    }

    /// <summary>
    /// ワールド座標のタッチ位置を返します。
    /// </summary>
    public static Vector3 GetTouchWorldPosition(Camera camera)
    {
        // Converts the fixed zero position; camera must not be null.
        return camera.ScreenToWorldPoint(GetTouchPosition());
    }

}
