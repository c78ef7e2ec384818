namespace Dratelin_Network.Utility
{
    /// <summary>
    /// Serializable x, y, z; used for positions and for Euler rotations in degrees.
    /// </summary>
    [System.Serializable]
    public struct Vector3Template
    {
        public float x;
        public float y;
        public float z;
    }
}
