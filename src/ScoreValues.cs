/// <summary>
/// A run's result split by what earned it; ScoresManager gives one for the score and one for the
/// coins.
/// </summary>
public class ScoreValues
{
    public int Total
    {
        get { return StoryLevelReward + WinRace + Checkpoints + Distance + BadDirectionSeconds + HighSpeedSeconds + Overtakes + Weather; }
    }

    public int StoryLevelReward { get; internal set; }
    public int WinRace { get; internal set; }
    public int Checkpoints { get; internal set; }
    public int Distance { get; internal set; }
    public int BadDirectionSeconds { get; internal set; }
    public int HighSpeedSeconds { get; internal set; }
    public int Overtakes { get; internal set; }
    public int Weather { get; internal set; }
}
