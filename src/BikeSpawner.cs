using UnityEngine;

namespace InGameItems
{
    public class BikeSpawner : MonoBehaviour
    {
        public void DestroyIABikes()
        {
        }

        public GameObject SpawnIABike(int lane)
        {
            throw new System.NotImplementedException();
        }

        public GameObject SpawnGhostBike(GhostBike ghost, int lane)
        {
            throw new System.NotImplementedException();
        }

        public GameObject SpawnPlayerBike(eBike bike, int lane)
        {
            throw new System.NotImplementedException();
        }

        public GameObject SpawnPlayerBike(eBike bike, Vector3 position)
        {
            throw new System.NotImplementedException();
        }
    }
}
