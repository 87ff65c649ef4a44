/*
 * Wraps one Windows service on the local machine so callers can send it numeric commands and wait
 * for it to reach a given state. The constructor must find the service first. Its controller is
 * then reused by the command and wait methods.
 */
using System;
using System.ServiceProcess;

namespace CommandCenter.Common
{
    public class ServiceClient
    {
        private ServiceController _SvcCtrller = null;
        /// <summary>
        /// Holds the status captured at construction only. Nothing in this class refreshes it
        /// afterwards.
        /// </summary>
        public ServiceControllerStatus status = ServiceControllerStatus.Stopped;

        public ServiceClient(string name)
        {
            // Looks for an exact, case-sensitive match on the service name among the local
            // services. If nothing matches, it throws NullReferenceException.
            ServiceController[] controllerList = ServiceController.GetServices();
            foreach (ServiceController item in controllerList)
            {
                if (item.ServiceName == name)
                {
                    _SvcCtrller = new ServiceController(name, Environment.MachineName);
                    status = item.Status;
                    return;
                }
            }
            throw new NullReferenceException();
        }

        public void Execute(ServiceCommand command)
        {
            // Goes from enum value to name and back to int. A member with value 130 yields 130. An
            // undefined value gives a null name, and Parse then throws outside the try.
            string cmd = Enum.GetName(typeof(ServiceCommand), command);
            int Cmd = (int)Enum.Parse(typeof(ServiceCommand), cmd);
            try
            {
                _SvcCtrller.ExecuteCommand(Cmd);
            }
            catch (InvalidOperationException)
            {
                // After a failure, command code 1 is sent once. Any further exception of the same
                // type is ignored.
                try
                {
                    _SvcCtrller.ExecuteCommand(1);
                }
                catch (InvalidOperationException)
                {
                }
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
                    {
                try
                {
                    _SvcCtrller.ExecuteCommand(1);
                }
                catch (System.Threading.WaitHandleCannotBeOpenedException)
                {
                }
            }
            catch (Exception) {
                try
                {
                    _SvcCtrller.ExecuteCommand(1);
                }
                catch (Exception)
                {
                }
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            // Blocks with no timeout. Use the overload below to bound the wait.
            _SvcCtrller.WaitForStatus(desiredStatus);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            _SvcCtrller.WaitForStatus(desiredStatus, timeout);
        }
    }
}
