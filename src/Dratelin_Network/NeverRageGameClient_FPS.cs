namespace Dratelin_Network
{
    /// <summary>
    /// Frame rate the client runs its input ticks for.
    /// </summary>
    public enum NeverRageGameClient_FPS
    {
        SixtyFPS
    }
}
