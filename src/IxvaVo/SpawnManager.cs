using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Holds the spawnable objects and starts the user spawner.
    /// </summary>
    public class SpawnManager : MonoBehaviour
    {
        public GameWorldObjectsDataBase GameObjectsDataBaseTemplate;
        public User_Spawner_Handler user_Spawner_Handler;

        public void Set_Default_Values()
        {
            user_Spawner_Handler._Start();
        }
    }
}
