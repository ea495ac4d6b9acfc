/*
 * Fills the game-over standings: Start caches the race positions and hides every row, then each
 * frame Update shows a row for each racer marked finished, so rows appear as racers finish.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiGameOver_PositionsTable : MonoBehaviour
{
    [SerializeField]
    UiGameOver_PositionsTable_Item[] PositionIndicatorList;

    List<BikeRaceInfo> _positionsInfoList;
    int _lastIndicatorIndex = 0;

    void Start () 
    {
        _positionsInfoList = Game.Instance.GetPositionsTable();

        foreach (UiGameOver_PositionsTable_Item item in PositionIndicatorList)
        {
            item.gameObject.SetActive(false);
        }
    }
	
	void Update () 
    {
        for (int i = 0; i < _positionsInfoList.Count; i++)
        {
            if(_positionsInfoList[i].Finish)
            {
                // Position is 1-based: position 1 fills the first row, and it must stay within the
                // row array.
                int index = _positionsInfoList[i].Position - 1;                
                PositionIndicatorList[index].ShowInfo(_positionsInfoList[i].Flag, _positionsInfoList[i].PlayerName,  _positionsInfoList[i].Time, _positionsInfoList[i].IsPlayer);
            }
        }
	}
}
