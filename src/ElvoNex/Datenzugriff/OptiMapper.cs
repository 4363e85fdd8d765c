/*
 * Translates between dbo.opti rows and Opti objects and adds a lookup of chosen option numbers.
 * HoleOptionenFuer reuses the select-all statement and narrows it with an IN filter on
 * opti_option. Select-one, update and delete each address one row by client and option number,
 * bound from the parameter lists below.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Maps rows of dbo.opti, keyed by client and option number; an option's value can be saved
    /// back.
    /// </summary>
    public class OptiMapper : DatenMapper<Opti>, IOptiMapper
    {
        /// <summary>
        /// The options of the client with the given numbers; no number gives no option.
        /// </summary>
        public ObservableCollection<Opti> HoleOptionenFuer(ServerParameter serverParameter, IList<short> optionen)
        {
            // This runs first, so the server parameters are checked even when the list of options
            // is empty.
            _PruefeServerParameter(serverParameter);
            // A null or empty list returns a new empty collection without querying the database.
            if (optionen == null || !optionen.Any())
                return new ObservableCollection<Opti>();

            // The numbers are joined with commas for the SelectIn criterion, so options 3 and 17
            // give "3,17" on opti_option, applied on top of the select-all statement.
            return _HoleAlleFuerFilter(serverParameter,
                Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.SelectIn, "opti_option", string.Join(",", optionen)),
                _SqlSelectAlle);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.opti WHERE opti_mandant = @Mandant";
            // Select-one, update and delete share @OptiMandant and @OptiOption, which both
            // parameter lists supply.
            _SqlSelectEinen = "SELECT * FROM dbo.opti WHERE opti_mandant = @OptiMandant AND opti_option = @OptiOption";
            _SqlInsert = "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (@OptiMandant, @OptiOption, @OptiWert)";
            _SqlUpdate = "UPDATE dbo.opti SET opti_wert = @OptiWert WHERE opti_mandant = @OptiMandant AND opti_option = @OptiOption";
            _SqlDelete = "DELETE FROM dbo.opti WHERE opti_mandant = @OptiMandant AND opti_option = @OptiOption";
        }

        protected override void _PruefeSchluesselFelder(Opti element)
        {
            // Only the client is checked; opti_option is not, so any short, including 0, passes.
            if (element == null || element.opti_mandant <= 0)
                throw new ArgumentException();
        }

        public override Opti ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Opti
                   {
                       opti_mandant = _ErmittleWert<byte>(datensatz, "opti_mandant"),
                       opti_option = _ErmittleWert<short>(datensatz, "opti_option"),
                       opti_wert = _ErmittleWert<string>(datensatz, "opti_wert"),
                       Status = ElementStatus.Gespeichert
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Opti element)
        {
            return new[]
                   {
                       Abfragen.ErzeugeParameter("@OptiMandant", element.opti_mandant),
                       Abfragen.ErzeugeParameter("@OptiOption", element.opti_option),
                       Abfragen.ErzeugeParameter("@OptiWert", element.opti_wert)
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Opti element)
        {
            return new[]
                   {
                       Abfragen.ErzeugeParameter("@OptiMandant", element.opti_mandant),
                       Abfragen.ErzeugeParameter("@OptiOption", element.opti_option)
                   };
        }
    }
}
