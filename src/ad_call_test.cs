using UnityEngine;

public class ad_call_test : MonoBehaviour
{
    GameObject GO_A;

    admob_add admob_add;



    // Use this for initialization
    void Start()
    {

        // Requires a scene object named admob_test with admob_add, or Start throws.
        GO_A = GameObject.Find ("admob_test");
        admob_add = GO_A.GetComponent<admob_add>();

        admob_add.call_add(0);

    } // Start()


    // Update is called once per frame
    void Update()
    {
    }

}
