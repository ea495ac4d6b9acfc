using UnityEngine;

public class LightmapReferences : MonoBehaviour
{
    public static LightmapReferences Instance { get { throw new System.NotImplementedException(); } }
}
