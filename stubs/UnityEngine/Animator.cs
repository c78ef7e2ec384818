// Stand-in of the Unity engine: keeps what the game tells the animation system.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        readonly Dictionary<int, string> layerStates = new Dictionary<int, string>();

        public float speed = 1;

        public void SetLayerWeight(int layerIndex, float weight)
        {
            layerWeights[layerIndex] = weight;
        }

        /// <summary>
        /// normalizedTime is ignored here, whereas Unity starts the state at that point.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            layerStates[layer] = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(layerStates.TryGetValue(layerIndex, out string state) ? state : null);
        }
    }
}
