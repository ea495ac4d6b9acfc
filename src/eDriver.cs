/// <summary>
/// Three drivers by name, numbered 0 to 2 in listed order.
/// </summary>
public enum eDriver
{
    Alex,
    Sam,
    Kim
}
