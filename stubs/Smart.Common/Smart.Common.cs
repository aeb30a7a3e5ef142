// Stand-in for the maker's Smart.Common library (not in this repository, not served by any
// registry) and for its PB routine host (PowerBuilder), a host program that can't be had here.
// Only the members that Smart.WSXML and Smart.ServiceWS call. InvokePB does the host's part
// plainly: one line per call, the dto's public properties as Name=value joined by "; ", appended
// to <object name>/<routine name>.txt under the working directory. Errors are not caught.
using System;
using System.IO;
using System.Linq;

namespace Smart.Common
{
    public class BaseModel
    {
    }

    public class SmartException : Exception
    {
    }

    public class BaseRepositorio
    {
        private readonly string objetoPB;

        public BaseRepositorio(string objetoPB)
        {
            this.objetoPB = objetoPB;
        }

        protected void InvokePB(string rotina, BaseModel dto, bool retorno)
        {
            Directory.CreateDirectory(this.objetoPB);
            var valores = dto.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(dto));
            File.AppendAllText(Path.Combine(this.objetoPB, rotina + ".txt"), string.Join("; ", valores) + Environment.NewLine);
        }
    }
}
