using Dratelin_Network.Utility;

namespace IxvaVo
{
    /// <summary>
    /// Where an entity stands: position, Euler rotation in degrees, zone and zone section.
    /// </summary>
    [System.Serializable]
    public struct ENTITY_LOCATION
    {
        public Vector3Template position;
        public Vector3Template rotation;
        public int Zone_Number;
        public int Zone_Section_Number;
    }
}
