using Smart.WSXML.Model;

namespace Smart.WSXML.Interface
{
    /// <summary>
    /// Interface para as operações de Persistencia de Menssagem WS enviada pelo B2B na tabela UOF_WS_B2B.
    /// </summary>
    public interface IExportaB2B
    {
        #region Interface Methods

        /// <summary>
        /// Metodo responsável por registrar uma menssagem de Falha para envio por email.
        /// </summary>
        /// <param name="dto">DAO com as propriedades que será enviada na tabela UOF_WS_B2B.</param>

        void EnvioEmail(DTOEmail dto);

        /// <summary>
        /// Metodo responsável por exportar os resultados do WS B2B na tabela UOF_WS_B2B.
        /// </summary>

        void ExportaResultadoWS();

        #endregion Interface Methods
    }
}
