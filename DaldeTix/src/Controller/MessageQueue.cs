/*
 * Holds ActionMessage objects in arrival order until a consumer takes them with Dequeue and Count.
 * Enqueue locks on a caller-supplied LockObject and skips a GetAdStatus request when one for the
 * same channel and device is already waiting.
 */
using System.Collections;
using DaldeTix.Data;

namespace DaldeTix.Controller
{
    public class MessageQueue
    {
        Queue msgQueue = new Queue();

        /// <summary>
        /// Must be set before Enqueue is called, because Enqueue adds nothing while it is null.
        /// </summary>
        public object LockObject;

        public void Clear()
        {
            msgQueue.Clear();
        }
        bool IsSameADMessage(ActionMessage m1, ActionMessage m2)
        {
            if (m1.cmd != Command.GetAdStatus || m2.cmd != Command.GetAdStatus)
                return false;

            UpdateADAction adInfo_1 = (UpdateADAction)m1.info;
            UpdateADAction adInfo_2 = (UpdateADAction)m2.info;

            // The object casts compare DeviceID by reference, not by value.
            if (adInfo_1.ADChannel == adInfo_2.ADChannel && (object)adInfo_1.DeviceID == (object)adInfo_2.DeviceID)
                return true;

            return false;
        }

        public void Enqueue(ActionMessage msg)
        {
            if (null != LockObject)
            {
                lock (LockObject)
                {
                    if (msg.cmd == Command.GetAdStatus)
                    {
                        foreach (ActionMessage m in msgQueue)
                        {
                            if (IsSameADMessage(msg, m))
                                return;
                        }
                    }
                    msgQueue.Enqueue(msg);
                }
            }
        }

        public ActionMessage Dequeue()
        {
            // Throws InvalidOperationException when the queue is empty, so check Count first.
            return (ActionMessage)msgQueue.Dequeue();
        }

        public int Count
        {
            get { return msgQueue.Count; }
        }
    }
}
