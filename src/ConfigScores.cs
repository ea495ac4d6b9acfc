public class ConfigScores
{
    public void reportScore(int score)
    {
    }

    public int getHighScore()
    {
        throw new System.NotImplementedException();
    }

    public void setHighScore(int score)
    {
    }
}
