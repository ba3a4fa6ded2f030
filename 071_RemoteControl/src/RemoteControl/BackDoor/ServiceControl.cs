/*
 * Prints one console line per service that ServiceController.GetServices returns, giving its
 * service name, display name and current status. The nested Test.Main runs the listing and then
 * waits for Enter.
 */
using System;

namespace RemoteControl.BackDoor
{
	class ServiceControl
	{
		public ServiceControl()
		{
		}

        public static void ShowServices()
        {
            System.ServiceProcess.ServiceController[] myServices = System.ServiceProcess.ServiceController.GetServices();
            foreach (System.ServiceProcess.ServiceController myService in myServices)
            {
                Console.WriteLine(string.Format("ServiceName:\"{0}\", DisplayName:\"{1}\", Status=\"{2}\"", myService.ServiceName, myService.DisplayName, myService.Status));
            }
        }
        class Test
        {
            static void Main(string[] args)
            {
                ServiceControl.ShowServices();
                Console.WriteLine("Done");
                // ReadLine keeps the console window open until Enter is pressed.
                Console.ReadLine();
            }
        }//end of Test
	}
}
