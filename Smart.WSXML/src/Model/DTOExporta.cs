/*
 * Internal payload that ExportaB2B.ExportaResultadoWS builds and passes to InvokePB without
 * setting Nome.
 */
using Smart.Common;



namespace Smart.WSXML.Model
{
    internal class DTOExporta : BaseModel
    {
        #region Public Constructors

        public DTOExporta()
        {
        }

        #endregion Public Constructors

        #region Properties

        public string Nome { get; set; }

        #endregion Properties
    }
}
