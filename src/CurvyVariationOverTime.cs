using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// Varies the road's curve over time around the target; Reset starts the variation again.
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
