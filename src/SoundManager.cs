public class SoundManager
{
    public static SoundManager Instance { get { throw new System.NotImplementedException(); } }
    public UISoundController UiSoundController { get { throw new System.NotImplementedException(); } }

    public void Init()
    {
    }

    public void setInGameMusic(bool ingame)
    {
    }

    public void stopAllSound()
    {
    }

    public void playAllSound()
    {
    }
}
