/*
 * Runs ipos_buch_zugangfuerretoure through the generic executor and adds one output parameter.
 * _ErzeugeAusgaben creates it under the name in _KeyGebuchteRetoure. _LeseAusgaben later finds it
 * by that same name among the call's parameters and appends any key it holds to the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_zugangfuerretoure, once a return; each call gives
    /// back the key of the booked return in @KeyGebuchteRetoure.
    /// </summary>
    public class AusfuehrerZugangFuerRetoure : SpAusfuehrer<IBuchungsparameterZugangFuerRetoure, BuchungsergebnisZugangFuerRetoure>, IAusfuehrerZugangFuerRetoure
    {
        private const string _KeyGebuchteRetoure = "@KeyGebuchteRetoure";

        public AusfuehrerZugangFuerRetoure()
        {
        }

        public AusfuehrerZugangFuerRetoure(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_zugangfuerretoure";
        }

        protected override IEnumerable<IDataParameter> _ErzeugeAusgaben()
        {
            // The parameter is created with a null value, so its type cannot come from the value.
            // The lines that follow set it to Int32 and mark it as output.
            IDataParameter keyGebuchteRetoure = _Abfrage.ErzeugeParameter(_KeyGebuchteRetoure, null);
            keyGebuchteRetoure.DbType = DbType.Int32;
            keyGebuchteRetoure.Direction = ParameterDirection.Output;
            return new[] { keyGebuchteRetoure };
        }

        protected override void _LeseAusgaben(IDataParameter[] aufruf, BuchungsergebnisZugangFuerRetoure ergebnis)
        {
            // Single throws if no parameter, or more than one, carries this name. The array given
            // back must therefore hold exactly the one made above.
            object wert = aufruf.Single(p => p.ParameterName == _KeyGebuchteRetoure).Value;
            // Null and DBNull add nothing. An output of 17 adds 17 to RetoureKeys, and
            // Convert.ToInt32 turns other numeric forms into int.
            if (wert != null && wert != DBNull.Value)
            {
                ergebnis.RetoureKeys.Add(Convert.ToInt32(wert));
            }
        }
    }
}
