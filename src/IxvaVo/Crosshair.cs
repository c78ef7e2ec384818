/*
 * A Unity component that adds no fields, methods or behaviour of its own.
 */
using UnityEngine;

namespace IxvaVo
{
    public class Crosshair : MonoBehaviour
    {
    }
}
