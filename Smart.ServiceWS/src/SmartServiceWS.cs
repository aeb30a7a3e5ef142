/*
 * Runs as a Windows service that calls ExportaB2B.ExportaResultadoWS on a timer. Each run builds a
 * fresh ExportaB2B and runs the export. Any failure is written to the event log and reported by
 * e-mail through another ExportaB2B, and a failure while sending that e-mail is only logged.
 * OnStop disposes the timer created in OnStart, which ends further runs.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace Smart.ServiceWS
{
    using Smart.WSXML;
    using System.Threading;

    public partial class SmartServiceWS : ServiceBase
    {
        /// <summary>
        /// Runs its callbacks on thread-pool threads; a run that takes longer than the interval
        /// makes the next one wait on _bloqueio, since they share the fields below.
        /// </summary>
        private Timer _worker;
        private readonly object _bloqueio = new object();
        /// <summary>
        /// Period in milliseconds between callback starts: 60000 ms is one minute.
        /// </summary>
        private readonly int _interval = 60000; //1 minuto
        private ExportaB2B b2b; 
        private Smart.WSXML.Model.DTOEmail dtoEmail;

        public SmartServiceWS()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The timer is created with a due time of zero, so the first export starts at once on a
        /// pool thread instead of after a full interval.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            //Logs
            EventLog.WriteEntry("Método ExportaResultatosWS invocado.", EventLogEntryType.Information);

            //Inicializa o serviço.
            _worker = new Timer(ExportaResultadoWS, null, 0, _interval);
        }

        protected override void OnStop()
        {
            // Dispose without a wait handle stops future callbacks but does not wait for a run
            // already in progress.
            _worker.Dispose();
            System.Console.WriteLine("O serviço parou.");
        }

        private void ExportaResultadoWS(Object state)
        {
            lock (_bloqueio)
            {
                try
                {
                    // A new ExportaB2B is built on every run rather than reusing the previous
                    // instance.
                    b2b = new ExportaB2B();
                    b2b.ExportaResultadoWS();
                }
                catch (Smart.Common.SmartException e)
                {
                    EventLog.WriteEntry("SmartException " + e.Message, EventLogEntryType.Error);
                    // The prefix passed here tells the e-mail which handler caught the error.
                    DisparaEmailError("SmartException ", e.Message);
                }
                catch (Exception e)
                {
                    EventLog.WriteEntry("Exception " + e.Message, EventLogEntryType.Error);
                    DisparaEmailError("Exception ", e.Message);
                }
                finally
                {
                    // This runs in finally, so it is logged after failed runs too.
                    EventLog.WriteEntry("Método ExportaResultatosWS concluido !", EventLogEntryType.SuccessAudit);
                    if (b2b == null)
                        b2b = new ExportaB2B();
                }
            }
        }

        private void DisparaEmailError(string tipoException, string exceptionMerssage)
        {
            try
            {
                // This is called only from inside the lock, so replacing the shared b2b field
                // cannot race another run.
                b2b = new ExportaB2B();
                dtoEmail = new Smart.WSXML.Model.DTOEmail();             
                dtoEmail.TipoException = tipoException;
                dtoEmail.LogErro = exceptionMerssage;
                dtoEmail.NomeHost = Environment.MachineName;
                // The DNS lookup gives the fully qualified host name. If it fails, the handlers
                // below only log the error, and no e-mail is sent.
                dtoEmail.DominioHost = System.Net.Dns.GetHostEntry(Environment.MachineName).HostName;
                b2b.EnvioEmail(dtoEmail);
            }
            catch (Smart.Common.SmartException e)
            {
                EventLog.WriteEntry("SmartException " + e.Message, EventLogEntryType.Error);
                b2b = new ExportaB2B();
            }
            catch (Exception e)
            {
                EventLog.WriteEntry("Exception " + e.Message, EventLogEntryType.Error);
                b2b = new ExportaB2B();
            }
        }
    }
}
