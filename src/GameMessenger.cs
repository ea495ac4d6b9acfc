using System;
using System.Collections.Generic;

namespace classnames.EventNames
{
    /// <summary>
    /// Static lists of parameterless listeners per message type.
    /// </summary>
    public static class GameMessenger
    {
        private static readonly Dictionary<GameMessageType, List<Action>> _listeners = new Dictionary<GameMessageType, List<Action>>();

        public static void AddListener(GameMessageType type, Action handler)
        {
            if (!_listeners.ContainsKey(type))
            {
                _listeners[type] = new List<Action>();
            }
            _listeners[type].Add(handler);
        }

        public static void RemoveListener(GameMessageType type, Action handler)
        {
            if (_listeners.ContainsKey(type))
            {
                _listeners[type].Remove(handler);
            }
        }

        /// <summary>
        /// Calls a copy of the list, so a listener may add or remove listeners while it runs.
        /// </summary>
        public static void Broadcast(GameMessageType type)
        {
            if (_listeners.ContainsKey(type))
            {
                foreach (Action handler in _listeners[type].ToArray())
                {
                    handler();
                }
            }
        }
    }
}
