using UnityEngine;

namespace InGameItems
{
    public class CurvyVariationOverTime : MonoBehaviour
    {
        public GameObject Target { set { } }

        public void Reset()
        {
        }
    }
}
