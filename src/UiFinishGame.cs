using UnityEngine;

/// <summary>
/// The screen shown when a run ends, before the revive offer or the results.
/// </summary>
public class UiFinishGame : MonoBehaviour
{
}
