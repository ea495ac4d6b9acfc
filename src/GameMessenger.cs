using System;

namespace classnames.EventNames
{
    public static class GameMessenger
    {
        public static void AddListener(GameMessageType type, Action handler)
        {
        }

        public static void RemoveListener(GameMessageType type, Action handler)
        {
        }

        public static void Broadcast(GameMessageType type)
        {
        }
    }
}
