/*
 * Persistent singleton that loads saved world data from PlayerPrefs on Start and then asks the
 * server over TCP to compare game versions. When the reply reports a major update, it starts
 * installing NPC updates and enables the play button. On quit it detaches its listeners and saves.
 * Saving merges the live NPC identity data into the saved identity list and stores
 * gameWorld_Dictionaries as JSON. Loading overwrites that object from the JSON and rebuilds NPC
 * dictionary entries from the saved records.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dratelin_Network;
using Dratelin_Network.Utility;


namespace IxvaVo
{
    public class Launcher_Update_Manager : MonoBehaviour
    {
        [System.Serializable]
        private class VersionPacket
        {
            /// <summary>
            /// Fixed event name sent with every version check; the reply is expected as
            /// GameClient_GameBook_Callback, which Tcp_Callback_Listener filters for.
            /// </summary>
            public string event_name = "GameClient_GameBook_Message";
            public string request = "";
            public string game_version = "";
            public List<string> patches = new List<string>();
        }

        public NPC_Update_Installer npc_Update_Installer;
        public GameWorld_Dictionaries gameWorld_Dictionaries;
        
       [ReadOnly_Utility, Tooltip("Id of Npc that is being updated")]
        public string currentUpdate_Target_ID;

        /// <summary>
        /// Instance registered by the singleton check; the first enabled instance keeps this slot.
        /// </summary>
        public static Launcher_Update_Manager _Script;
        [HideInInspector]  public Text launcherStatus_Text;


       
        /// <summary>
        /// Later instances destroy their own GameObject and return before DontDestroyOnLoad.
        /// Re-enabling the registered instance only repeats DontDestroyOnLoad.
        /// </summary>
        void Launcher_Update_Manager_SingleTon()
        {
            if(_Script == null)
            {
                _Script = this;
            }else if(_Script != this)
            {
                Debug.Log("Destroying LoginClient, theres one in the scene");
               Destroy(gameObject);
                return;
            }
            DontDestroyOnLoad(gameObject);
        }

        void OnEnable()
        {
            Launcher_Update_Manager_SingleTon();
        }

        void Start()
        {
            Check_GameVersion();
        }

      
      


      
        /// <summary>
        /// There is no await inside, so the method runs to completion synchronously, and the save
        /// started in OnApplicationQuit finishes within that call.
        /// </summary>
        public async void Save_Game_Data()
        {
            try
            {

                foreach (var item in gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary)
                {
                    bool isInside = false;

                    // A match is removed and the live identity data appended, which moves the
                    // record to the end. Saved [A,B] with live A becomes [B,A'], where A' is the
                    // current data. The scan then reaches A' again and replaces it with the same
                    // data, leaving the same result.
                    for (int i = 0; i < gameWorld_Dictionaries.Saved_Entity_Identity_Data.Count; i++)
                    {

                        if (gameWorld_Dictionaries.Saved_Entity_Identity_Data[i].ID == item.Key)
                        {
                            isInside = true;
                            string id = gameWorld_Dictionaries.Saved_Entity_Identity_Data[i].ID;
                            gameWorld_Dictionaries.Saved_Entity_Identity_Data.RemoveAt(i);
                            gameWorld_Dictionaries.Saved_Entity_Identity_Data.Add(gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary[id].IdentityData);
                        }


                    }


                    // IDs not yet saved are appended; saved records whose IDs are absent from the
                    // dictionary are kept.
                    if (isInside == false)
                    {
                        
                        gameWorld_Dictionaries.Saved_Entity_Identity_Data.Add(item.Value.IdentityData);


                    }

                }


                // The whole object is stored as one JSON string under a key equal to its name, and
                // Load_Saved_Data reads the same key.
                PlayerPrefs.SetString(gameWorld_Dictionaries.name, JsonUtility.ToJson(gameWorld_Dictionaries));


                Debug.Log("SAVED GAME DATA");
            }
            catch (Exception e)
            {

                print(" [Launcher_Update_Manager_Script] => Error On Saving Data " + e.Message);
            }
        }


        /// <summary>
        /// Runs synchronously like Save_Game_Data; the count printed first is taken from before the
        /// overwrite.
        /// </summary>
        async void Load_Saved_Data()
        {
            try
            {
                print(String.Format("loading {0} {1}", gameWorld_Dictionaries.name, gameWorld_Dictionaries.Saved_Entity_Identity_Data.Count));

                JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString(gameWorld_Dictionaries.name), gameWorld_Dictionaries);

                for (int i = 0; i < gameWorld_Dictionaries.Saved_Entity_Identity_Data.Count; i++)
                {
                    Entity entity = new Entity();

                    entity.IdentityData = gameWorld_Dictionaries.Saved_Entity_Identity_Data[i];

                    // USER records are only logged. NPC records replace any dictionary entry with
                    // the same ID, removed first so Add does not throw on a duplicate key. Other
                    // types, and NPC records when the dictionary is null, are skipped.
                    switch (entity.IdentityData.TYPE)
                    {
                        case "USER":

                            print("Loading_Saved_Data for user");

                            break;
                        case "NPC":

                            if (gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary != null)
                            {
                                if (gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary.ContainsKey(entity.IdentityData.ID))
                                {
                                    gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary.Remove(entity.IdentityData.ID);
                                }

                                gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary.Add(entity.IdentityData.ID, entity);

                            }


                            break;
                        default:
                            break;
                    }

                }
            }
            catch(Exception e)
            {

                // Load errors go to the login alert text when a LoginClient exists; otherwise they
                // are dropped.
                if(LoginClient._Script != null)
                {
                    LoginClient._Script.loginErrorAlert.text = e.Message;
                }
            }
        }


        /// <summary>
        /// Loads saved data first, so Current_Update_Version and gameUpdates come from the save. If
        /// either the network or the login singleton is missing, it returns after loading without
        /// subscribing or sending. Each call adds another listener subscription, so a second call
        /// makes the callback run twice per message.
        /// </summary>
        public void Check_GameVersion()
        {
           

            Load_Saved_Data();

            if (Dratelin_Net._Script == null || LoginClient._Script == null)
            {
                return;
                
            }

            Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived += Tcp_Callback_Listener;

            launcherStatus_Text = LoginClient._Script.PlayButton_.GetComponentInChildren<Text>();


            VersionPacket versionPacket = new VersionPacket { game_version = gameWorld_Dictionaries.Current_Update_Version, request = "compareGameVersion" };


            // A version with no update entry gets a default GameUpdate recorded under it; both
            // branches then send that entry's Patches.
            if (gameWorld_Dictionaries.gameUpdates.ContainsKey(gameWorld_Dictionaries.Current_Update_Version) == false)
            {

                GameUpdate gameUpdate = new GameUpdate();

                gameUpdate.Version = gameWorld_Dictionaries.Current_Update_Version;

                gameWorld_Dictionaries.gameUpdates.Add(gameWorld_Dictionaries.Current_Update_Version, gameUpdate);

                print("Created New Default Update Data For GameWorld");

                versionPacket.patches = gameWorld_Dictionaries.gameUpdates[gameWorld_Dictionaries.Current_Update_Version].Patches;

            }
            else
            {

                versionPacket.patches = gameWorld_Dictionaries.gameUpdates[gameWorld_Dictionaries.Current_Update_Version].Patches;

            }


            Dratelin_Net._Script.Emit(versionPacket);


           


        }


        /// <summary>
        /// Handles only GameClient_GameBook_Callback. LoginClient._Script is used without a check
        /// because the listener is subscribed only after Check_GameVersion found it non-null.
        /// </summary>
        void Tcp_Callback_Listener(string event_name, DratelinNetEvent_TCP e)
        {

            if (event_name == "GameClient_GameBook_Callback")
            {
                // Each major update creates a new installer and starts its coroutine.
                // StartCoroutine returns at the coroutine's first yield, so the play button is
                // enabled without waiting for the install to finish.
                if (e.data()["meta_data"] != null && e.data()["meta_data"]["updateType"] != null && e.data()["meta_data"]["updateType"].str == "major")
                {
                    print(gameWorld_Dictionaries.Current_Update_Version +   e.data()["meta_data"]["version"]);

                    npc_Update_Installer = new NPC_Update_Installer();

                    npc_Update_Installer.Set_Default_Values();


                    StartCoroutine(npc_Update_Installer.Request_And_Install_NPC_Updates(e));
                    LoginClient._Script.Enable_Play_Button();

                   


                }


                // Patch updates are only logged.
                if (e.data()["meta_data"] != null && e.data()["meta_data"]["updateType"] != null && e.data()["meta_data"]["updateType"].str == "patch")
                {
                    print("Start ienum for patch");
                }

            }

            


            
        }










        public void Write(string str)
        {
            print(str);
        }


        /// <summary>
        /// Unsubscribes the installer, if one was created, and the TCP listener, and then saves the
        /// world data.
        /// </summary>
        void OnApplicationQuit()
        {

            npc_Update_Installer?.UnSubscribe();
            if (Dratelin_Net._Script != null)
            {
                Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived -= Tcp_Callback_Listener;
            }
            Save_Game_Data();



        }
    }
}
