/*
 * Assembles in code the whole object graph the game scripts look for: the data assets, the network
 * and launcher objects, the world with its spawn handlers, a zone manager and the UI with its HUD.
 * Build wires every reference field and returns a Game_Scene, whose fields only keep those
 * references so callers can reach them. Scene_Settings decides the server address, the ports, the
 * class and whether a signed-in user is handed over through a LoginClient. Each of these objects
 * is reached through one of the shared fields set here. For example, the launcher and the world
 * hold the same GameWorld_Dictionaries instance.
 */
using Dratelin_Network;
using IxvaVo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: the scene, its prefabs and assets, as the editor would hold
/// them. The start and the tests build it the same way.
/// </summary>
public class Game_Scene
{
    public GameWorld_Dictionaries worldData;
    public GameWorldObjectsDataBase spawnableObjects;
    public Dratelin_Net network;
    public Launcher_Update_Manager launcher;
    public LoginClient login;
    public GameWorld world;
    public Transform spawnPoint;
    public GameObject hud;

    public static Game_Scene Build(Scene_Settings settings)
    {
        // Runs before any GameObject is made, because each new GameObject registers itself with
        // PlayerLoop as it is built.
        PlayerLoop.Clear();
        var scene = new Game_Scene();

        scene.worldData = ScriptableObject.CreateInstance<GameWorld_Dictionaries>();
        scene.worldData.name = "GameWorld_Dictionaries";
        // The starting version; NPC_Update_Installer replaces it with the update's version once
        // every NPC is installed.
        scene.worldData.Current_Update_Version = "1.0";
        scene.spawnableObjects = ScriptableObject.CreateInstance<GameWorldObjectsDataBase>();
        scene.spawnableObjects.name = "GameWorldObjectsDataBase";
        // When signed in, the prefab's entity gets GameClassName.None and the chosen class goes on
        // the sign-in entity instead (see Sign_In). Otherwise the prefab carries the class.
        scene.spawnableObjects.globalUserPrefab = Player_Prefab(settings.isSignedIn ? GameClassName.None : settings.className);
        scene.spawnableObjects.NetworkCamera = PlayerLoop.Prefab("NetworkCamera");
        // NetworkCamera and Aim go on a child of the camera prefab, not on its root, so copies
        // made from the prefab carry them one level down.
        GameObject camera = Child("Camera", scene.spawnableObjects.NetworkCamera);
        camera.AddComponent<NetworkCamera>();
        camera.AddComponent<Aim>();

        scene.network = new GameObject("Dratelin_Net").AddComponent<Dratelin_Net>();
        scene.network.serverAddress = settings.serverAddress;
        scene.network.tcpPort = settings.tcpPort;
        scene.network.udpPort = settings.udpPort;

        scene.launcher = new GameObject("Launcher_Update_Manager").AddComponent<Launcher_Update_Manager>();
        // The launcher and the world share this one asset. NPC updates written through the
        // launcher are therefore what GameWorld.DataBase reads, and the console lists users from
        // the same dictionaries.
        scene.launcher.gameWorld_Dictionaries = scene.worldData;

        GameObject worldObject = new GameObject("GameWorld");
        scene.spawnPoint = Child("SpawnPoint", worldObject).transform;
        // The spawn point stands at (2, 0, 3) turned 90 degrees about y. Sign_In copies exactly
        // these numbers into the signed-in user's location.
        scene.spawnPoint.SetPositionAndRotation(new Vector3(2, 0, 3), Quaternion.Euler(0, 90, 0));
        if (settings.isSignedIn)
        {
            // Without sign-in, login stays null.
            scene.login = Sign_In(settings, scene.spawnPoint);
        }

        scene.world = worldObject.AddComponent<GameWorld>();
        scene.world.DataBase = scene.worldData;
        scene.world.gameWorldEventSystem = worldObject.AddComponent<GameWorldEventSystem>();
        scene.world.spawnManager = worldObject.AddComponent<SpawnManager>();
        scene.world.spawnManager.GameObjectsDataBaseTemplate = scene.spawnableObjects;
        scene.world.spawnManager.user_Spawner_Handler = worldObject.AddComponent<User_Spawner_Handler>();
        scene.world.spawnManager.user_Spawner_Handler.spawnPoint = scene.spawnPoint;

        // No reference to the zone manager is kept; it is reachable only through its object.
        new GameObject("Zone1Manager").AddComponent<Zone1Manager>();
        UiManager uiManager = new GameObject("UiManager").AddComponent<UiManager>();
        scene.hud = Child("HUD", uiManager.gameObject);
        // The HUD starts inactive, so components placed under it are not enabled until it is set
        // active.
        scene.hud.SetActive(false);
        uiManager.HUD = scene.hud;
        return scene;
    }

    /// <summary>
    /// The player: entity, user, capsule, the Barbarian, Fighter and Ranger classes with their
    /// templates, and an animated model.
    /// </summary>
    static GameObject Player_Prefab(GameClassName className)
    {
        GameObject player = PlayerLoop.Prefab("GlobalUser");
        // Receives GameClassName.None when the user signs in, as chosen in Build.
        player.AddComponent<Entity>().IdentityData.Character.Identity.CLASS = className;
        player.AddComponent<GlobalUser>();
        player.AddComponent<CharacterController>();
        // Only the Barbarian template gets ability slots, R then E, matching the keys Program
        // announces. The Fighter and Ranger templates are made with no keys.
        player.AddComponent<Barbarian_Class>().BARBARIAN_CLASS_DATA = Class_Template(GameClassName.Barbarian, KeyCode.R, KeyCode.E);
        player.AddComponent<Fighter_Class>().FIGHTER_CLASS_DATA = Class_Template(GameClassName.Fighter);
        player.AddComponent<Ranger_Class>().RANGER_CLASS_DATA = Class_Template(GameClassName.Ranger);
        GameObject model = Child("Model", player);
        model.AddComponent<Animator>();
        model.AddComponent<HashIDs>();
        return player;
    }

    /// <summary>
    /// Each key becomes one Ability_Slot in the order given; both the asset name and className come
    /// from the enum value, so Barbarian gives a template named "Barbarian".
    /// </summary>
    static GameClassTemplate Class_Template(GameClassName className, params KeyCode[] abilityKeys)
    {
        var template = ScriptableObject.CreateInstance<GameClassTemplate>();
        template.name = className.ToString();
        template.className = className;
        foreach (KeyCode key in abilityKeys)
        {
            template.Abilities.Add(new Ability_Slot { keyCode = key });
        }
        return template;
    }

    /// <summary>
    /// The sign-in service's stand-in: the user it hands over stands at the spawn point.
    /// </summary>
    static LoginClient Sign_In(Scene_Settings settings, Transform spawnPoint)
    {
        GameObject loginObject = new GameObject("LoginClient");
        Entity entity = loginObject.AddComponent<Entity>();
        // The entity is typed as a user and carries the chosen class, which Build kept off the
        // prefab.
        entity.IdentityData.TYPE = "USER";
        entity.IdentityData.Character.Identity.CLASS = settings.className;
        // A ref to the stored field, so the writes below change the entity's own location even if
        // ENTITY_LOCATION or its position is a value type and would otherwise be copied.
        ref ENTITY_LOCATION location = ref entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION;
        location.position.x = spawnPoint.position.x;
        location.position.y = spawnPoint.position.y;
        location.position.z = spawnPoint.position.z;
        // Only the yaw is kept: 90 for the spawn point Build sets.
        location.rotation.y = spawnPoint.eulerAngles.y;
        // Zone 1, section 1: the zone whose manager Build creates.
        location.Zone_Number = 1;
        location.Zone_Section_Number = 1;

        LoginClient login = loginObject.AddComponent<LoginClient>();
        login.CurrentUser_UniqueID = settings.userID;
        login.CurrentUser_NAME = settings.userName;
        login._Entity = entity;
        // The error text and the play button are children of the login object. The button starts
        // hidden and holds a Label child with its own Text.
        login.loginErrorAlert = Child("LoginErrorAlert", loginObject).AddComponent<Text>();
        login.PlayButton_ = Child("PlayButton", loginObject);
        login.PlayButton_.SetActive(false);
        Child("Label", login.PlayButton_).AddComponent<Text>();
        return login;
    }

    /// <summary>
    /// Every object that Build, Player_Prefab and Sign_In place under another object is made here.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
