using UnityEngine;

namespace Dratelin_Network.Utility
{
    /// <summary>
    /// Shows a field read-only in the inspector; it is set from code.
    /// </summary>
    public class ReadOnly_Utility : PropertyAttribute
    {
    }
}
