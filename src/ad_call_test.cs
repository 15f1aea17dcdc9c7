using UnityEngine;

public class ad_call_test : MonoBehaviour
{
    GameObject GO_A;

    GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;



    // Use this for initialization
    void Start()
    {

        // Requires a scene object named admob_test with GoogleMobileAdsDemoScript, or Start
        // throws.
        GO_A = GameObject.Find ("admob_test");
        GoogleMobileAdsDemoScript = GO_A.GetComponent<GoogleMobileAdsDemoScript>();

        GoogleMobileAdsDemoScript.call_add(0);

    } // Start()


    // Update is called once per frame
    void Update()
    {
    }

}
