// Stand-in for the local notifications scheduler plug-in: logs that it is set up.
using UnityEngine;

public class NotificationSchedduler
{
    public static NotificationSchedduler Instance { get; } = new NotificationSchedduler();

    public void Init()
    {
        Debug.Log("Notifications: scheduler set up");
    }
}
