using UnityEngine;

/// <summary>
/// Keeps whether the fade from black that starts a run is on (Init). The screen is not drawn in
/// this program, so the fade itself is not part of it.
/// </summary>
public class UiFadeout : MonoBehaviour
{
    private bool _fading;

    public void Init()
    {
        _fading = true;
    }
}
