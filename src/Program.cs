/*
 * Hosts the SubscriptionManagerService and NotificationManagerService types as WCF services in a
 * console process, keeps them open until Enter is pressed, then closes both. Any exception is
 * printed, and the console waits for Enter before exiting.
 */
using System;
using RKiss.WSEventing;
using System.ServiceModel;

namespace EventingHost
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The using blocks dispose both hosts even if opening either one throws.
                using (ServiceHost subscriptionManagerHost = new ServiceHost(typeof(SubscriptionManagerService)))
                using (ServiceHost notificationManagerHost = new ServiceHost(typeof(NotificationManagerService)))
                {
                    subscriptionManagerHost.Open();
                    notificationManagerHost.Open();

                    Console.WriteLine("Press Enter to stop server(s)...");

                    // Blocks the main thread while the open hosts handle requests.
                    Console.ReadLine();

                    subscriptionManagerHost.Close();
                    notificationManagerHost.Close();
                }                
            }
            catch (Exception x)
            {
                Console.WriteLine(x);
                // Keeps the error on screen until Enter is pressed.
                Console.ReadLine();
            }            
        }
    }
}
