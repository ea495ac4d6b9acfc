using UnityEngine;

/// <summary>
/// The fade from black when a run starts.
/// </summary>
public class UiFadeout : MonoBehaviour
{
    private bool _fading;

    public void Init()
    {
        _fading = true;
    }
}
