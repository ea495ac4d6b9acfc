using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The countdown before play: shows each tick.
/// </summary>
public class UiCountDown : MonoBehaviour
{
    [SerializeField] private Text _countText;

    public void setCount(int count)
    {
        _countText.text = count.ToString();
    }
}
