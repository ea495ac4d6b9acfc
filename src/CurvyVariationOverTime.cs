using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// Keeps what the road's curve is varied with: the target and the time since Reset. The road
    /// is not drawn in this program, so the curve itself is not part of it.
    /// </summary>
    public class CurvyVariationOverTime : MonoBehaviour
    {
        private GameObject _target;
        private float _time;

        public GameObject Target { set { _target = value; } }

        public void Reset()
        {
            _time = 0f;
        }

        void Update()
        {
            _time += Time.deltaTime;
        }
    }
}
