/*
 * Runs one stored procedure per Execute call and turns its rows into a result through hooks of the
 * derived class. _SetzeSpAufruf names the procedure, _ErzeugeParameter builds its parameters,
 * _ErzeugeDatenObjektAus maps each row and _ErzeugeRueckgabewert folds the list into the result.
 * Every constructor ends in the IAbfragenAusfuehrer one, so _SpAufruf is set before any database
 * access. The IDbZugriff constructor then binds the query runner to that access.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Runs a stored procedure that answers with rows: each row becomes a TRueckgabe, and the list
    /// of them becomes the result. Errors of the database are thrown to the caller.
    /// </summary>
    public abstract class SpAusfuehrerMitErgebnis<TRueckgabe, TParameter, TErgebnis> : ISpAusfuehrer<TParameter, TErgebnis>
    {
        protected IDbZugriff _DbZugriff;
        protected IAbfragenAusfuehrer _Abfrage;
        protected string _SpAufruf;

        protected SpAusfuehrerMitErgebnis()
            : this(new AbfragenAusfuehrer())
        {
        }

        protected SpAusfuehrerMitErgebnis(IDbZugriff dbZugriff)
            : this()
        {
            InitialisiereAusfuehrer(dbZugriff);
        }

        protected SpAusfuehrerMitErgebnis(IAbfragenAusfuehrer abfrage)
        {
            _Abfrage = abfrage;
            // This virtual call runs the derived override before the derived constructor's own
            // body has run.
            _SetzeSpAufruf();
        }

        public void InitialisiereAusfuehrer(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _Abfrage.Initialisiere(dbZugriff);
        }

        public virtual TErgebnis Execute(ServerParameter serverParameter, TParameter parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            // Parameters are built only after the null check, so _ErzeugeParameter never sees a
            // null parameter of reference type.
            return _FuehreAufrufDurch(serverParameter, _ErzeugeParameter(serverParameter, parameter));
        }

        protected void _PruefeParameter(ServerParameter serverParameter, TParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
        }

        protected abstract IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, TParameter parameter);

        protected abstract void _SetzeSpAufruf();

        /// <summary>
        /// Calls the procedure and reads every row it answers with.
        /// </summary>
        protected TErgebnis _FuehreAufrufDurch(ServerParameter serverParameter, IDataParameter[] parameter)
        {
            var liste = new List<TRueckgabe>();
            // The reader is disposed before _ErzeugeRueckgabewert runs, also when reading a row
            // throws. A procedure that returns no rows passes an empty list.
            using (IDataReader leser = _Abfrage.ErstelleReader(serverParameter, _SpAufruf, parameter, CommandType.StoredProcedure))
            {
                while (leser.Read())
                {
                    liste.Add(_ErzeugeDatenObjektAus(leser));
                }
            }
            return _ErzeugeRueckgabewert(liste);
        }

        protected abstract TErgebnis _ErzeugeRueckgabewert(IList<TRueckgabe> liste);

        protected abstract TRueckgabe _ErzeugeDatenObjektAus(IDataRecord datensatz);

        /// <summary>
        /// Delegates to the query runner, so column reading and type conversion are the same as in
        /// _Abfrage.
        /// </summary>
        protected TV _ErmittleWert<TV>(IDataRecord datensatz, string spalte)
        {
            return _Abfrage.ErmittleWert<TV>(datensatz, spalte);
        }
    }
}
