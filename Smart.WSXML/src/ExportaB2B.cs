/*
 * Implements IExportaB2B on BaseRepositorio, passing the name "uof_ws_b2b" to the base. Both
 * public methods hand three things to the inherited InvokePB: their own method name, a DTO and
 * false. The two operations differ only in that name and in the DTO they pass.
 */
using Smart.Common;
using Smart.WSXML.Interface;
using Smart.WSXML.Model;

using System;
using System.Reflection;

namespace Smart.WSXML
{
    public class ExportaB2B : BaseRepositorio, IExportaB2B
    {
        #region Public Constructors

        public ExportaB2B() : base("uof_ws_b2b")
        {
        }

        #endregion Public Constructors

        #region Public Methods

        public void EnvioEmail(DTOEmail dto)
        {
            try
            {
                // The name is read at run time through reflection, so renaming this method changes
                // the string InvokePB receives.
                this.InvokePB(MethodBase.GetCurrentMethod().Name, dto, false);
            }
            catch (SmartException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void ExportaResultadoWS()
        {
            try
            {
                // No property is assigned, so Nome reaches InvokePB as null.
                var dto = new DTOExporta();
                this.InvokePB(MethodBase.GetCurrentMethod().Name, dto, false);
            }
            catch (SmartException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Public Methods
    }
}
