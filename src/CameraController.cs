using UnityEngine;

namespace InGameItems
{
    public class CameraController : MonoBehaviour
    {
        public GameObject MirrorCamera { get { throw new System.NotImplementedException(); } }

        public void Init(CarController player)
        {
        }
    }
}
