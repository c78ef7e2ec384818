namespace IxvaVo
{
    /// <summary>
    /// A character's identity and where its body and soul are.
    /// </summary>
    [System.Serializable]
    public struct Character_Constructor_Class
    {
        public Character_Identity_Template_Class Identity;
        public Game_World_Location_Constructor_Class GameWorld_Location;
    }
}
