/// <summary>
/// Pop-up kinds; UIGenericPopUp shows its warning icon only for Warning.
/// </summary>
public enum ePopUpType
{
    Notification,
    Warning
}
