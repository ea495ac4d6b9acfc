using System;
using UnityEngine;

public class UIGenericPopUp : MonoBehaviour
{
    public void SetProperties(ePopUpType type, string title, string description, Action<bool> callback = null)
    {
    }
}
