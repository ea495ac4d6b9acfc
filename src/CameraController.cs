using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// The main camera: follows the player's bike along the road.
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        [SerializeField] private GameObject _mirrorCamera;

        private CarController _player;

        public GameObject MirrorCamera { get { return _mirrorCamera; } }

        public void Init(CarController player)
        {
            _player = player;
        }

        void Update()
        {
            if (_player != null)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, _player.transform.position.z);
            }
        }
    }
}
