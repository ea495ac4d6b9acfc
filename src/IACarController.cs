using UnityEngine;

namespace InGameItems
{
    /// <summary>
    /// Marks a traffic car; IACarSpawner makes it and moves it by its Rigidbody.
    /// </summary>
    public class IACarController : MonoBehaviour
    {
    }
}
