/*
 * Maps rows of dbo.wgru to Wgru objects for one client, filtered on @Mandant, each marked
 * Gespeichert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the product groups of a client from dbo.wgru; they are read only.
    /// </summary>
    public class WgruMapper : DatenMapper<Wgru>, IWgruMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.wgru WHERE wgru_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Wgru element)
        {
            // A byte wgru_mandant is never negative, so only a null element and client 0 are
            // rejected.
            if (element == null || element.wgru_mandant <= 0)
                throw new ArgumentException();
        }

        public override Wgru ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // wgru_aufs is read as decimal?, so a NULL in the column stays null instead of
            // becoming 0.
            return new Wgru
                   {
                       wgru_mandant = _ErmittleWert<byte>(datensatz, "wgru_mandant"),
                       wgru_warengrp = _ErmittleWert<string>(datensatz, "wgru_warengrp"),
                       wgru_aufs = _ErmittleWert<decimal?>(datensatz, "wgru_aufs"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
