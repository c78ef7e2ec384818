/*
 * A serializable struct holding one flag: whether a user is online.
 */
namespace IxvaVo
{
    [System.Serializable]
    public struct User_Status_Constructor_Class
    {
        public bool is_ONLINE;
    }
}
