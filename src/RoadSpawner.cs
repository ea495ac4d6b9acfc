using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// The road under the bikes. Without road pieces in this program it only keeps what Game
    /// gives it.
    /// </summary>
    public class RoadSpawner : MonoBehaviour
    {
        private GameObject _playerBike;
        private GameObject _iaRaceBike;
        private bool _raceMode;

        public GameObject PlayerBike { set { _playerBike = value; } }

        public GameObject IARaceBike { set { _iaRaceBike = value; } }

        public bool RaceMode { set { _raceMode = value; } }

        public void Init()
        {
        }
    }
}
