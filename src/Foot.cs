/// <summary>
/// Body and ability data; it holds no fields yet.
/// </summary>
[System.Serializable]
public struct Foot
{
}
