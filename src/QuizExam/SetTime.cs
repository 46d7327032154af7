/*
 * Static publish point for text updates: subscribers attach to SetTimeEvent, and OnTimeChange
 * delivers a string to all of them synchronously.
 */
namespace QuizExam
{
    using System;
    using System.Threading;

    public class SetTime
    {
        private static SetTimeEventHandler setTimeHandler;

        public static event SetTimeEventHandler SetTimeEvent
        {
            // Lock-free add: combine with a snapshot, and publish only if the field still holds
            // that snapshot, retrying when another thread changed it.
            add
            {
                SetTimeEventHandler handler;
                SetTimeEventHandler setTimeEvent = setTimeHandler;
                do
                {
                    handler = setTimeEvent;
                    SetTimeEventHandler updated = (SetTimeEventHandler)Delegate.Combine(handler, value);
                    setTimeEvent = Interlocked.CompareExchange<SetTimeEventHandler>(ref setTimeHandler, updated, handler);
                }
                while (setTimeEvent != handler);
            }
            // Same retry loop using Delegate.Remove, so removing a handler that was never added
            // leaves the list unchanged.
            remove
            {
                SetTimeEventHandler handler;
                SetTimeEventHandler setTimeEvent = setTimeHandler;
                do
                {
                    handler = setTimeEvent;
                    SetTimeEventHandler updated = (SetTimeEventHandler)Delegate.Remove(handler, value);
                    setTimeEvent = Interlocked.CompareExchange<SetTimeEventHandler>(ref setTimeHandler, updated, handler);
                }
                while (setTimeEvent != handler);
            }
        }

        public static void OnTimeChange(string text)
        {
            // Reads the field once so that a concurrent removal cannot null it between the check
            // and the call.
            SetTimeEventHandler handler = setTimeHandler;
            if (handler != null)
            {
                handler(text);
            }
        }

        public delegate void SetTimeEventHandler(string text);
    }
}
