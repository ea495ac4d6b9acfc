/// <summary>
/// Opponent bike tiers; StoryModeLevel parses them by name from level lines.
/// </summary>
public enum eBikeCategory
{
    initial,
    bronze,
    silver,
    gold
}
