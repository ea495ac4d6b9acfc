using UnityEngine;

namespace InGameItems
{
    public class IACarController : MonoBehaviour
    {
    }
}
