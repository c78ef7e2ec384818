using System.Collections.Generic;
using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// The spawnable objects: the player prefab, its pool of reusable players, and the camera
    /// holder prefab.
    /// </summary>
    [CreateAssetMenu(fileName = "GameWorldObjectsDataBase", menuName = "Template/GameWorldObjectsDataBase")]
    public class GameWorldObjectsDataBase : ScriptableObject
    {
        public GameObject globalUserPrefab;
        public Queue<GameObject> globalUserPrefab_SpawnPool = new Queue<GameObject>();
        public GameObject NetworkCamera;
    }
}
