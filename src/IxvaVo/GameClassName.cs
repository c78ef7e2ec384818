namespace IxvaVo
{
    /// <summary>
    /// None is 0, so a character with no class set can be told apart (it defaults to Barbarian).
    /// </summary>
    public enum GameClassName
    {
        None = 0,
        Barbarian,
        Bard,
        Cleric,
        Druid,
        Fighter,
        Monk,
        Paladin,
        Ranger,
        Rogue,
        Sorcerer,
        Warlock,
        Wizard
    }
}
