using UnityEngine;

/// <summary>
/// The in-game scene's lightmaps; Game waits for it before starting.
/// </summary>
public class LightmapReferences : MonoBehaviour
{
    public static LightmapReferences Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
