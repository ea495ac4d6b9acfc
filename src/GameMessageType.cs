/*
 * The message kinds that GameMessenger keys its listener lists on.
 */
namespace classnames.EventNames
{
    public enum GameMessageType
    {
        checkpoint,
        initIngame,
        winrace,
        winnightrace,
        finishStoryLevel,
        endIngame
    }
}
