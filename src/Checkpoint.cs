using System.Collections.Generic;
using UnityEngine;
using classnames.EventNames;

namespace InGameItems
{
    /// <summary>
    /// The line the player rides to. Endless: each pass broadcasts checkpoint and moves the line
    /// further, by a gap that grows by Game.CheckpointDistanceIncrementMultiplicator each time.
    /// Race: the finish; the player's pass broadcasts checkpoint once, each opponent's pass calls
    /// Game.onOpponentFinishRace once.
    /// </summary>
    public class Checkpoint : MonoBehaviour
    {
        private CarController _player;
        private List<CarController> _opponents;
        private readonly List<CarController> _finishedOpponents = new List<CarController>();
        private bool _race;
        private bool _playerPassed;
        private float _gap;

        public Vector3 Position { get { return transform.position; } }

        public CarController PlayerBike { set { _player = value; } }

        public void Init(int distance, CarController player)
        {
            Init(distance, player, null);
        }

        public void Init(int distance, CarController player, List<CarController> opponents)
        {
            _player = player;
            _opponents = opponents;
            _race = opponents != null;
            _finishedOpponents.Clear();
            _playerPassed = false;
            _gap = distance;
            transform.position = new Vector3(0f, 0f, distance);
        }

        void Update()
        {
            if (_player != null && !_playerPassed && _player.transform.position.z >= Position.z)
            {
                if (_race)
                {
                    _playerPassed = true;
                }
                else
                {
                    _gap *= Game.Instance.CheckpointDistanceIncrementMultiplicator;
                    transform.position = new Vector3(0f, 0f, Position.z + _gap);
                }
                GameMessenger.Broadcast(GameMessageType.checkpoint);
            }

            if (_race)
            {
                foreach (CarController opponent in _opponents)
                {
                    if (!_finishedOpponents.Contains(opponent) && opponent.transform.position.z >= Position.z)
                    {
                        _finishedOpponents.Add(opponent);
                        Game.Instance.onOpponentFinishRace();
                    }
                }
            }
        }
    }
}
