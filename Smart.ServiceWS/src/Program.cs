using System.ServiceProcess;

namespace Smart.ServiceWS
{
    internal static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        static void Main()
        {
            // Blocks until the service control manager stops the service.
            ServiceBase.Run(new ServiceBase[] 
			{ 
				new SmartServiceWS()
			});
        }
    }
}
