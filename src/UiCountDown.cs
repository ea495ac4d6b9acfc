using UnityEngine;

public class UiCountDown : MonoBehaviour
{
    public void setCount(int count)
    {
    }
}
