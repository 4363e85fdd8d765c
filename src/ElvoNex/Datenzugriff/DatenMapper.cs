using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Base of the table mappers. A mapper defines its statements in
    /// _DefiniereGenerierteSqlStatements and _DefiniereZusaetzlicheSqlStatements, which run in
    /// this order, so a statement of the additional method replaces the generated one.
    /// Statements over the client take @Mandant from the server parameters; statements over one
    /// record take the parameter lists of the mapper.
    /// </summary>
    public abstract class DatenMapper<T> : IDatenMapper<T> where T : class
    {
        #region Felder
        protected string _SqlSelectAlle;
        protected string _SqlSelectEinen;
        protected string _SqlSelectKurzliste;
        protected string _SqlInsert;
        protected string _SqlUpdate;
        protected string _SqlDelete;
        protected string _SqlDeleteFuerFilter;
        protected ServerParameter _ServerParameter;
        protected FilterWandler _FilterWandler;
        #endregion

        protected DatenMapper()
        {
            Abfragen = new AbfragenAusfuehrer();
            _DefiniereGenerierteSqlStatements();
            _DefiniereZusaetzlicheSqlStatements();
        }

        protected DatenMapper(IDbZugriff dbZugriff)
            : this()
        {
            InitialisiereMapper(dbZugriff);
        }

        public IAbfragenAusfuehrer Abfragen { get; set; }

        public FehlerObjekt AktuelleFehlermeldungen { get; protected set; }

        #region Öffentliche Methoden
        public virtual void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            Abfragen.Initialisiere(dbZugriff);
        }

        public ObservableCollection<T> HoleAlle(ServerParameter serverParameter)
        {
            return _FuehreSqlStatementAus(serverParameter, _SqlSelectAlle);
        }

        public ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlle);
        }

        /// <summary>
        /// Reads the record with the key of the given element; null when there is none.
        /// </summary>
        public T HoleEinen(ServerParameter serverParameter, T element)
        {
            _PruefeSchluesselFelder(element);
            return _FuehreSqlStatementAus(serverParameter, _ErstelleParameterListeFuerLoeschung(element), _SqlSelectEinen)
                .FirstOrDefault();
        }

        /// <summary>
        /// Checks the key and the record, then inserts a new record and updates a changed one; an
        /// unchanged record is not written, nor is one whose check found errors.
        /// </summary>
        public virtual void Speichere(ServerParameter serverParameter, T element)
        {
            _PruefeServerParameter(serverParameter);
            _PruefeSchluesselFelder(element);
            _SetzeAktuelleFehlermeldungenFuer(element);
            if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
            {
                return;
            }
            switch (((AbbildungBasis)(object)element).Status)
            {
                case ElementStatus.Neu:
                    _FuehreAus(serverParameter, _SqlInsert, _ErstelleParameterListeFuerSpeicherung(element));
                    break;
                case ElementStatus.Geaendert:
                    _FuehreAus(serverParameter, _SqlUpdate, _ErstelleParameterListeFuerSpeicherung(element));
                    break;
            }
        }

        public virtual void Loesche(ServerParameter serverParameter, T element)
        {
            _PruefeServerParameter(serverParameter);
            _PruefeSchluesselFelder(element);
            _FuehreAus(serverParameter, _SqlDelete, _ErstelleParameterListeFuerLoeschung(element));
        }

        /// <summary>
        /// Deletes the records of the client that the filter selects; without a filter, all of
        /// them.
        /// </summary>
        public virtual void LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _WandleFilterkriterien(serverParameter, filterkriterien);
            _FuehreAus(serverParameter, _ErgaenzeStatementUmFilter(_SqlDeleteFuerFilter),
                       Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste));
        }

        public abstract T ErzeugeDatenObjektAus(IDataRecord datensatz);

        /// <summary>
        /// The record of the row as a read of this mapper gives it.
        /// </summary>
        public T ErzeugeUndAktualisiereDatenObjektAus(IDataRecord datensatz)
        {
            return _AktualisiereDatenobjektAus(datensatz, ErzeugeDatenObjektAus(datensatz));
        }
        #endregion

        #region Hilfe-Methoden
        protected abstract void _DefiniereGenerierteSqlStatements();

        protected virtual void _DefiniereZusaetzlicheSqlStatements()
        {
        }

        /// <summary>
        /// Sets the fields of a mapper that keeps state between its statements.
        /// </summary>
        protected virtual void _Initialisiere()
        {
        }

        /// <summary>
        /// Throws an ArgumentException when the key fields do not address a record.
        /// </summary>
        protected abstract void _PruefeSchluesselFelder(T element);

        /// <summary>
        /// A mapper that saves records names their parameters here.
        /// </summary>
        protected virtual IDataParameter[] _ErstelleParameterListeFuerSpeicherung(T element)
        {
            throw new NotSupportedException();
        }

        protected virtual IDataParameter[] _ErstelleParameterListeFuerLoeschung(T element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Completes a record after ErzeugeDatenObjektAus, from the same row.
        /// </summary>
        protected virtual T _AktualisiereDatenobjektAus(IDataRecord datensatz, T element)
        {
            return element;
        }

        protected virtual void _SetzeAktuelleFehlermeldungenFuer(T element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        protected void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            _ServerParameter = serverParameter;
        }

        protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, string sql)
        {
            _PruefeServerParameter(serverParameter);
            return _FuehreSqlStatementAus(serverParameter,
                                          new[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) }, sql);
        }

        protected virtual ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, IDataParameter[] parameters, string sql)
        {
            _PruefeServerParameter(serverParameter);
            var ergebnis = new ObservableCollection<T>();
            using (IDataReader reader = Abfragen.ErstelleReader(serverParameter, sql, parameters, CommandType.Text))
            {
                while (reader.Read())
                {
                    ergebnis.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));
                }
            }
            return ergebnis;
        }

        protected ObservableCollection<T> _HoleElementeFuer(ServerParameter serverParameter, string sql, IDataParameter[] parameters)
        {
            return _FuehreSqlStatementAus(serverParameter, parameters, sql);
        }

        protected void _ErweitereAktuelleFehlermeldungenUm(string fehlermeldung)
        {
            if (AktuelleFehlermeldungen == null)
            {
                AktuelleFehlermeldungen = new FehlerObjekt();
            }
            AktuelleFehlermeldungen.Add(fehlermeldung);
        }

        protected ObservableCollection<T> _HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string sql)
        {
            _WandleFilterkriterien(serverParameter, filterkriterien);
            return _FuehreSqlStatementAus(serverParameter, Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste),
                                          _ErgaenzeStatementUmFilter(sql));
        }

        protected void _WandleFilterkriterien(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _PruefeServerParameter(serverParameter);
            _FilterWandler = new FilterWandler(serverParameter, filterkriterien);
        }

        /// <summary>
        /// The condition goes in place of the marker &lt;&lt;PlatzhalterWhere&gt;&gt; where the statement
        /// has one (AkekMapper, AkezMapper), else at its end.
        /// </summary>
        protected string _ErgaenzeStatementUmFilter(string sql)
        {
            return sql.Contains("<<PlatzhalterWhere>>")
                ? sql.Replace("<<PlatzhalterWhere>>", _FilterWandler.Bedingung)
                : sql + _FilterWandler.Bedingung;
        }

        protected TV _ErmittleWert<TV>(IDataRecord datensatz, string spalte)
        {
            return Abfragen.ErmittleWert<TV>(datensatz, spalte);
        }

        private void _FuehreAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter)
        {
            Abfragen.FuehreStatementAus(serverParameter, sql, parameter, CommandType.Text);
        }
        #endregion
    }
}
