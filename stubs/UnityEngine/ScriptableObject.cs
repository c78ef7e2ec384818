// Stand-in of the Unity engine: a data asset.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var asset = new T();
            Serialization_Rules.Create_Null_Serialized_Fields(asset);
            return asset;
        }
    }
}
