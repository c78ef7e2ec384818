namespace IxvaVo
{
    /// <summary>
    /// Who an entity is; TYPE is "USER" or "NPC". Shared by reference, so the device user and the
    /// login client see the same data.
    /// </summary>
    [System.Serializable]
    public class Entity_Identity_Data
    {
        public string ID;
        public string NAME;
        public string TYPE;
        public User_Status_Constructor_Class User_Status;
        public Character_Constructor_Class Character;
    }
}
