/*
 * Steers a physics body from the Vertical and Horizontal input axes, and fades a looping motor
 * sound with the forward keys. Start takes the first AudioSource on the object, makes it silent
 * and looping with the go clip, and starts it. Each frame, Update shapes speed and thrust by the
 * current speed band, turns the body about Y, and raises or lowers the motor volume depending on
 * whether w or the up arrow is held.
 */
using UnityEngine;

public class fnc_camera_move : MonoBehaviour
{

    public AudioClip sound_go;          // 「直進」音
    public AudioClip sound_up;          // 「上昇」音
    public AudioClip sound_down;        // 「下降」音

    public AudioSource[] snd_screw;     // 波音とモータ音の反映。

    //ローリングは、実機では前進するほど上に持ち上がるし、後進するほど下に持ち上がるという形になるので、さらに場合分けが必要。

    private int sound_flg;

    // このスクリプトがアタッチされているオブジェクトのリジットボディ情報を格納する変数
    Rigidbody RB_A;

    //---上昇下降に使用
    Vector3 dir_down = Vector3.down;

    private float buff_fade_time = 0.3f;

    //---------------------------------------------------------
    // Use this for initialization
    //---------------------------------------------------------
    void Start()
    {
        // Replaces any array set in the inspector; index 0 is used below, so the object needs at
        // least one AudioSource.
        snd_screw = GetComponents<AudioSource>();    // 複数のAudioSourceコンポーネントを取得

        // このスクリプトがアタッチされているオブジェクトからリジットボディ情報を取得
        RB_A = GetComponent<Rigidbody>();


        snd_screw[0].volume = 0f;
        snd_screw[0].clip = sound_go;     // (0)AudioSource
        snd_screw[0].loop = true;         // 繰り返す
        snd_screw[0].Play();         // 鳴らす


    }

    //---------------------------------------------------------
    // Update is called once per frame
    //---------------------------------------------------------
    void Update()
    {
        // Reset every frame and counted up only by the forward keys below.
        sound_flg = 0;  //0なのですべての if文が判定されたとしたらここで0がされた意味なく、エンジンはとまる。

        //---移動速度制限 --------------------
        if (15 < RB_A.velocity.magnitude)   // 速度 >> 速度ベクトルの大きさの取得.
        {
            // Above 15 the speed is clamped to 15, and no thrust is added this frame.
            RB_A.velocity = RB_A.velocity.normalized * 15f; // 速度を制限(ベクトルの方向はそのままで大きさを制限)。
        }
        else if (RB_A.velocity.magnitude == 0)
        {
            // From rest, a small push of 30 times the axis gets the body moving.
            RB_A.AddForce(transform.forward.normalized * 30f * Input.GetAxis("Vertical"), ForceMode.Force);
        }
        else if (8 > RB_A.velocity.magnitude)
        {
            // Any nonzero speed under 8 is raised to 8, and thrust then scales with that speed;
            // for example, 8 times 1500 times an axis value of 1 gives 12000.
            RB_A.velocity = RB_A.velocity.normalized * 8f; // 速度を制限(ベクトルの方向はそのままで大きさを制限)。
            RB_A.AddForce(transform.forward * RB_A.velocity.magnitude * 1500f * Input.GetAxis("Vertical"), ForceMode.Force); // 前後移動
        }
        else
        {
            // From 8 to 15 the thrust factor rises to 4200 per unit of speed.
            RB_A.AddForce(transform.forward * RB_A.velocity.magnitude * 4200f * Input.GetAxis("Vertical"), ForceMode.Force); // 前後移動

        }

        // Holding s or the down arrow reverses the turn sign. Turning is 7 degrees per second per
        // unit of the Horizontal axis.
        if (Input.GetKey("s"))   // 操作がsなら
        {
            transform.rotation *= Quaternion.AngleAxis(Input.GetAxis("Horizontal") * -7f * Time.deltaTime, new Vector3(0f, 1f, 0f));

        }
        else if (Input.GetKey(KeyCode.DownArrow))   // 方向キーの下が押されたら
        {
            transform.rotation *= Quaternion.AngleAxis(Input.GetAxis("Horizontal") * -7f * Time.deltaTime, new Vector3(0f, 1f, 0f));
        }
        else
        {
            transform.rotation *= Quaternion.AngleAxis(Input.GetAxis("Horizontal") * 7f * Time.deltaTime, new Vector3(0f, 1f, 0f));
        }

        if (Input.GetKey("w"))   // 操作がwなら
        {
            sound_flg++;
        }
        else if (Input.GetKey(KeyCode.UpArrow))   // 方向キーの上が押されたら
        {
            sound_flg++;
        }

        if( sound_flg == 0 )
        {
            if( snd_screw[0].volume > 0f ) //徐々にモータ音を小さく。
            {
                // Fades out at 1/1.3 per second, so dropping from 0.7 to silence takes about 0.9
                // seconds.
                snd_screw[0].volume -= Time.deltaTime / (buff_fade_time + 1f);

            }

        }
        else
        {
            if( snd_screw[0].volume < 0.7f ) //徐々にモータ音を大きく。
            {
                // Fades in at 1/1.075 per second, reaching 0.7 from silence in about 0.75 seconds.
                snd_screw[0].volume += Time.deltaTime / ((buff_fade_time / 4) + 1f);

            }

            // Restarts the motor clip if it has stopped, so holding a forward key always makes it
            // audible.
            if( ! snd_screw[0].isPlaying) //音ならす
            {
                snd_screw[0].Play();
            }

        }

    }

}
