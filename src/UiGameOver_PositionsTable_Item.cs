/*
 * One standings row that becomes visible and shows a racer's flag, name and time, with a glow
 * marking the local player.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiGameOver_PositionsTable_Item : MonoBehaviour
{
    [SerializeField]
    Text _name;

    [SerializeField]
    Text _time;

    [SerializeField]
    Image _flag;

    [SerializeField]
    GameObject _playerGlow;

	void Update () 
    {

    }

    public void SetInfo( Sprite flag, string name, float time )
    {
        
    }

    public void ShowInfo( Sprite flag, string name, float time, bool isplayer )
    {
        gameObject.SetActive(true);

        _flag.sprite = flag;
        _name.text = name;

        // Two decimals plus a seconds suffix, e.g. 12.345 becomes 12.35s.
        _time.text = time.ToString("n2") + "s";

        _playerGlow.SetActive(isplayer);
    }
}
