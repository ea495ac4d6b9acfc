/*
 * Fills one leaderboard row's texts from the given values and shows the first-place mark only when
 * first is true.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One leaderboard row; the first row is marked.
/// </summary>
public class LeaderboardContainer : MonoBehaviour
{
    [SerializeField] private Text _rank;
    [SerializeField] private Text _name;
    [SerializeField] private Text _points;
    [SerializeField] private GameObject _firstMark;

    public void setInformation(string name, long points, int rank, bool first)
    {
        _rank.text = rank.ToString();
        _name.text = name;
        // The n0 format adds group separators, so 12345 shows as 12,345 in an English culture.
        _points.text = points.ToString("n0");
        _firstMark.SetActive(first);
    }
}
