using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Runs work on the Unity main thread: PostTask queues it from any thread, and Update, called
    /// by Unity each frame, runs what was queued.
    /// </summary>
    public class UnityDispatcher : MonoBehaviour
    {
        private static readonly ConcurrentQueue<Action> Tasks = new ConcurrentQueue<Action>();

        public static void PostTask(Action task)
        {
            Tasks.Enqueue(task);
        }

        public void Update()
        {
            // Only what was queued before this frame runs; a task posted while running waits for
            // the next frame.
            for (int count = Tasks.Count; count > 0 && Tasks.TryDequeue(out var task); count--)
            {
                task();
            }
        }
    }
}
