using System.Collections;
using UnityEngine;

/// <summary>
/// Runs tasks as coroutines of one hidden object that survives scene loads, so a task outlives
/// the object that started it. A task can be paused, resumed and stopped.
/// </summary>
public class TaskManager : MonoBehaviour
{
    private static TaskManager singleton;

    /// <summary>
    /// One coroutine and its state. Stop takes effect at the coroutine's next step.
    /// </summary>
    public class TaskState
    {
        public delegate void FinishedHandler(bool manual);

        /// <summary>
        /// Raised once when the task ends: manual is true when Stop ended it.
        /// </summary>
        public event FinishedHandler Finished;

        private IEnumerator coroutine;
        private bool running;
        private bool paused;
        private bool stopped;

        public bool Running
        {
            get { return running; }
        }
        public bool Paused
        {
            get { return paused; }
        }

        public TaskState(IEnumerator c)
        {
            coroutine = c;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Unpause()
        {
            paused = false;
        }

        /// <summary>
        /// Does nothing while the task is running.
        /// </summary>
        public void Start()
        {
            if (running)
            {
                return;
            }
            running = true;
            singleton.StartCoroutine(CallWrapper());
        }

        public void Stop()
        {
            stopped = true;
            running = false;
        }

        /// <summary>
        /// Steps the coroutine itself and passes on what it yields, so nested waits still work.
        /// The first step comes a frame later, so Finished can be subscribed after CreateTask.
        /// </summary>
        private IEnumerator CallWrapper()
        {
            yield return null;
            IEnumerator e = coroutine;
            while (running)
            {
                if (paused)
                {
                    yield return null;
                }
                else if (e.MoveNext())
                {
                    yield return e.Current;
                }
                else
                {
                    running = false;
                }
            }
            if (Finished != null)
            {
                Finished(stopped);
            }
        }
    }

    /// <summary>
    /// The hidden object is made on first use.
    /// </summary>
    public static TaskState CreateTask(IEnumerator coroutine, bool autoStart = true)
    {
        if (singleton == null)
        {
            GameObject go = new GameObject("TaskManager");
            Object.DontDestroyOnLoad(go);
            singleton = go.AddComponent<TaskManager>();
        }
        TaskState task = new TaskState(coroutine);
        if (autoStart)
        {
            task.Start();
        }
        return task;
    }
}
