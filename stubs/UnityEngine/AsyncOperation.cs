// Stand-in for UnityEngine.AsyncOperation: an operation that the frame loop advances until done.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; protected set; }

        public bool isDone { get; protected set; }

        internal AsyncOperation()
        {
            Engine.operations.Add(this);
        }

        internal virtual void Advance()
        {
            Finish();
        }

        protected void Finish()
        {
            progress = 1;
            isDone = true;
            Engine.operations.Remove(this);
        }
    }
}
