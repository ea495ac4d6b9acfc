/// <summary>
/// Six phases of a run, from none through countdown to showrevive.
/// </summary>
public enum eGameState
{
    none,
    countdown,
    play,
    pause,
    end,
    showrevive
}
