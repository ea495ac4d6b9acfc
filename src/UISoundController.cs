public class UISoundController
{
    public static UISoundController Instance { get { throw new System.NotImplementedException(); } }

    public void playButtonSound()
    {
    }

    public void playScrollSound()
    {
    }
}
