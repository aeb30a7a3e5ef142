/*
 * Starts the service through its start hook and checks, from the files it leaves, how it handles
 * its start-up export. The expected path is one export line; if the export fails, one e-mail line
 * with the error; if both fail, entries only in the event log.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Smart.ServiceWS;
using Xunit;

namespace Smart.Tests
{
    /// <summary>
    /// Runs the service as its host does, each test in its own temporary working directory; the
    /// working directory is process-wide, so these tests stay in one class.
    /// </summary>
    public class SmartServiceWSTests
    {
        #region Private Classes

        /// <summary>
        /// Exposes the protected OnStart so a test can start the service without a host.
        /// </summary>
        private class ServicoTeste : SmartServiceWS
        {
            public void Iniciar()
            {
                this.OnStart(new string[0]);
            }
        }

        #endregion Private Classes

        #region Private Methods

        /// <summary>
        /// Sets the working directory and the event log folder before preparar runs, so any
        /// blocking file or folder is in place when the service starts; returns the folder.
        /// </summary>
        private static string Iniciar(Action<string> preparar)
        {
            var pasta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(pasta);
            Environment.CurrentDirectory = pasta;
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(pasta, "eventlog"));
            preparar(pasta);
            new ServicoTeste().Iniciar();
            return pasta;
        }

        /// <summary>
        /// Polls every 50 ms for up to five seconds, then asserts once more, so a timeout fails the
        /// test.
        /// </summary>
        private static void Esperar(Func<bool> condicao)
        {
            var limite = DateTime.Now.AddSeconds(5);
            while (!condicao() && DateTime.Now < limite)
                Thread.Sleep(50);
            Assert.True(condicao());
        }

        #endregion Private Methods

        #region Tests

        [Fact]
        public void InicioExportaNaHora()
        {
            var arquivo = Path.Combine(Iniciar(p => { }), "uof_ws_b2b", "ExportaResultadoWS.txt");
            // The trailing newline shows the line is fully written; "Nome=" means one Nome
            // property with no value.
            Esperar(() => File.Exists(arquivo) && File.ReadAllText(arquivo).EndsWith(Environment.NewLine));
            Assert.Equal("Nome=", File.ReadAllText(arquivo).Trim());
        }

        [Fact]
        public void FalhaNaExportacaoRegistraEmail()
        {
            // A folder with the export file's name makes the append fail, so the error message
            // names that file.
            var pasta = Iniciar(p => Directory.CreateDirectory(Path.Combine(p, "uof_ws_b2b", "ExportaResultadoWS.txt")));
            var arquivo = Path.Combine(pasta, "uof_ws_b2b", "EnvioEmail.txt");
            Esperar(() => File.Exists(arquivo) && File.ReadAllText(arquivo).EndsWith(Environment.NewLine));
            var linha = File.ReadAllLines(arquivo).Single();
            Assert.Contains("TipoException=Exception", linha);
            Assert.Contains("LogErro=Access to the path", linha);
            Assert.Contains("ExportaResultadoWS.txt", linha);
            Assert.Contains("NomeHost=" + Environment.MachineName + ";", linha);
        }

        [Fact]
        public void FalhaNoEmailVaiSoParaOLog()
        {
            // A file named uof_ws_b2b blocks creating that folder, so the e-mail write fails as
            // well and two exceptions reach the log.
            var pasta = Iniciar(p => File.WriteAllText(Path.Combine(p, "uof_ws_b2b"), ""));
            var log = Path.Combine(pasta, "eventlog", "Application");
            Esperar(() => Directory.Exists(log) && Directory.GetFiles(log).Length == 4);
            var entradas = Directory.GetFiles(log).Select(File.ReadAllText).ToList();
            Assert.Equal(2, entradas.Count(e => e.Contains("Exception ")));
            Assert.Single(entradas, e => e.Contains("Método ExportaResultatosWS concluido !"));
        }

        #endregion Tests
    }
}
