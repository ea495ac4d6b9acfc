using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The matchmaking screen: searches for a random time between the two bounds, then goes on.
/// </summary>
public class UiSearchingPlayers : MonoBehaviour
{
    [SerializeField] private Text _searching;

    public void SetProperties(float minTime, float maxTime, System.Action onFinished)
    {
        StartCoroutine(iSearch(Random.Range(minTime, maxTime), onFinished));
    }

    private IEnumerator iSearch(float time, System.Action onFinished)
    {
        _searching.text = "Searching players...";
        yield return new WaitForSeconds(time);
        onFinished();
    }
}
