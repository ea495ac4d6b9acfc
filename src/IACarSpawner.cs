using UnityEngine;

namespace InGameItems
{
    public class IACarSpawner : MonoBehaviour
    {
        public int TrafficSeed { get { throw new System.NotImplementedException(); } set { } }

        public void Init(CarController player, eGameMode gameMode, eRaceMode raceMode, eBikeCategory category)
        {
        }

        public void SetPlayer(CarController player)
        {
        }

        public void DeleteNearCars(int distance)
        {
        }

        public void SetNotCollided()
        {
        }
    }
}
