// Stand-in for the Google Play Games Services player stats segments.
public enum ePlayerStatType
{
    lowNPSpenders,
    highNPSpenders,
    nonSpenders
}
