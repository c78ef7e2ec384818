// Stand-in of the Unity engine: await continuations and posted work run on the player loop's
// thread, when the loop pumps them once a frame.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    internal sealed class Loop_Synchronization_Context : SynchronizationContext
    {
        readonly ConcurrentQueue<(SendOrPostCallback callback, object state)> posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state)
        {
            posted.Enqueue((d, state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs what was posted before this call; what those post runs next frame.
        /// </summary>
        internal void Pump()
        {
            for (int count = posted.Count; count > 0 && posted.TryDequeue(out var work); count--)
            {
                try
                {
                    work.callback(work.state);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}
