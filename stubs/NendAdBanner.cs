// Stand-in for the second ad SDK's banner component that fnc_nend_stop stops (see ../README.md).
// An ad service is not rebuilt: the banner only records whether it was paused and hidden.
using UnityEngine;

namespace NendUnityPlugin.AD
{
    public class NendAdBanner : MonoBehaviour
    {
        public bool paused { get; private set; }
        public bool hidden { get; private set; }

        public void Pause() => paused = true;
        public void Hide() => hidden = true;
    }
}
