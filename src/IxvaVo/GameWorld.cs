/*
 * Scene-wide singleton holding the game database, spawn manager and event system. The first
 * enabled instance becomes _Script and later ones disable themselves. Start copies the database
 * and user ID from the launcher and login singletons, or marks the world offline, then prepares
 * the spawn manager; FixedUpdate advances the game book while a database is set.
 */
using Dratelin_Network;
using Dratelin_Network.Utility;
using UnityEngine;

namespace IxvaVo
{
    public class GameWorld :MonoBehaviour
    {

        public static GameWorld _Script;
        public GameWorld_Dictionaries DataBase;
        public SpawnManager spawnManager;
        public GameWorldEventSystem gameWorldEventSystem;
        private void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                enabled = false;
            }
        }
        /// <summary>
        /// Stays Offline_Player without a login client; User_Spawner_Handler spawns the offline
        /// player under this ID.
        /// </summary>
        public string DeviceUserID="Offline_Player";
       
        public bool isOffline{ get; set; }
        private void Start()
        {
            if (LoginClient._Script != null)
            {

                DataBase = Launcher_Update_Manager._Script.gameWorld_Dictionaries;
                DeviceUserID = LoginClient._Script.CurrentUser_UniqueID;
            }
            else
            {
                isOffline = true;
            }


            spawnManager.Set_Default_Values();
        }

        private void FixedUpdate()
        {
            if (DataBase != null)
            {
                DataBase.NeverRage_Game_Book.Update();

            }
        }

    }
}
