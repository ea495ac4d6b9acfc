/// <summary>
/// Road settings, parsed by name from a story level line's last field.
/// </summary>
public enum eRoadType
{
    bosque,
    campo,
    canyon,
    ciudad,
    tokio
}
