/*
 * Loads WabeWePosition objects for one mandant by reading bebw rows joined to their agru, grps,
 * wkop, wpar, wpag and fili rows, and turns each record into an object.
 * WabeWePositionImplementation only hands a mapper, and optionally a session factory, to its base
 * class. WabeWePositionMapper overrides the base hooks to supply the select statement, the key
 * check and the record conversion.
 */
using System;
using System.Data.SqlClient;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using System.Data;

namespace ElvoNex.Implementationen.Buchungen
{
	public class WabeWePositionImplementation : global::Implementationen.ImplementationenBasis<WabeWePosition, IWabeWePositionMapper>, IWabeWePositionService
	{
		#region ctor

		/// <summary>
		/// The parameterless constructor creates its own WabeWePositionMapper; the other
		/// constructors pass the given mapper, and optionally a session factory, straight to the
		/// base.
		/// </summary>
		public WabeWePositionImplementation()
			: base(new WabeWePositionMapper())
		{ }

		public WabeWePositionImplementation(IWabeWePositionMapper mapper)
			: base(mapper)
		{ }

		public WabeWePositionImplementation(IWabeWePositionMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{ }
		#endregion ctor
	}

	public class WabeWePositionMapper : ElvoNex.Datenzugriff.DatenMapper<WabeWePosition>, IWabeWePositionMapper, ElvoNex.Datenzugriff.IDatenMapper<WabeWePosition>
	{
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// Inner joins drop every bebw row that lacks matching agru, grps, wkop, wpar or wpag
			// rows, and the fili join keeps only branches with fili_kommissionslager = 1. The size
			// text comes from grps through the article group's agru_gg and the row's pos_ref.
			_SqlSelectAlle = @"
SELECT bebw_mandant, bebw_nummer, wpag_key_wkop, wpag_key_wpar, wpag_key_wpag, wpag_bestnr, wkop_eingangsdatum, wkop_lieferschein_lief, 
       bebw_key_fili, bebw_key_agru, bebw_key_aaus, bebw_pos_ref, grps_groesse, bebw_menge, wpag_menge, wpag_key_vert
  FROM dbo.bebw 
  JOIN dbo.agru on agru_mandant = bebw_mandant and agru_key_agru = bebw_key_agru
  JOIN dbo.grps on grps_mandant = bebw_mandant and grps_gg = agru_gg and grps_pos_ref = bebw_pos_ref
  JOIN dbo.wkop on wkop_mandant = bebw_mandant and wkop_key_wkop = bebw_key_wkop
  JOIN dbo.wpar on wpar_mandant = bebw_mandant and wpar_key_wkop = bebw_key_wkop and wpar_key_wpar = bebw_key_wpar
  JOIN dbo.wpag on wpag_mandant = bebw_mandant and wpag_key_wkop = bebw_key_wkop and wpag_key_wpar = bebw_key_wpar and wpag_key_wpag = bebw_key_wpag
  JOIN dbo.fili on fili_mandant = bebw_mandant and fili_key_fili = bebw_key_fili and fili_kommissionslager = 1
 WHERE bebw_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(WabeWePosition element)
		{
			// All four key parts must be positive; a zero or negative value in any of them throws
			// an ArgumentException without a message.
			if (element.BebwNr <= 0 || element.KeyWkop <= 0 || element.KeyWpar <= 0 || element.KeyWpag <= 0)
			{
				throw new ArgumentException();
			}
		}

		public override WabeWePosition ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// The wpag key columns equal the bebw keys through the join. The generic types given
			// to _ErmittleWert must fit the column types, such as byte for mandant and pos_ref and
			// short for wpar. KeyFiliAn stays null because the query selects no target branch, and
			// Status Unveraendert marks the object as just loaded.
			return new WabeWePosition()
			{
				Mandant = _ErmittleWert<byte>(datensatz, "bebw_mandant"),
				BebwNr = _ErmittleWert<int>(datensatz, "bebw_nummer"),
				KeyWkop = _ErmittleWert<int>(datensatz, "wpag_key_wkop"),
				KeyWpar = _ErmittleWert<short>(datensatz, "wpag_key_wpar"),
				KeyWpag = _ErmittleWert<int>(datensatz, "wpag_key_wpag"),

				Eingangsdatum = _ErmittleWert<DateTime?>(datensatz, "wkop_eingangsdatum"),
				LieferscheinNr = _ErmittleWert<string>(datensatz, "wkop_lieferschein_lief"),

				KeyFiliVon = _ErmittleWert<int>(datensatz, "bebw_key_fili"),
				KeyFiliAn = null,
				KeyAgru = _ErmittleWert<int>(datensatz, "bebw_key_agru"),
				KeyAaus = _ErmittleWert<byte>(datensatz, "bebw_key_aaus"),

				PosRef = _ErmittleWert<byte>(datensatz, "bebw_pos_ref"),
				Groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
				Menge = _ErmittleWert<int>(datensatz, "bebw_menge"),
				KeyVert = _ErmittleWert<int>(datensatz, "wpag_key_vert"),

				Status = ElementStatus.Unveraendert
			};
		}

	}
}
