using System.Collections.Generic;
using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// Ranks the racers each frame: finished before unfinished, earlier finish first, unfinished
    /// by distance to the finish; notes each racer's finish and its time. The list keeps its
    /// identity, so a holder of it sees the updates.
    /// </summary>
    public class BikeRaceInfoController : MonoBehaviour
    {
        [SerializeField] private Sprite _flag;

        private readonly List<BikeRaceInfo> _racers = new List<BikeRaceInfo>();
        private float _finishZ;

        public void Init(Vector3 checkpointPosition)
        {
            _finishZ = checkpointPosition.z;
            _racers.Clear();
            Add(Game.Instance.getPlayerBikeController(), true, Configuration.Instance.GetPlayerName());
            foreach (CarController bike in Game.Instance.getOpponentBikeController())
            {
                Add(bike, false, bike.Ghost != null ? bike.Ghost.PlayerName : "AI");
            }
            Rank();
        }

        public List<BikeRaceInfo> GetBikeRaceInfo()
        {
            return _racers;
        }

        void Update()
        {
            foreach (BikeRaceInfo racer in _racers)
            {
                if (!racer.Finish && racer.Bike.transform.position.z >= _finishZ)
                {
                    racer.Finish = true;
                    racer.Time = Game.Instance.Timer;
                }
            }
            Rank();
        }

        private void Add(CarController bike, bool isPlayer, string name)
        {
            _racers.Add(new BikeRaceInfo { Bike = bike, IsPlayer = isPlayer, PlayerName = name, Flag = _flag });
        }

        private void Rank()
        {
            _racers.Sort(Compare);
            for (int i = 0; i < _racers.Count; i++)
            {
                _racers[i].Position = i + 1;
            }
        }

        private int Compare(BikeRaceInfo a, BikeRaceInfo b)
        {
            if (a.Finish != b.Finish)
            {
                return a.Finish ? -1 : 1;
            }
            if (a.Finish)
            {
                return a.Time.CompareTo(b.Time);
            }
            return b.Bike.transform.position.z.CompareTo(a.Bike.transform.position.z);
        }
    }
}
