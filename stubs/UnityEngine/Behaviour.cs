// Stand-in of the Unity engine: a component that can be switched off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabled_ = true;

        public bool enabled
        {
            get => enabled_;
            set
            {
                bool wasEnabled = enabled_;
                enabled_ = value;
                if (!wasEnabled && value && gameObject != null && gameObject.activeInHierarchy)
                {
                    PlayerLoop.Enable(this);
                }
            }
        }
    }
}
