using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>
    /// Flips flg_dbl_tap between 0 and 1 on each double tap.
    /// </summary>
    public class DemoScript : MonoBehaviour
    {
        public static int flg_dbl_tap = 0;

        void Update()
        {
            foreach (Touch t in Input.touches)
            {
                // A double tap is a touch that begins as the second tap.
                if (t.phase == TouchPhase.Began && t.tapCount == 2)
                {
                    flg_dbl_tap = 1 - flg_dbl_tap;
                }
            }
        }
    }
}
