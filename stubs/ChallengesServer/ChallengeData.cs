// Stand-in for a challenge record of the challenges web service.
public class ChallengeData
{
    public ChallengePlayer Player1 { get; } = new ChallengePlayer();
}
