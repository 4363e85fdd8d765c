/*
 * Turns a parameter object into one or more stored procedure calls and runs them in order. Execute
 * gets every call's parameter array from _ErzeugeAufrufe up front, runs each call, and hands that
 * same array to _LeseAusgaben so a subclass can read its outputs into the result.
 * InitialisiereAusfuehrer binds both _DbZugriff and _Abfrage to the same database access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Runs the stored procedure _SpAufruf with each readable value of the parameter object as
    /// @Name; a parameter object with Positionen calls it once a position, with the values of the
    /// booking and of the position. Errors of the database are returned in Buchungsfehler.
    /// </summary>
    public abstract class SpAusfuehrer<TParameter, TErgebnis> : ISpAusfuehrer<TParameter, TErgebnis>
        where TErgebnis : IBuchungsergebnis, new()
    {
        /// <summary>
        /// Renaming this constant, or the property on a parameter class, turns a per-position
        /// booking into a single call.
        /// </summary>
        private const string _Positionen = "Positionen";

        protected readonly IAbfragenAusfuehrer _Abfrage = new AbfragenAusfuehrer();
        protected IDbZugriff _DbZugriff;
        protected string _SpAufruf;

        protected SpAusfuehrer()
        {
            // This virtual call runs before the derived constructor body, so the override may rely
            // only on constants or field initializers.
            _SetzeSpAufruf();
        }

        protected SpAusfuehrer(IDbZugriff dbZugriff)
            : this()
        {
            InitialisiereAusfuehrer(dbZugriff);
        }

        public void InitialisiereAusfuehrer(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _Abfrage.Initialisiere(dbZugriff);
        }

        public virtual TErgebnis Execute(ServerParameter serverParameter, TParameter parameter)
        {
            // The error object exists from the start, so a run without errors returns an empty
            // Buchungsfehler rather than null.
            var ergebnis = new TErgebnis { Buchungsfehler = new FehlerObjekt() };
            try
            {
                // All arrays are built before the first call; a parameter object whose position
                // list is null or empty yields no call at all.
                foreach (IDataParameter[] aufruf in _ErzeugeAufrufe(parameter))
                {
                    _Abfrage.FuehreStatementAus(serverParameter, _SpAufruf, aufruf, CommandType.StoredProcedure);
                    _LeseAusgaben(aufruf, ergebnis);
                }
            }
            catch (DbException ex)
            {
                // The first database error ends the loop, and calls that already ran are not
                // undone here; exceptions other than DbException pass to the caller.
                ergebnis.Buchungsfehler.Add(ex.Message);
            }
            return ergebnis;
        }

        protected abstract void _SetzeSpAufruf();

        /// <summary>
        /// Reads what the procedure gives back through output parameters.
        /// </summary>
        protected virtual void _LeseAusgaben(IDataParameter[] aufruf, TErgebnis ergebnis)
        {
        }

        /// <summary>
        /// The output parameters the procedure fills, new ones for each call; none by default.
        /// </summary>
        protected virtual IEnumerable<IDataParameter> _ErzeugeAusgaben()
        {
            return Enumerable.Empty<IDataParameter>();
        }

        private IEnumerable<IDataParameter[]> _ErzeugeAufrufe(TParameter parameter)
        {
            List<IDataParameter> kopf = _ErzeugeParameterAus(parameter);
            PropertyInfo positionen = parameter.GetType().GetProperty(_Positionen);
            if (positionen == null)
            {
                // Without a Positionen property there is a single call: the header values, then
                // the outputs.
                return new[] { kopf.Concat(_ErzeugeAusgaben()).ToArray() };
            }
            // Each position gets fresh copies of the header parameters, then its own, then new
            // outputs; for example, 3 positions give 3 arrays that start with the same header
            // values. A value that is not enumerable throws InvalidCastException.
            return ((IEnumerable)positionen.GetValue(parameter) ?? new object[0]).Cast<object>()
                .Select(position => kopf.Select(p => _Abfrage.ErzeugeParameter(p.ParameterName, p.Value))
                    .Concat(_ErzeugeParameterAus(position)).Concat(_ErzeugeAusgaben()).ToArray())
                .ToList();
        }

        private List<IDataParameter> _ErzeugeParameterAus(object quelle)
        {
            return quelle.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && _IstEinfach(p.PropertyType))
                .Select(p => _Abfrage.ErzeugeParameter("@" + p.Name, _Wert(p.GetValue(quelle))))
                .ToList();
        }

        private static bool _IstEinfach(Type typ)
        {
            // Nullable types count by their underlying type, so short? counts as short; decimal
            // and DateTime are not primitive and are therefore listed explicitly.
            Type kern = Nullable.GetUnderlyingType(typ) ?? typ;
            return kern.IsPrimitive || kern.IsEnum || kern == typeof(string) || kern == typeof(decimal) || kern == typeof(DateTime);
        }

        private static object _Wert(object wert)
        {
            // An enum is sent as its underlying number, so an int-based enum value 2 is sent as
            // int 2; other values pass unchanged.
            return wert is Enum ? Convert.ChangeType(wert, Enum.GetUnderlyingType(wert.GetType())) : wert;
        }
    }
}
