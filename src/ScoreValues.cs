public class ScoreValues
{
    public int Total { get { throw new System.NotImplementedException(); } }
    public int StoryLevelReward { get { throw new System.NotImplementedException(); } }
    public int WinRace { get { throw new System.NotImplementedException(); } }
    public int Checkpoints { get { throw new System.NotImplementedException(); } }
    public int Distance { get { throw new System.NotImplementedException(); } }
    public int BadDirectionSeconds { get { throw new System.NotImplementedException(); } }
    public int HighSpeedSeconds { get { throw new System.NotImplementedException(); } }
    public int Overtakes { get { throw new System.NotImplementedException(); } }
    public int Weather { get { throw new System.NotImplementedException(); } }
}
