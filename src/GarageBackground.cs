using UnityEngine;

public class GarageBackground : MonoBehaviour
{
    public void moveLeft()
    {
    }
}
