namespace IxvaVo.GameContent
{
    /// <summary>
    /// A chapter of the game book; it holds no fields yet.
    /// </summary>
    [System.Serializable]
    public struct Chapter
    {
    }
}
