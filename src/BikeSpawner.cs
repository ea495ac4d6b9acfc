using System.Collections.Generic;
using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// Makes the bikes of a run from the bike prefabs: the player's (one at a time), AI and ghost
    /// opponents. Lane n sits at x = n * 3.
    /// </summary>
    public class BikeSpawner : MonoBehaviour
    {
        private GameObject _playerBike;
        private readonly List<GameObject> _opponents = new List<GameObject>();

        public void DestroyIABikes()
        {
            foreach (GameObject bike in _opponents)
            {
                Destroy(bike);
            }
            _opponents.Clear();
        }

        public GameObject SpawnIABike(int lane)
        {
            GameObject bike = Spawn(Configuration.Instance.Bike.GetBike(), LanePosition(lane));
            bike.GetComponent<CarController>().IA = true;
            _opponents.Add(bike);
            return bike;
        }

        public GameObject SpawnGhostBike(GhostBike ghost, int lane)
        {
            GameObject bike = Spawn(ghost.Bike, LanePosition(lane));
            bike.GetComponent<CarController>().Ghost = ghost;
            _opponents.Add(bike);
            return bike;
        }

        public GameObject SpawnPlayerBike(eBike bike, int lane)
        {
            return SpawnPlayerBike(bike, LanePosition(lane));
        }

        /// <summary>
        /// Replaces the previous player bike, if any (revive, restart).
        /// </summary>
        public GameObject SpawnPlayerBike(eBike bike, Vector3 position)
        {
            if (_playerBike != null)
            {
                Destroy(_playerBike);
            }
            _playerBike = Spawn(bike, position);
            return _playerBike;
        }

        private Vector3 LanePosition(int lane)
        {
            return new Vector3(lane * 3f, 0f, 0f);
        }

        private GameObject Spawn(eBike bike, Vector3 position)
        {
            GameObject go = Instantiate(PrefabsList.Instance.getBike(bike), position, Quaternion.identity, null);
            go.SetActive(true);
            return go;
        }
    }
}
