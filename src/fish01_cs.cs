/*
 * Moves one fish with physics and repeatedly teleports it between named respawn points. Start
 * randomises its thrust and the interval between checks. Update pushes the fish forward, turns it
 * slowly about Y, and calls fnc_warp_chk whenever the timer passes the interval. The collision and
 * trigger callbacks set now_mode_flg to 1 while the fish touches the object tagged MainCamera and
 * to 0 once it leaves, and fnc_warp_chk uses that flag to choose between a delayed warp and a
 * distance test. fnc_sakana_warp rescales, relocates, stops and re-orients the fish, then sets the
 * flag back to 1.
 */
using UnityEngine;

public class fish01_cs : MonoBehaviour
{

    //----------------
    public float buff_camera_kyori = 50f;
    public float buff_mod_size_min = 0.8f;
    public float buff_mod_size_max = 3f;
    public float speeed_bairitsu;   //ここの値を変更。最初に割り出した値にここで指定する値を足す。
    private float buff_speeeed;    //speeed_bairitsuと足しあって使う.
    public float buff_rare_time;    //カメラに近い場合、消える時間。

    //----------------
    private float rnd_yure = 6f;        //各エリアの、瞬間移動先でのブレざま。

    private float rnd_time_one = 1f;
    private float rnd_time_two = 0.5f;

    private float mod_size_rmd;
    private int now_mode_flg;
    private int buff_rnd;    //rmd の int版

    private float buff_rnd_pos_x;
    private float buff_rnd_pos_y;
    private float buff_rnd_pos_z;


    private GameObject obj;

    private float timer;        //今回の経過時間.(実際の時間に足しこんでいく)
    private float waitingTime;  //指定時間
    private float buff_rnd_time;//乱数を一時的に格納.



    //--------------
    private GameObject target;
    private float dist_ab;

    //--------------
    private Rigidbody RB_A;



    //===============================================================
    //ここから
    //===============================================================

    //---------------------------------------------------------
    // Use this for initialization
    //---------------------------------------------------------
    void Start()
    {

        //---速度ランダム化
        buff_speeeed = UnityEngine.Random.Range(0.5f, 1.5f);

        //---可変色々
        buff_speeeed = buff_speeeed * ( 1 + speeed_bairitsu);



        now_mode_flg = 1;   //開始時は、カメラが近い想定。
                            //よって最初の移動がカメラ遠くというのでなければ、
                            //次回移動を3秒後からのとさ更に少し遅らせるため。1～5秒。

        buff_rnd_time = UnityEngine.Random.Range(0.1f, rnd_time_one);

        // With the defaults the random part is 0.1 to 1, so the interval runs from 0.6 to 1.5
        // seconds. It is set once here and reused for every check.
        waitingTime = rnd_time_two + buff_rnd_time;    //待機時間。0.5～rnd_time_two+rnd_time_one。

        // Update and fnc_sakana_warp both use this body, so the object needs a Rigidbody.
        RB_A = GetComponent<Rigidbody>();

    }

    //---------------------------------------------------------
    // Update is called once per frame
    //---------------------------------------------------------
    void Update()
    {

        // Thrust is 0.3 times buff_speeeed, which Start sets to a random 0.5 to 1.5 times (1 +
        // speeed_bairitsu). For example, 1.2 with a multiplier of 0.5 gives 1.8, a force of 0.54
        // per frame.
        RB_A.AddForce(transform.forward.normalized * 0.3f * buff_speeeed, ForceMode.Force);

        //モデルによって、ここが高速だったり低速だったりするので可変に。
        //Y軸まわりに毎秒5度回転する。
        transform.rotation *= Quaternion.AngleAxis(5f * Time.deltaTime, new Vector3(0f, 1f, 0f));


        //---------------------
        timer += Time.deltaTime;

        // The timer is reset after every check, so checks run roughly every waitingTime seconds
        // whether or not a warp follows.
        if (timer > waitingTime)
        {
            fnc_warp_chk();
            timer = 0;  //0からの経過時間をみるために0に戻す		
        }

    }

    //---------------------------------------------------------
    void OnCollisionEnter(Collision col)
    {

        // Both collision and trigger callbacks track camera contact, so either collider setup
        // drives the flag.
        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 1;
        }
    }

    //---------------------------------------------------------
    void OnCollisionExit(Collision col)
    {

        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 0;
        }
    }

    //---------------------------------------------------------
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 1;
        }
    }

    //---------------------------------------------------------
    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 0;
        }
    }

    //---------------------------------------------------------
    void fnc_warp_chk()
    {

        if (now_mode_flg == 0)
        {
            // Each check that finds the flag at 0 schedules another delayed warp, until one of
            // them runs and sets the flag to 1.
            Invoke("fnc_sakana_warp", buff_rare_time);
        }
        else
        {

            // Looks the camera up by the object name Main_Camera, not by tag, on every check.
            target = GameObject.Find("Main_Camera");

            dist_ab = Vector3.Distance(target.transform.position, transform.position);

            // Beyond buff_camera_kyori (50 by default) the fish warps at once and is also
            // scheduled to warp again after buff_rare_time.
            if (dist_ab > buff_camera_kyori)
            {
                fnc_sakana_warp();
                Invoke("fnc_sakana_warp", buff_rare_time);
            }
        }

    }

    //---------------------------------------------------------
    void fnc_sakana_warp()
    {

        //---モデルのスケールを可変に---
        mod_size_rmd = UnityEngine.Random.Range(buff_mod_size_min,buff_mod_size_max);
        // Uniform scale from buff_mod_size_min to buff_mod_size_max, which is 0.8 to 3 by default.
        transform.localScale = new Vector3(mod_size_rmd, mod_size_rmd, mod_size_rmd);
        //---


        buff_rnd = UnityEngine.Random.Range(1, 6);  //findでObj指定に使う。

        // The integer Range excludes its upper bound, so buff_rnd is 1 to 5, and one of resp_pt_A
        // to resp_pt_E is looked up by name.
        if (buff_rnd == 1)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_A");

        }
        else if (buff_rnd == 2)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_B");


        }
        else if (buff_rnd == 3)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_C");

        }
        else if (buff_rnd == 4)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_D");

        }
        else if (buff_rnd == 5)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_E");

        }
        else if (buff_rnd == 6)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_F");
        }

        // Offset around the respawn point with rnd_yure at 6: x from -6 to 6, y from -0.12 to 3, z
        // from 0 to 6.
        buff_rnd_pos_x = UnityEngine.Random.Range(-rnd_yure, rnd_yure);
        buff_rnd_pos_y = UnityEngine.Random.Range(-rnd_yure / 50, rnd_yure / 2);
        buff_rnd_pos_z = UnityEngine.Random.Range(0, rnd_yure);

        // The point's world position plus the offset is written to localPosition.
        transform.localPosition = obj.transform.position
            + new Vector3(buff_rnd_pos_x, buff_rnd_pos_y, buff_rnd_pos_z);


        //物理計算　→ 速度ベクトルをリセット
        RB_A.velocity = Vector3.zero;

        //物理計算　→ 回転のスピードをリセット
        RB_A.angularVelocity = Vector3.zero;


        // buff_rnd_pos_y is reused as a yaw angle; the integer Range gives -180 to 179 degrees.
        buff_rnd_pos_y = UnityEngine.Random.Range(-180,180);

        // Replaces the whole rotation, so any pitch or roll picked up from physics is cleared.
        transform.rotation = Quaternion.AngleAxis(buff_rnd_pos_y, new Vector3(0f, 1f, 0f)); // Y方向に回転.


        //-------------------
        now_mode_flg = 1;
    }

}
