/*
 * Lets a left-button drag either slide this object or turn it, depending on move_rtt_flg. It can
 * also ease the object's tilt back to level. Each Update builds a target rotation that keeps only
 * the current yaw, eases toward it when the shared auto-balance flag is nonzero, and then handles
 * the pointer.
 */
using UnityEngine;

public class cls_nw_move_A : MonoBehaviour
{
    public int move_rtt_flg;//0でカメラ移動　１で回転

    //押された瞬間のオブジェクト座標
    Vector3 plyr_pos_bgn;
    //押された瞬間のマウス座標
    Vector3 mouse_Pos_bgn;

    Quaternion desiredRotation;

    Vector3 now_cam_pos_A;
    Vector3 now_cam_pos_B;

    //パラメーター設定用の値
    float cam_FOV;

    /// <summary>
    /// Offsets are viewport units × field of view ÷ this value; with a field of view of 60 and a
    /// value of 3, a full-width drag covers 20 units.
    /// </summary>
    public float adjustment = 3f;//下げれば感度上がる
    public float numeri_atai = 3f;//数値が小さくなったら補正が強くなる

    float move_kando = 1f;//小さくするとキビキビうごく



    void Update()
    {
        desiredRotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);

        //desiredRotationから、回転角度、感度を取得し、補正する
        fnc_katamuki_hosei();

        playerControl();
    }


    public void playerControl()
    {
        //スクリーンのサイズを０～１に、
        now_cam_pos_A = Camera.main.ScreenToViewportPoint(Input.mousePosition);//ビューポートかスクリーンか
        now_cam_pos_B = Camera.main.ScreenToViewportPoint(Input.mousePosition);//ビューポートかスクリーンか

        //カメラの視野角で座標の相対角度を補正する
        cam_FOV = Camera.main.fieldOfView;


        //マウスが押された瞬間の座標を保持する
        if (Input.GetMouseButtonDown(0))
        {
            //押された瞬間の座標
            plyr_pos_bgn = this.transform.position;

            //state beginning
            //状態の始まり的なポジジョン
            mouse_Pos_bgn = now_cam_pos_A * cam_FOV / adjustment;
        }

        //押された後の処理　

        if (Input.GetMouseButton(0))
        {
            //click state
            vec_diff = now_cam_pos_A * cam_FOV / adjustment - mouse_Pos_bgn;
            // z is zeroed so a move never changes the object's depth.
            vec_diff.z = 0f;

            //移動か回転
            if (move_rtt_flg == 0)
            {
                this.transform.position = plyr_pos_bgn + vec_diff;
            }
            else
            {
                // vec_diff is measured from the press point, so the rotation is applied again each
                // frame while the button is held, and keeping the pointer off the anchor keeps the
                // object turning.
                fnc_mimawasu(vec_diff);
            }
        }
        else
        {
            //left mouse up
            //何も押されてない状態
        }

        if (Input.GetMouseButtonUp(0) == true)
        {

            plyr_pos_bgn = Vector3.zero;
            mouse_Pos_bgn = Vector3.zero;

        }

    }

    Vector3 vec_diff;

    // ObjectのRotationを利用して回転させる
    void fnc_mimawasu(Vector3 vec_diff)
    {
          this.transform.Rotate(-vec_diff.y/ move_kando, vec_diff.x/ move_kando, 0, Space.Self);

    }

    Quaternion currentRotation;
    Quaternion buff_rotation;
    void fnc_katamuki_hosei()
    {

        if (fnc_slider_balancer.PS_flg_auto_barance == 0)
        {
            //何もしない
        }
        else
        {

            // Each frame the rotation moves deltaTime ÷ numeri_atai of the way to desiredRotation;
            // at 0.016 s and 3 that is about 0.5%.
            currentRotation = this.transform.rotation;

            //Lerpで少しずつ本来の向きに戻す
            buff_rotation = Quaternion.Lerp(currentRotation, desiredRotation, Time.deltaTime / numeri_atai);

            //補正かける
            this.transform.rotation = buff_rotation;

        }
    }
}
