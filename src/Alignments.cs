/// <summary>
/// Three alignment values, numbered 0 for evil, 1 for good and 2 for neutral.
/// </summary>
public enum Alignments
{
    evil,
    good,
    neutral
}
