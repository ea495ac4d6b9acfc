public enum eGameState
{
    countdown,
    play,
    pause,
    end,
    showrevive
}
