/// <summary>
/// Saved in PlayerPrefs as 0 to 2: reordering changes saved progress.
/// </summary>
public enum eStoryLevelState
{
    disabled,
    available,
    finished
}
