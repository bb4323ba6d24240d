/*
 * Callers register endpoint addresses through Subscribe into one process-wide bag, and each
 * message sent to Notify is forwarded over basic HTTP to every address registered so far.
 */
using System.Collections.Concurrent;
using System.ServiceModel;

namespace RKiss.WSEventing
{
    [ServiceContract]
    public interface IEventSink
    {
        [OperationContract(IsOneWay = true)]
        void Notify(string message);
    }

    [ServiceContract]
    public class SubscriptionManagerService
    {
        /// <summary>
        /// A ConcurrentBag keeps duplicates, so an address subscribed twice receives each message
        /// twice.
        /// </summary>
        internal static readonly ConcurrentBag<string> Subscribers = new ConcurrentBag<string>();

        [OperationContract]
        public void Subscribe(string notifyTo)
        {
            Subscribers.Add(notifyTo);
        }
    }

    public class NotificationManagerService : IEventSink
    {
        public void Notify(string message)
        {
            // Enumerating a ConcurrentBag walks a snapshot, so subscriptions added during this
            // loop wait for the next message.
            foreach (string notifyTo in SubscriptionManagerService.Subscribers)
                new ChannelFactory<IEventSink>(new BasicHttpBinding(), notifyTo).CreateChannel().Notify(message);
        }
    }
}
