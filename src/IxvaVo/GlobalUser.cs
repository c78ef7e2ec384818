/*
 * Sets up one spawned user, local or remote. User_Spawner_Handler fills in its flags and entity,
 * then calls _Start, which configures the CharacterController and animator, starts the entity's
 * network listener and, for the device user only, builds input, movement, network and camera
 * helpers and, when connected, subscribes to network events and reports spawn completion. Class
 * components are initialized next, and isSpawn_Completed then lets Update poll local input each
 * frame.
 */
using Dratelin_Network;
using Dratelin_Network.Utility;
using System;
using UnityEngine;

namespace IxvaVo
{
    [RequireComponent(typeof(Entity))]
    [DisallowMultipleComponent]
   public class GlobalUser : MonoBehaviour
    {
        public event Action<GlobalUser> OnPlayerAwake;
        [ReadOnly_Utility] public Entity _Entity;
        public HashIDs hashIDs;
        public Animator animator;
        [ReadOnly_Utility] public CharacterController characterController;
        [ReadOnly_Utility] public NetworkCamera _NetworkCamera;
        public DratelinNet_GameClient_IO_Manager _Network_Manager;
        public DeviceUser_Network_Packets_Emitter deviceUser_Network_Packets_Emitter;

        public Device_User_KeyBoard_Mouse_Input device_User_KeyBoard_Mouse_Input;
        public Device_User_CharacterController_Free_Movement device_User_CharacterController_Free_Movement;
        public Device_User_CharacterController_Heavy_Movement device_User_CharacterController_Heavy_Movement;
        /// <summary>
        /// Set at the end of _Start and cleared when a disconnect pools this user; Update reads no
        /// input while false.
        /// </summary>
        [ReadOnly_Utility]public bool isSpawn_Completed;
        /// <summary>
        /// Set by User_Spawner_Handler before _Start, where it selects the local input, camera and
        /// network setup.
        /// </summary>
        [ReadOnly_Utility]public bool isDeviceUser;
        [ReadOnly_Utility]public bool isConnected;
        public User_Character_Inpector_Model_Viewer_Camera Character_Inspector_Model_Viewer_Camera;

        public Aim _Aim;
        public Crosshair _Crosshair;

        [ReadOnly_Utility] public Barbarian_Class _Barbarian_Class;
        [ReadOnly_Utility] public Bard_Class _Bard_Class;
        [ReadOnly_Utility] public Cleric_Class _Cleric_Class;
        [ReadOnly_Utility] public Druid_Class _Druid_Class;
        [ReadOnly_Utility] public Fighter_Class _Fighter_Class;
        [ReadOnly_Utility] public Monk_Class _Monk_Class;
        [ReadOnly_Utility] public Paladin_Class _Paladin_Class;
        [ReadOnly_Utility] public Ranger_Class _Ranger_Class;
        [ReadOnly_Utility] public Rogue_Class _Rogue_Class;
        [ReadOnly_Utility] public Sorcerer_Class _Sorcerer_Class;
        [ReadOnly_Utility] public Warlock_Class _Warlock_Class;
        [ReadOnly_Utility] public Wizard_Class _Wizard_Class;


        /// <summary>
        /// Instead of awake or start we will have double start
        /// Once script is instantiated you need to set default values.
        /// This includes getting components.
        /// If there are components that depend on other components 
        /// to have loaded before they can load i.e. a camera needs a
        /// position the camera will be trying to load default values before
        /// the body has been created and there position is set. this is why
        /// we are doing this
        /// </summary>
        public void _Start()
        {


            // Every user gets the same small capsule: 0.7 tall, radius 0.1, centred 0.33 up, with
            // no step offset.
            characterController = GetComponent<CharacterController>();
            characterController.stepOffset = 0;
            characterController.radius = 0.1f;
            characterController.height = 0.7f;
            characterController.center = new Vector3(0, 0.33f, 0);

            hashIDs = GetComponentInChildren<HashIDs>();
            animator = GetComponentInChildren<Animator>();
            // Gives animator layer 1 full weight so it blends over the base layer.
            animator.SetLayerWeight(1, 1);

           


           // Runs for every user, device or remote, before any device-only setup.
           _Entity.Initialize_Network_Listener();

        
            if (isDeviceUser)
            {

                // Caps the frame rate at the display's refresh rate, for the local player only.
                Application.targetFrameRate = Screen.currentResolution.refreshRate;

                // Order matters here: the network manager is created before the packet emitter,
                // and both exist before Subscribe routes UDP snapshots into the manager's queue.
                Initialize_Device_User_Ui_Manager();
                Initialize_Device_User_Keyboard_Input();
                Initialize_FreeMovement_Controller();
                Initialize_HeavyMovement_Controller();
                Initialize_Network_Manager();
                Initialize_Network_Transform_Emitter();

                // Needs GameWorld._Script and its spawn manager template; the camera becomes a
                // child of this user and gets a back-reference before Aim is set up.
                GameObject cameraHolder = Instantiate(GameWorld._Script.spawnManager.GameObjectsDataBaseTemplate.NetworkCamera, transform);
                cameraHolder.transform.SetParent(transform);
                _NetworkCamera = cameraHolder.GetComponentInChildren<NetworkCamera>();
                _NetworkCamera.Set_Default_Values(this);
                _Aim = GetComponentInChildren<Aim>();
                _Aim.Set_Default_Values(this);
                // Only a connected device user marks itself online, attaches network listeners and
                // reports spawn completion; offline play skips all three.
                if (isConnected)
                {
                    _Entity.IdentityData.User_Status.is_ONLINE = true;

                    Subscribe();
                    SendDeviceUserSpawn_Completion_Callback();
                }
            }
        
            // The prefab must carry Barbarian, Fighter and Ranger components, since each is
            // fetched and initialized for every user.
            _Barbarian_Class = GetComponent<Barbarian_Class>();
            _Barbarian_Class.Set_Default_Values(this);

            _Fighter_Class = GetComponent<Fighter_Class>();
            _Fighter_Class.Set_Default_Values(this);

            _Ranger_Class =GetComponent<Ranger_Class>();
            _Ranger_Class.Set_Default_Values(this);

            // A class still at the enum default becomes Barbarian.
            if (_Barbarian_Class != null && _Entity.IdentityData.Character.Identity.CLASS == default(GameClassName))
            {
                _Entity.IdentityData.Character.Identity.CLASS = GameClassName.Barbarian;
            }


            // Set last, so input polling starts only after every step above has run.
            isSpawn_Completed = true;

        }

        private void Update()
        {

            if (isSpawn_Completed && isDeviceUser)
            {
                device_User_KeyBoard_Mouse_Input.Update_Device_User_Input();

            }
           
        }



        public void Write(string str)
        {
            print(str);
        }

        //Spawning Utilities and Network and Boilerplate stuff Functions  
        public void Initialize_Device_User_Ui_Manager()
        {
            if (UiManager._Script != null) { UiManager._Script._Start(); }
       

        }

        /// <summary>
        /// Sends a Spawn_Server_User download request through the network singleton; Subscribe runs
        /// just before, so both listeners are attached when replies arrive.
        /// </summary>
        public void SendDeviceUserSpawn_Completion_Callback()
        {
            GameClient_Data_Download_REQUEST gameClient_Data_Download_REQUEST = new GameClient_Data_Download_REQUEST();
            gameClient_Data_Download_REQUEST.event_name = "Spawn_Server_User";

            Dratelin_Net._Script.Emit(gameClient_Data_Download_REQUEST);
            print("Device user Spawn-Process-Complete");
        }

        void Initialize_Device_User_Keyboard_Input()
        {
           
            device_User_KeyBoard_Mouse_Input = new Device_User_KeyBoard_Mouse_Input();
            device_User_KeyBoard_Mouse_Input.Set_Default_Values(this);
        }

        void Initialize_FreeMovement_Controller()
        {
           
            device_User_CharacterController_Free_Movement = new Device_User_CharacterController_Free_Movement();
            device_User_CharacterController_Free_Movement.Set_Default_Values(this);
        }
        /// <summary>
        /// Unlike the other helpers this one is not created here, so the field must already hold an
        /// instance before _Start.
        /// </summary>
        void Initialize_HeavyMovement_Controller()
        {
            device_User_CharacterController_Heavy_Movement.Set_Default_Values(this);
        }


        void Initialize_Network_Manager()
        {
           
            _Network_Manager = new DratelinNet_GameClient_IO_Manager();
            // True only for a connected device user.
            _Network_Manager.Set_Default_Values(isDeviceUser == true && isConnected == true, this);
        }

        void Initialize_Network_Transform_Emitter()
        {
           
            deviceUser_Network_Packets_Emitter = new DeviceUser_Network_Packets_Emitter();
            deviceUser_Network_Packets_Emitter.Set_Default_Values(this);
        }

        /// <summary>
        /// Only SnapShot events are queued on the network manager; other UDP events are ignored.
        /// </summary>
        void UDP_Listener(string event_name, DratelinNetEvent_UDP udp_e)
        {

            switch (event_name)
            {
                case "SnapShot":
                    _Network_Manager.Network_UDP_Packets_Recieved_Events.Enqueue(udp_e);
                    break;
            }
        }
        /// <summary>
        /// On tcpSnapShot, prints the raw data; a _questID of 1.1 sets Zone1Manager's current quest
        /// when that manager exists and asks the game book for chapter 1.1's NPC.
        /// </summary>
        void Tcp_Listener(string event_name, DratelinNetEvent_TCP tcp_e)
        {

            switch (event_name)
            {
                case "tcpSnapShot":
                    print(tcp_e.RawData);

                    if (tcp_e.data()["_questID"] != null )
                    {
                        if( tcp_e.data()["_questID"].str == "1.1")
                        {
                            if (Zone1Manager._Script != null)
                            {
                                    if (Zone1Manager._Script.currentQuestID != "1.1") { Zone1Manager._Script.currentQuestID = "1.1"; }
                            }
                            GameWorld._Script.DataBase.NeverRage_Game_Book.Get_Chapter_NPC_Name_ID("1.1");
                        }

                    }

                    break;
            }
        }


        /// <summary>
        /// Also called from spawn; needs Dratelin_Net._Script to exist.
        /// </summary>
        void Subscribe()
        {
            Dratelin_Net._Script.udpComponnet.OnDratelinNetworkMessageReceived += UDP_Listener;
            Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived += Tcp_Listener;
        }

        /// <summary>
        /// Does nothing once the network singleton is null.
        /// </summary>
        void UnSubscribe()
        {
            if (Dratelin_Net._Script != null)
            {
                Dratelin_Net._Script.udpComponnet.OnDratelinNetworkMessageReceived -= UDP_Listener;
                Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived -= Tcp_Listener;
            }
        }


        /// <summary>
        /// Detaches both listeners when the application quits.
        /// </summary>
        private void OnApplicationQuit()
        {
            UnSubscribe();
        }
    }
}
