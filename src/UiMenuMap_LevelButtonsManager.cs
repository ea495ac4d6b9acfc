/*
 * Builds the story level buttons on the map: one button per placeholder child of _PositionsParent,
 * in child order, up to the story's level count, numbered from 1. It also draws two lines through
 * the placeholders' local positions. One runs through the levels up to the last available or
 * finished level, the other from that level to the end, so the two lines meet there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class UiMenuMap_LevelButtonsManager : MonoBehaviour
{
    [SerializeField] private GameObject _buttonPrefab;
    [SerializeField] private Transform _PositionsParent;
    [SerializeField] private UILineRenderer _lineActiveLevels;
    [SerializeField] private UILineRenderer _lineInactiveLevels;
    private List<UiMenuMap_LevelButton> _ButtonList;

    public List<UiMenuMap_LevelButton> ButtonList
    {
        get
        {
            return _ButtonList;
        }
    }
    public void Init(bool forcedisabled)
    {
        _ButtonList = new List<UiMenuMap_LevelButton>();
        UiMenuMap_LevelButton _button;
        // _count is the next level number, starting at 1; placeholders beyond the level count are
        // skipped.
        int _count = 1;

        List<Vector2> _positionlist = new List<Vector2>();
        int _linestartbreak = 0;

        int _total = Main.Instance.StoryMode.GetLevelsCount();
        foreach (Transform _place in _PositionsParent)
        {
            if (_count <= _total)
            {
                // Each button is parented to its placeholder, at the placeholder's position and
                // rotation.
                GameObject button = Instantiate(_buttonPrefab, _place.position, _place.rotation, _place);
                button.SetActive(true);
                _button = button.GetComponent<UiMenuMap_LevelButton>();
                _ButtonList.Add(_button);
                StoryModeLevel _level = Main.Instance.StoryMode.GetStoryLevel(_count);
                _button.SetValues(_level, forcedisabled);

                _positionlist.Add(new Vector2(_place.localPosition.x, _place.localPosition.y));

                // Because levels go in order, this ends as the highest level that is available or
                // finished; levels 1–3 finished, 4 available and 5–8 disabled give 4.
                if (_level.State == eStoryLevelState.available || _level.State == eStoryLevelState.finished)
                    _linestartbreak = _count;

                _count++;
            }
        }
        // The active line takes the first _linestartbreak points, so a break of 4 covers levels
        // 1–4.
        _lineActiveLevels.Points = _positionlist.GetRange(0, _linestartbreak).ToArray();
        _lineActiveLevels.transform.localPosition = Vector3.one * 50;

        // The inactive line starts at index _linestartbreak - 1 so it shares that level's point;
        // with 8 points and a break of 4 it takes 5 points, indices 3–7.
        _lineInactiveLevels.Points = _positionlist.GetRange(_linestartbreak - 1, _positionlist.Count + 1 - _linestartbreak).ToArray();
        _lineInactiveLevels.transform.localPosition = Vector3.one * 50;
    }

}
