/*
 * Holds failure data passed to ExportaB2B.EnvioEmail: the exception type, the error log, and the
 * host name and domain, as strings that stay null unless assigned.
 */
using Smart.Common;


namespace Smart.WSXML.Model
{
    public class DTOEmail : BaseModel
    {
        #region Public Constructors

        public DTOEmail()
        {
        }

        #endregion Public Constructors

        #region Properties

        public string TipoException { get; set; }

        public string LogErro { get; set; }

        public string NomeHost { get; set; }

        public string DominioHost { get; set; }

        #endregion Properties
    }
}
