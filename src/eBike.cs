/// <summary>
/// Four bike models, numbered 0 to 3 in listed order.
/// </summary>
public enum eBike
{
    BmwR1200,
    HondaCbr600,
    KawasakiZx10,
    DucatiPanigale
}
