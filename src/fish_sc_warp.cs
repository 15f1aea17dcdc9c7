/*
 * Warps an object to a respawn point whenever it is not in contact with the camera. now_mode_flg
 * is 0 after Start, so the first Update warps the object. Each warp sets the flag to 1. Ending
 * contact with an object tagged MainCamera, through a collision or a trigger, sets it back to 0,
 * which makes the next Update warp it again. Holding Space also forces a warp.
 */
using UnityEngine;

public class fish_sc_warp : MonoBehaviour
{
    private float rnd_yure = 1f;        //各エリアの、瞬間移動先でのブレざま。

    private int now_mode_flg;
    private int buff_rnd;    //rmd の int版

    private float buff_rnd_pos_x;
    private float buff_rnd_pos_y;
    private float buff_rnd_pos_z;


    private GameObject obj;

    //---------------------------------------------------------
    // Use this for initialization
    //---------------------------------------------------------
    void Start()
    {

        now_mode_flg = 0;

    }

    //---------------------------------------------------------
    // Update is called once per frame
    //---------------------------------------------------------
    void Update()
    {

        if (now_mode_flg == 0)
        {
            fnc_sakana_warp();
        }


        // GetKey is true on every frame the key is held, so a held Space warps and logs once per
        // frame.
        if (Input.GetKey(KeyCode.Space))
        {

            Debug.Log("スペース押されました。");
            fnc_sakana_warp();

        }

    }

    //---------------------------------------------------------
    void fnc_sakana_warp()
    {

        buff_rnd = Random.Range(1, 2);  //1だけの判定ののするので。

        if (buff_rnd == 1)
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_A");

        }
        else
        {
            //Respawnワールド
            obj = GameObject.Find("resp_pt_D");

        }

        // Offsets with rnd_yure at 1: x and z from -1 to 1, y from about -0.33 to 0.33.
        buff_rnd_pos_x = Random.Range(-rnd_yure, rnd_yure);
        buff_rnd_pos_y = Random.Range(-rnd_yure / 3, rnd_yure / 3);
        buff_rnd_pos_z = Random.Range(-rnd_yure, rnd_yure);

        transform.localPosition = obj.transform.position
            + new Vector3(buff_rnd_pos_x, buff_rnd_pos_y, buff_rnd_pos_z);


        // Setting the flag stops Update from warping again until camera contact ends.
        now_mode_flg = 1;

    }

    //---------------------------------------------------------
    void OnCollisionEnter(Collision col)
    {

        Debug.Log("not warp A");
        // The log above runs for every collision, but only contact with the camera changes the
        // flag.
        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 1;

        }

    }

    //---------------------------------------------------------
    void OnCollisionExit(Collision col)
    {

        Debug.Log("わーぷ BOX A begin");
        if (col.gameObject.CompareTag("MainCamera"))
        {

            Debug.Log("わーぷ BOX A" );
            now_mode_flg = 0;

        }

    }

    //---------------------------------------------------------
    void OnTriggerEnter(Collider col)
    {

        Debug.Log("not warp B");
        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 1;

        }

    }

    //---------------------------------------------------------
    void OnTriggerExit(Collider col)
    {

        Debug.Log("わーぷ BOX B begin");
        // Leaving the camera's trigger clears the flag, so the very next Update warps the object.
        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 0;
            Debug.Log("わーぷ BOX B");
        }

    }

}
