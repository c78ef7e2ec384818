/*
 * Component whose Update method has an empty body, so it does nothing per frame.
 */
using UnityEngine;

namespace IxvaVo
{
    public class PopUpText_DataBase : MonoBehaviour
    {
        void Update()
        {
            
        }


    }
}
