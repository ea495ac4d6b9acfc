using System;
using UnityEngine;

public class UiSearchingPlayers : MonoBehaviour
{
    public void SetProperties(float minTime, float maxTime, Action onFinished)
    {
    }
}
