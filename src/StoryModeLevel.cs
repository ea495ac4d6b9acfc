public class StoryModeLevel
{
    public int Level { get { throw new System.NotImplementedException(); } }
    public eStoryLevelState State { get { throw new System.NotImplementedException(); } }
    public eGameMode GameMode { get { throw new System.NotImplementedException(); } }
    public int Distance { get { throw new System.NotImplementedException(); } }
    public float Time { get { throw new System.NotImplementedException(); } }
    public int Reward { get { throw new System.NotImplementedException(); } }
    public int RaceOpponentsCount { get { throw new System.NotImplementedException(); } }
    public eBikeCategory RaceOpponentsCategory { get { throw new System.NotImplementedException(); } }
    public eWeather Weather { get { throw new System.NotImplementedException(); } }
    public bool Night { get { throw new System.NotImplementedException(); } }
    public eRoadType RoadType { get { throw new System.NotImplementedException(); } }
}
