/*
 * Empty ScriptableObject type that the Create menu can make as an asset under the Keybinding
 * entry.
 */
using UnityEngine;

namespace IxvaVo.Prototype
{
[CreateAssetMenu(fileName = "keyBinding", menuName = "Keybinding")]
public class keyBinding : ScriptableObject
{


}
}
