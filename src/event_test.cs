/*
 * Logs pointer positions. While any touch is active, it logs the mouse position and the first
 * touch's coordinates every frame. On a left-button press, it logs the mouse position and casts a
 * ray from the main camera through that point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//--------------------------------------------------------
public class event_test : MonoBehaviour
{

    //--------------------------------------------------------
    void Start()
    {

        int i_buff_x = Screen.width;
        int i_buff_y = Screen.height;

    }

    //--------------------------------------------------------
    void Update()
    {

        if (Input.touchCount > 0)
        {

            Debug.Log("x:y:z =  " + Input.mousePosition.x + " :" + Input.mousePosition.y + " :" + Input.mousePosition.z);

            Debug.Log("x=" + Input.GetTouch(0).position.x);
            Debug.Log("y=" + Input.GetTouch(0).position.y);

        }


        if (Input.GetMouseButtonDown(0))    //0 = 左クリック ,下染みな間だけ追加。
        {

            Debug.Log("x:y:z =  " + Input.mousePosition.x + " :" + Input.mousePosition.y + " :" + Input.mousePosition.z);

            // Camera.main returns the camera tagged MainCamera, so such a camera must exist for
            // the ray.
            Ray ray_Mouse = Camera.main.ScreenPointToRay(Input.mousePosition);   //レイを飛ばす

            RaycastHit hit = new RaycastHit();
            //Rayを投げて、ヒットしていれば
            if (Physics.Raycast(ray_Mouse, out hit))
            {
                // Keeps the hit's horizontal position but replaces its height with 2.83.
                Vector3 v3_buff = new Vector3(hit.point.x, 2.83f, hit.point.z);

            }


        }

        //ボタンを押しっぱなしの時
        if (Input.GetMouseButton(0))    //0 = 左クリック。0を削除すれば左上２か所でタップ認識するためUIのタッチだできなくなる。
        {
        }

    }

}
