/*
 * Empty MonoBehaviour prototype with no fields or behaviour; attaching it does nothing.
 */
using UnityEngine;

namespace IxvaVo.Prototype
{
public class keyBinding_inputManager : MonoBehaviour
{


}
}
