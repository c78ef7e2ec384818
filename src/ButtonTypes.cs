/// <summary>
/// Button roles: NotDefined is explicitly 0, so Previous is 1 and Next is 2.
/// </summary>
public enum ButtonTypes
{
    NotDefined = 0,
    Previous,
    Next
}
