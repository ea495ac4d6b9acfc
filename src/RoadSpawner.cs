using UnityEngine;

namespace InGameItems
{
    public class RoadSpawner : MonoBehaviour
    {
        public GameObject PlayerBike { set { } }
        public GameObject IARaceBike { set { } }
        public bool RaceMode { set { } }

        public void Init()
        {
        }
    }
}
