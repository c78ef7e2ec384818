/*
 * Spawns and removes player objects. _Start must run first: it caches the object database, creates
 * the device user's object and spawns it online from the login client's stored pose or offline at
 * spawnPoint. Online it also listens for TCP messages that spawn other users, reusing pooled
 * objects when available, and that pool disconnected ones. All paths meet in SpawnGlobalUser,
 * which registers the user by ID and calls GlobalUser._Start.
 */
using Dratelin_Network.Utility;
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{
    public class User_Spawner_Handler : MonoBehaviour
    {
        /// <summary>
        /// Set by _Start; Tcp_Listener and SpawnGlobalUser read it, so spawn messages must not
        /// arrive before _Start.
        /// </summary>
        private GameWorldObjectsDataBase gameWorldObjectsDataBase;
        public Transform spawnPoint;
        [ReadOnly_Utility]
       public bool isOnline;
        public void _Start()
        { 
            gameWorldObjectsDataBase = GameWorld._Script.spawnManager.GameObjectsDataBaseTemplate;
            if (gameWorldObjectsDataBase.globalUserPrefab != null)
            {
                // Created before the online or offline branch, so both paths spawn into this same
                // instance.
                GameObject player = Instantiate(gameWorldObjectsDataBase.globalUserPrefab);
                if (LoginClient._Script != null && LoginClient._Script.CurrentUser_UniqueID != string.Empty)
                {
                    isOnline = true;
                    // Subscribed before the device user spawns, so Spawn_User messages after it
                    // reach this handler.
                    Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived += Tcp_Listener;
                    SpawnGlobalUser(LoginClient._Script.CurrentUser_NAME,LoginClient._Script.CurrentUser_UniqueID,LoginClient._Script._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.position, LoginClient._Script._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.rotation, player);
                }
                else
                {
                    isOnline = false;
                    // Offline spawning copies spawnPoint's world position into the template type
                    // SpawnGlobalUser takes.
                    Vector3Template spawnLocation = new Vector3Template();
                    spawnLocation.x = spawnPoint.position.x;
                    spawnLocation.y = spawnPoint.position.y;
                    spawnLocation.z = spawnPoint.position.z;

                    Vector3Template spawnRotation = new Vector3Template();
                    // Euler angles, as SpawnGlobalUser passes them to Quaternion.Euler.
                    spawnRotation.x = spawnPoint.rotation.eulerAngles.x;
                    spawnRotation.y = spawnPoint.rotation.eulerAngles.y;
                    spawnRotation.z = spawnPoint.rotation.eulerAngles.z;

                    // The ID is GameWorld.DeviceUserID, Offline_Player unless a login client
                    // supplied one.
                    SpawnGlobalUser("Offline_Player",GameWorld._Script.DeviceUserID, spawnLocation ,spawnRotation, player);
                }

            }
            else
            {
                // With no prefab nothing is spawned and no listener is attached.
                Debug.LogError("Cant Find the objec to spawn: The Spawnable Objects - Container scriptable-object Isnt Available");
            }

        }
        /// <summary>
        /// Handles Spawn_User and Disconnect_GlobalUser messages from the server; other events are
        /// ignored.
        /// </summary>
        public void Tcp_Listener(string event_name, DratelinNetEvent_TCP e)
        {
            switch (event_name)
            {
                case "Spawn_User":

                    // Account name, ID and pose are read from the message payload as strings and
                    // floats.
                    string USER_ACCOUNT_name = e.data()["Entity_USER_ACCOUNT_NAME"].str;
                    string userID = e.data()["Entity_id"].str;

                    Vector3Template position = new Vector3Template();
                    position.x = e.data()["Entity_BODY_LOCATION"]["POSITION"]["x"].f;
                    position.y = e.data()["Entity_BODY_LOCATION"]["POSITION"]["y"].f;
                    position.z = e.data()["Entity_BODY_LOCATION"]["POSITION"]["z"].f;



                    Vector3Template rotation = new Vector3Template();
                    rotation.x = e.data()["Entity_BODY_LOCATION"]["ROTATION"]["x"].f;
                    rotation.y = e.data()["Entity_BODY_LOCATION"]["ROTATION"]["y"].f;
                    rotation.z = e.data()["Entity_BODY_LOCATION"]["ROTATION"]["z"].f;
                    // An ID already registered (the device user's own, or a repeat) changes nothing.
                    if (GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.ContainsKey(userID))
                    {
                        break;
                    }
                    GameObject player;
                    // Reuse a pooled object from an earlier disconnect: detach it from this
                    // handler and reactivate it; otherwise create a fresh prefab instance.
                    if (GameWorld._Script.spawnManager.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Count > 0)
                    {

                        player = GameWorld._Script.spawnManager.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Dequeue();
                        player.transform.SetParent(null);
                        player.SetActive(true);
                    }
                    else
                    {
                        player = Instantiate(gameWorldObjectsDataBase.globalUserPrefab);
                    }

                    SpawnGlobalUser(USER_ACCOUNT_name,userID, position, rotation, player);
                    break;
                // Acts only for a registered, connected user; an unknown ID or an already
                // disconnected user changes nothing.
                case "Disconnect_GlobalUser":
                    if (GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.ContainsKey(e.data()["Entity_id"].str))
                    {
                        if (GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary[e.data()["Entity_id"].str].thisGlobalUser.isConnected)
                        {
                            GlobalUser globalUserRemove = GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary[e.data()["Entity_id"].str].thisGlobalUser;


                            // Cleared first so the pooled object no longer counts as connected or
                            // spawned.
                            globalUserRemove.isConnected = false;
                            globalUserRemove.isSpawn_Completed = false;
                            GameWorld._Script.spawnManager.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Enqueue(globalUserRemove.gameObject);
                            globalUserRemove.transform.SetParent(this.transform); //sets the parenst of the gameobject to pool the object back in the queue
                            // Stops the entity's network listener from updating while pooled.
                            globalUserRemove._Entity._Network_Listener.stopUpdating = true;
                            // ID and NAME are cleared and the entry removed, so the same ID can
                            // join again.
                            GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.Remove(e.data()["Entity_id"].str);
                            globalUserRemove._Entity.IdentityData.ID = "";
                            globalUserRemove._Entity.IdentityData.NAME = "";
                            // Deactivated last, after every field is reset, so a later Spawn_User
                            // gets it back through the pool.
                            globalUserRemove.gameObject.SetActive(false);

                            print($"{e.data()["Entity_id"].str}Disconnected");
                        }
                    }
                    break;

            }
        }
        

        /// <summary>
        /// Places, names and registers obj under ID, then runs GlobalUser._Start. The device-user
        /// flag, identity and connection state are all set here first, because _Start branches on
        /// them.
        /// </summary>
        void SpawnGlobalUser(string Name, string ID, Vector3Template position, Vector3Template rotation, GameObject obj)
        {
            // A known ID returns at once and leaves obj untouched.
            if (GameWorld._Script == null || GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.ContainsKey(ID))
            {
               return; //if user already in the database stop the creation
            }
            // These checks only log; the method carries on either way.
            if (gameWorldObjectsDataBase.globalUserPrefab == null)
            {
                Debug.LogError("GlobalPlayer_Prefab is missing from objects database template");
            }
            if (obj.GetComponent<GlobalUser>() == null || obj.GetComponent<Entity>() == null)
            {
                Debug.LogError("GlobalPlayer_Prefab is missing scripts, there could be more scripts missing");
            }

            // Pose is set before _Start, whose camera setup needs the body already in place.
            obj.transform.SetPositionAndRotation(new Vector3(position.x, position.y, position.z), Quaternion.Euler(rotation.x, rotation.y, rotation.z));
            obj.name = Name;
            GlobalUser newGlobalUser = obj.GetComponent<GlobalUser>();
            newGlobalUser._Entity = newGlobalUser.GetComponent<Entity>();
            // The device user is the one spawned offline, or online under the login client's ID.
            if (!isOnline || ID == LoginClient._Script.CurrentUser_UniqueID)
            {
                newGlobalUser.isDeviceUser = true;

            }

            // The device user takes the login client's IdentityData, and every user's isConnected
            // mirrors isOnline. Without a login client, isConnected keeps the object's current
            // value.
            if (LoginClient._Script != null)
            {
                if (newGlobalUser.isDeviceUser)
                {
                    newGlobalUser._Entity.IdentityData = LoginClient._Script._Entity.IdentityData;
                }
                newGlobalUser.isConnected = isOnline;
            }
                // Written after any identity copy, so ID and NAME always match this spawn.
                newGlobalUser._Entity.IdentityData.ID = ID;
                newGlobalUser._Entity.IdentityData.NAME = Name;
            // A pooled object keeps its existing back-reference; a fresh one gets this user.
            if(newGlobalUser._Entity.thisGlobalUser == null)
            {
                newGlobalUser._Entity.thisGlobalUser = newGlobalUser;
            }

            // Registered before _Start. Dictionary.Add throws on a duplicate key, and the check at
            // the top prevents that.
            GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.Add(ID, newGlobalUser._Entity); //Adds User
            
            newGlobalUser._Start();
        }
    }


}
