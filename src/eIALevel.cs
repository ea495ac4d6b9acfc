/// <summary>
/// Four levels named Easy to Extreme, numbered 0 to 3.
/// </summary>
public enum eIALevel
{
    Easy,
    Normal,
    Hard,
    Extreme
}
