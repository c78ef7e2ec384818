// Stand-in of the Unity engine: float maths.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Round(float f) => (float)Math.Round(f);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }
}
