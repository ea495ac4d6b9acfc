using UnityEngine;

public class ButtonModeSelection : MonoBehaviour
{
    public void selectButton(bool selected)
    {
    }
}
