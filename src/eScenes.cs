/// <summary>
/// The three scenes, from the initial one to the in-game one.
/// </summary>
public enum eScenes
{
    SceneInit,
    SceneMenu,
    SceneInGame
}
