/*
 * Empty MonoBehaviour with no members; attaching it adds no behavior.
 */
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{
    public class User_Data_Unpacker : MonoBehaviour
    {
    }
}
