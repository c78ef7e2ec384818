using UnityEngine;
using UnityEngine.UI;

namespace IxvaVo
{
    /// <summary>
    /// The signed-in user: ID, name and own Entity with the user's identity and location. Keeps a
    /// single instance that survives scene loads.
    /// </summary>
    public class LoginClient : MonoBehaviour
    {
        public static LoginClient _Script;
        public string CurrentUser_UniqueID;
        public string CurrentUser_NAME;
        public Entity _Entity;
        public Text loginErrorAlert;
        [Tooltip("Hidden until the play button is enabled; its Text child shows the launcher's status")]
        public GameObject PlayButton_;

        void LoginClient_SingleTon()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                Debug.Log("Destroying LoginClient, theres one in the scene");
                Destroy(gameObject);
                return;
            }
            DontDestroyOnLoad(gameObject);
        }

        void OnEnable()
        {
            LoginClient_SingleTon();
        }

        public void Enable_Play_Button()
        {
            PlayButton_.SetActive(true);
        }
    }
}
