using System.Collections.Generic;
using UnityEngine;

namespace InGameItems
{
    public class BikeRaceInfoController : MonoBehaviour
    {
        public void Init(Vector3 checkpointPosition)
        {
        }

        public List<BikeRaceInfo> GetBikeRaceInfo()
        {
            throw new System.NotImplementedException();
        }
    }
}
