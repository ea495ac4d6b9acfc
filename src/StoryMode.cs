using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The story levels from Resources/StoryLevels, the level being played and the progress.
/// Finishing a level opens the next one.
/// </summary>
public class StoryMode : MonoBehaviour
{
    private List<StoryModeLevel> _levels = new List<StoryModeLevel>();
    private int _level = 1;

    void Awake()
    {
        foreach (string line in Resources.Load<TextAsset>("StoryLevels").text.Split('\n'))
        {
            if (line.Trim().Length > 0)
                _levels.Add(new StoryModeLevel(line));
        }
    }

    public StoryModeLevel GetStoryLevel()
    {
        return GetStoryLevel(_level);
    }

    public StoryModeLevel GetStoryLevel(int level)
    {
        return _levels[level - 1];
    }

    public int GetLevelsCount()
    {
        return _levels.Count;
    }

    /// <summary>
    /// The highest level that is not disabled: the open one, or the last when all are finished.
    /// </summary>
    public int GetLastLevelAvailable()
    {
        int last = 1;
        foreach (StoryModeLevel level in _levels)
        {
            if (level.State != eStoryLevelState.disabled)
                last = level.Level;
        }
        return last;
    }

    public void SetLevel(int level)
    {
        _level = level;
    }

    /// <summary>
    /// Marks the current level finished and opens the next one, unless it is already open.
    /// </summary>
    public void SetLevelStateFinished()
    {
        PlayerPrefs.SetInt("story_level_" + _level, (int)eStoryLevelState.finished);
        if (_level < _levels.Count && GetStoryLevel(_level + 1).State == eStoryLevelState.disabled)
            PlayerPrefs.SetInt("story_level_" + (_level + 1), (int)eStoryLevelState.available);
    }

    /// <summary>
    /// Finished levels out of all, in whole percent.
    /// </summary>
    public float GetProgress()
    {
        int finished = 0;
        foreach (StoryModeLevel level in _levels)
        {
            if (level.State == eStoryLevelState.finished)
                finished++;
        }
        return finished * 100 / _levels.Count;
    }
}
