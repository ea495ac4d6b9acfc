// Stand-in for a player of a challenge of the challenges web service.
public class ChallengePlayer
{
    public PlayerIdCollection PlayerIdCollection { get; } = new PlayerIdCollection();
}
