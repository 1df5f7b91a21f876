using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Forwards control calls to a TaskManager.TaskState and re-raises its Finished event.
/// </summary>
public class Task
{
    // callback function when the task is complete
    public delegate void FinishedHandler(bool manual);

    private TaskManager.TaskState task;
    public bool Running
    {
        get { return task.Running; }
    }
    public bool Paused
    {
        get { return task.Paused; }
    }
    public event FinishedHandler Finished;
    // C#'s constructor
    public Task(IEnumerator c, bool autoStart = true)
    {
        task = TaskManager.CreateTask(c);
        // Subscribed before any Start call, so every finish is forwarded.
        task.Finished += TaskFinished;     // note TaskFinished has same signature as callback FinishedHandler
        if (autoStart)
        {
            Start();
        }
    }
    // starting execution of the Task
    public void Start()
    {
        task.Start();
    }
    // aborts the Task
    public void Stop()
    {
        task.Stop();
    }
    // pauses the task
    public void Pause()
    {
        task.Pause();
    }
    // will unpause the task if paused
    public void Unpause()
    {
        task.Unpause();
    }
    private void TaskFinished(bool manual)
    {
        // Finished is null while nobody has subscribed.
        if (Finished != null)
        {
            Finished(manual);
        }
    }
}
