using System.Collections.Generic;
using IxvaVo.GameContent;
using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// The world's data asset: live users and NPCs by ID, saved identity data, the installed
    /// version and its updates, and the game book.
    /// </summary>
    [CreateAssetMenu(fileName = "GameWorld_Dictionaries", menuName = "Template/GameWorld_Dictionaries")]
    public class GameWorld_Dictionaries : ScriptableObject
    {
        public Dictionary<string, Entity> GameWorld_UsersEntities_Dictionary = new Dictionary<string, Entity>();
        public Dictionary<string, Entity> GameWorld_NPCEntities_Dictionary = new Dictionary<string, Entity>();
        public List<Entity_Identity_Data> Saved_Entity_Identity_Data = new List<Entity_Identity_Data>();
        public string Current_Update_Version;
        public Dictionary<string, GameUpdate> gameUpdates = new Dictionary<string, GameUpdate>();
        public GameBook NeverRage_Game_Book;
    }
}
