using System.Collections.Generic;

namespace IxvaVo
{
    /// <summary>
    /// The patches installed for one game version.
    /// </summary>
    [System.Serializable]
    public class GameUpdate
    {
        public string Version;
        public List<string> Patches = new List<string>();
    }
}
