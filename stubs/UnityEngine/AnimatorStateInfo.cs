// Stand-in of the Unity engine: the state that an animator layer plays.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string stateName;

        internal AnimatorStateInfo(string stateName)
        {
            this.stateName = stateName;
        }

        public bool IsName(string name) => stateName == name;
    }
}
