using UnityEngine;

public class UiFadeout : MonoBehaviour
{
    public void Init()
    {
    }
}
