using System.Collections.Generic;
using UnityEngine;

namespace InGameItems
{
    public class Checkpoint : MonoBehaviour
    {
        public Vector3 Position { get { throw new System.NotImplementedException(); } }
        public CarController PlayerBike { set { } }

        public void Init(int distance, CarController player)
        {
        }

        public void Init(int distance, CarController player, List<CarController> opponents)
        {
        }
    }
}
