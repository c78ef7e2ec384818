/// <summary>
/// Body and ability data; it holds no fields yet.
/// </summary>
[System.Serializable]
public struct Damage_Type_Stats_Template_Class
{
}
