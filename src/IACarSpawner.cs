using System.Collections.Generic;
using classnames.EventNames;
using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// Traffic: cars placed ahead of the player from TrafficSeed (the same seed gives the same
    /// traffic), in lanes 0..2 going +z slower than the player and, in TwoWay, in the oncoming
    /// lanes -1 and -2 going -z. Cars far behind are removed; each car the player passes while
    /// playing is an overtake. Each checkpoint adds Game.CheckpointIACarsIncrement riders: cars
    /// that, once far behind, are placed ahead again, for the rest of the run.
    /// </summary>
    public class IACarSpawner : MonoBehaviour
    {
        /// <summary>Traffic is placed up to this many metres ahead of the player.</summary>
        [SerializeField] private float _aheadDistance = 400f;
        [SerializeField] private float _behindDistance = 50f;

        private CarController _player;
        private bool _twoWay;
        private System.Random _random;
        private float _nextZ;
        private readonly List<GameObject> _cars = new List<GameObject>();
        private readonly List<GameObject> _passed = new List<GameObject>();
        private readonly List<GameObject> _riders = new List<GameObject>();
        private int _ridersCount;

        public int TrafficSeed { get; set; }

        public void Init(CarController player, eGameMode gameMode, eRaceMode raceMode, eBikeCategory category)
        {
            foreach (GameObject car in _cars)
            {
                Destroy(car);
            }
            _cars.Clear();
            _passed.Clear();
            _riders.Clear();
            _ridersCount = 0;

            _player = player;
            _twoWay = gameMode == eGameMode.TwoWay;
            _random = new System.Random(TrafficSeed);
            _nextZ = player.transform.position.z + _behindDistance;
        }

        void Awake()
        {
            GameMessenger.AddListener(GameMessageType.checkpoint, onCheckpoint);
        }

        void OnDestroy()
        {
            GameMessenger.RemoveListener(GameMessageType.checkpoint, onCheckpoint);
        }

        void onCheckpoint()
        {
            _ridersCount += Game.Instance.CheckpointIACarsIncrement;
        }

        public void SetPlayer(CarController player)
        {
            _player = player;
        }

        public void DeleteNearCars(int distance)
        {
            foreach (GameObject car in _cars.ToArray())
            {
                if (System.Math.Abs(car.transform.position.z - _player.transform.position.z) < distance)
                {
                    Remove(car);
                }
            }
        }

        public void SetNotCollided()
        {
            _player.Collided = false;
        }

        void Update()
        {
            if (_player == null)
            {
                return;
            }

            float playerZ = _player.transform.position.z;
            while (_nextZ < playerZ + _aheadDistance)
            {
                Spawn();
            }

            foreach (GameObject car in _cars.ToArray())
            {
                float z = car.transform.position.z;
                if (z < playerZ && !_passed.Contains(car))
                {
                    _passed.Add(car);
                    if (Game.Instance.getGameState() == eGameState.play)
                    {
                        ScoresManager.Instance.AddOvertake();
                    }
                }
                if (z < playerZ - _behindDistance && (_riders.Contains(car) || _riders.Count < _ridersCount))
                {
                    if (!_riders.Contains(car)) _riders.Add(car);
                    _passed.Remove(car);
                    car.transform.position = new Vector3(car.transform.position.x, 0f, playerZ + _aheadDistance);
                }
                else if (z < playerZ - _behindDistance)
                {
                    Remove(car);
                }
            }
        }

        /// <summary>
        /// One car at _nextZ: lane and speed (60 to 120 km/h) from the seeded random.
        /// </summary>
        private void Spawn()
        {
            int lane = _random.Next(_twoWay ? -2 : 0, 3);
            float speed = _random.Next(60, 121) / 3.6f;

            GameObject car = new GameObject("IACar");
            car.AddComponent<IACarController>();
            car.AddComponent<Collider>();
            car.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, lane < 0 ? -speed : speed);
            car.transform.position = new Vector3(lane * 3f, 0f, _nextZ);
            _cars.Add(car);

            _nextZ += _random.Next(30, 81);
        }

        private void Remove(GameObject car)
        {
            _cars.Remove(car);
            _passed.Remove(car);
            _riders.Remove(car);
            Destroy(car);
        }
    }
}
