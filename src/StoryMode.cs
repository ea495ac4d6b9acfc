using UnityEngine;

public class StoryMode : MonoBehaviour
{
    public StoryModeLevel GetStoryLevel()
    {
        throw new System.NotImplementedException();
    }

    public StoryModeLevel GetStoryLevel(int level)
    {
        throw new System.NotImplementedException();
    }

    public int GetLevelsCount()
    {
        throw new System.NotImplementedException();
    }

    public int GetLastLevelAvailable()
    {
        throw new System.NotImplementedException();
    }

    public void SetLevel(int level)
    {
    }

    public void SetLevelStateFinished()
    {
    }

    public float GetProgress()
    {
        throw new System.NotImplementedException();
    }
}
