// Stand-in for the local notifications scheduler plug-in.
public class NotificationSchedduler
{
    public static NotificationSchedduler Instance { get { throw new System.NotImplementedException(); } }

    public void Init()
    {
    }
}
