// Stand-in of the Unity engine: frame time; one frame lasts 1 / Application.targetFrameRate.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

        public static float fixedDeltaTime => 0.02f;

        public static float time { get; internal set; }
    }
}
