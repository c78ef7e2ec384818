namespace IxvaVo
{
    /// <summary>
    /// Jump ability slot; it holds no data yet.
    /// </summary>
    [System.Serializable]
    public struct Ability_Jump
    {
    }
}
