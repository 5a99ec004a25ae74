/*
 * Checks whether a Windows service is registered by scanning ServiceController.GetServices for an
 * exact, case-sensitive ServiceName match; display names are not compared.
 */
using System.ServiceProcess;

namespace EntInstallation
{
    public class ServiceManager
    {
        public static bool IsServiceInstalled(string serviceName)
        {
            ServiceController[] services = ServiceController.GetServices();

            foreach (ServiceController service in services)
            {
                if (service.ServiceName == serviceName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
