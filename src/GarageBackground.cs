using UnityEngine;

/// <summary>
/// The menu's garage backdrop, moved a step sideways as the menu screens change.
/// </summary>
public class GarageBackground : MonoBehaviour
{
    [SerializeField] private float _stepWidth = 10f;

    public void moveLeft()
    {
        transform.localPosition = transform.localPosition + new Vector3(-_stepWidth, 0f, 0f);
    }
}
