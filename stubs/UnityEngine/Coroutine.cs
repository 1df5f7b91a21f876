// Stand-in for UnityEngine.Coroutine: a routine stepped once a frame, waiting on what it yields
// (null, WaitForSeconds, an AsyncOperation, a custom yield such as WWW, another Coroutine) and
// running yielded IEnumerators nested.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitOn;
        private double waitUntil;
        private int lastFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
        }

        internal bool Ready()
        {
            if (lastFrame == Time.frameCount)
            {
                return false;
            }
            if (owner == null || !owner.gameObject.IsLive)
            {
                done = true;
                return false;
            }
            if (waitOn is WaitForSeconds)
            {
                return Time.timeAsDouble + 1e-6 >= waitUntil;
            }
            if (waitOn is Coroutine other)
            {
                return other.done;
            }
            if (waitOn is AsyncOperation op)
            {
                return op.isDone;
            }
            if (waitOn is CustomYieldInstruction custom)
            {
                return !custom.keepWaiting;
            }
            // Any other yield waits one frame; Unity times some, such as WaitForEndOfFrame,
            // differently.
            return true;
        }

        internal void Step()
        {
            lastFrame = Time.frameCount;
            waitOn = null;
            while (!done)
            {
                if (stack.Count == 0)
                {
                    done = true;
                    break;
                }
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    break;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                waitOn = current;
                if (current is WaitForSeconds wait)
                {
                    waitUntil = Time.timeAsDouble + wait.seconds;
                }
                break;
            }
        }
    }
}
