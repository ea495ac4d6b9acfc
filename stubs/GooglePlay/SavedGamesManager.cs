// Stand-in for the Google Play Games Services saved games component.
using UnityEngine;

public class SavedGamesManager : MonoBehaviour
{
}
