using UnityEngine;

/// <summary>
/// Utilidades para el manejo general de la app.
/// </summary>
public class AppUtil
{
    static Vector3 tch_Pos = Vector3.zero;

    /// <summary>
    /// The first touch's phase; with no touch, Began, Moved or Ended from mouse button 0's press,
    /// hold and release; else TouchInfo.None.
    /// </summary>
    public static TouchInfo GetTouch()
    {
        if (Input.touchCount > 0)
        {
            return (TouchInfo)Input.GetTouch(0).phase;
        }
        if (Input.GetMouseButtonDown(0)) { return TouchInfo.Began; }
        if (Input.GetMouseButton(0)) { return TouchInfo.Moved; }
        if (Input.GetMouseButtonUp(0)) { return TouchInfo.Ended; }

        return TouchInfo.None;
    }

    /// <summary>
    /// スクリーン座標のタッチ位置を返します。
    /// </summary>
    public static Vector3 GetTouchPosition()
    {
        if (Input.touchCount > 0)
        {
            tch_Pos = Input.GetTouch(0).position;
            return tch_Pos;
        }

        return Input.mousePosition;
    }

    /// <summary>
    /// ワールド座標のタッチ位置を返します。
    /// </summary>
    public static Vector3 GetTouchWorldPosition(Camera camera)
    {
        // camera must not be null.
        return camera.ScreenToWorldPoint(GetTouchPosition());
    }

}
