/*
 * Picks the handler for a booking by comparing its exact runtime type with a fixed list of booking
 * classes and, on a match, calling that kind's static factory delegate. The delegate casts the
 * booking to the kind's interface and constructs the handler. Because the test is type equality, a
 * subclass of a listed class matches nothing and, like any unlisted type, yields null. The
 * delegates are internal static fields that are not readonly, so code in the same assembly can
 * replace one to change which handler is built for that kind. A new booking kind needs both a type
 * branch and a delegate field.
 */
using System;
using Implementationen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	using GlobaleDefinitionen = global::GlobaleDefinitionen;
	/// <summary>
	/// Holds no instance state, so every instance dispatches through the same shared static
	/// delegates.
	/// </summary>
	public class BucherFabrik : IBucherFabrik
	{
		/// <summary>
		/// GetType() is called on the argument, so a null booking throws NullReferenceException
		/// before any check. The dispatch uses the runtime type, not T. Each branch tests equality
		/// with a different type, so at most one branch can match and the order of the checks does
		/// not change the result.
		/// </summary>
		public IBucher ErzeugeFuer<T>(T buchung) where T : class, GlobaleDefinitionen.IBuchung
		{
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungVerkauf))
		    {
		        // The booking is handed over typed only as IBuchung, and the delegate narrows it
		        // to the specific interface.
		        return _BucherVerkauf(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungRuecknahme))
		    {
		        return _BucherRuecknahme(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungAbgangFuerKundenretoure))
		    {
		        return _BucherAbgangFuerKundenretoure(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungZugangFuerRetoure))
		    {
		        return _BucherZugangFuerRetoure(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungDispoPlus))
		    {
		        return _BucherDispoPlus(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungDispoMinus))
		    {
		        return _BucherDispoMinus(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungVkAuswertKorrektur))
		    {
		        return _BucherVkAuswertKorrektur(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungPreislagenKorrektur))
		    {
		        return _BucherPreislagenKorrektur(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungSwrErzeugeFedasGg))
		    {
		        return _BucherSwrErzeugeFedasGg(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungAuswahlRuecknahme))
		    {
		        return _BucherAuswahlRuecknahme(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungWareneingang))
		    {
		        return _BucherWareneingang(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungWareneingangStorno))
		    {
		        return _BucherWareneingangStorno(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungZugangAbgang))
		    {
		        return _BucherZugangAbgang(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungFilialverschiebung))
		    {
		        return _BucherFilialverschiebung(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungDispoVerteilung))
		    {
		        return _BucherDispoVerteilung(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.BuchungKassenBonPositionen))
		    {
		        return _BucherKassenBonPositionen(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungVerkaufFurnituren))
		    {
		        return _BucherVerkaufFurnituren(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungVerteilung))
		    {
		        return _BucherVerteilung(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungTransfereingang))
		    {
		        return _BucherTransfereingang(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungTransfereingangStorno))
		    {
		        return _BucherTransfereingangStorno(buchung);
		    }
		    // Three receipt-cancellation kinds share one booking interface but each gets its own
		    // handler.
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungEmpfangStornoOhneTransferkonto))
		    {
		        return _BucherEmpfangStornoOhneTransferkonto(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungEmpfangStornoMitTransferkonto))
		    {
		        return _BucherEmpfangStornoMitTransferkonto(buchung);
		    }
		    if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungEmpfangFuerRetoure))
		    {
		        return _BucherEmpfangFuerRetoure(buchung);
		    }
		        if (buchung.GetType() == typeof(GlobaleDefinitionen.Buchungen.BuchungDispoEkKonditionen))
		        {
		            return _BucherDispoEkKonditionen(buchung);
		        }

            // Reached for any type not listed above, including subclasses of listed types, so the
            // caller gets null rather than an exception.
            return null;
		}

        /// <summary>
        /// Each delegate converts with as, which yields null instead of throwing when the booking
        /// does not implement the target interface, so that null is what the handler constructor
        /// would receive.
        /// </summary>
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherVerkauf = 
            buchung => new BucherVerkauf(buchung as GlobaleDefinitionen.IBuchungVerkauf);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherRuecknahme = 
            buchung => new BucherRuecknahme(buchung as GlobaleDefinitionen.IBuchungRuecknahme);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherAbgangFuerKundenretoure = 
            buchung => new BucherAbgangFuerKundenretoure(buchung as GlobaleDefinitionen.IBuchungAbgangFuerKundenretoure);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherZugangFuerRetoure =
            buchung => new BucherZugangFuerRetoure(buchung as GlobaleDefinitionen.IBuchungZugangFuerRetoure);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherDispoPlus = 
            buchung => new BucherDispoPlus(buchung as GlobaleDefinitionen.IBuchungDispoPlus);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherDispoMinus = 
            buchung => new BucherDispoMinus(buchung as GlobaleDefinitionen.IBuchungDispoMinus);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherVkAuswertKorrektur = 
            buchung => new BucherVkAuswertKorrektur(buchung as GlobaleDefinitionen.IBuchungUpdateBkorAuswertungsdaten);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherPreislagenKorrektur = 
            buchung => new BucherPreislagenKorrektur(buchung as GlobaleDefinitionen.IBuchungSwrPreislagenAktualisieren);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherSwrErzeugeFedasGg = 
            buchung => new BucherSwrErzeugeFedasGg(buchung as GlobaleDefinitionen.IBuchungSwrErzeugeFedasGg);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherAuswahlRuecknahme = 
            buchung => new BucherAuswahlRuecknahme(buchung as GlobaleDefinitionen.IBuchungAuswahlRuecknahme);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherWareneingang = 
            buchung => new BucherWareneingang(buchung as GlobaleDefinitionen.Buchungen.IBuchungWareneingang);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherWareneingangStorno =
            buchung => new BucherWareneingangStorno(buchung as GlobaleDefinitionen.Buchungen.IBuchungWareneingangStorno);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherZugangAbgang =
            buchung => new BucherZugangAbgang(buchung as GlobaleDefinitionen.Buchungen.IBuchungZugangAbgang);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherFilialverschiebung =
            buchung => new BucherFilialverschiebung(buchung as GlobaleDefinitionen.IBuchungFilialverschiebung);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherDispoVerteilung =
            buchung => new BucherDispoVerteilung(buchung as GlobaleDefinitionen.IBuchungDispoVerteilung);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherKassenBonPositionen =
            buchung => new BucherKassenBonPositionen(buchung as GlobaleDefinitionen.IBuchungKassenBonPositionen);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherVerkaufFurnituren =
            buchung => new BucherVerkaufFurnituren(buchung as GlobaleDefinitionen.Buchungen.IBuchungVerkaufFurnituren);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherVerteilung =
            buchung => new BucherVerteilung(buchung as GlobaleDefinitionen.Buchungen.IBuchungVerteilung);
        /// <summary>
        /// The booking class checked for this delegate is in the Buchungen sub-namespace, while the
        /// interface cast here is the one in the root GlobaleDefinitionen namespace.
        /// </summary>
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherTransfereingang =
            buchung => new BucherTransfereingang(buchung as GlobaleDefinitionen.IBuchungTransfereingang);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherTransfereingangStorno =
            buchung => new BucherTransfereingangStorno(buchung as GlobaleDefinitionen.Buchungen.IBuchungTransfereingangStorno);
        /// <summary>
        /// Builds the handler for BuchungEmpfangStornoOhneTransferkonto.
        /// </summary>
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherEmpfangStornoOhneTransferkonto = 
            buchung => new BucherEmpfangStornoOhneTransferkonto(buchung as GlobaleDefinitionen.Buchungen.IBuchungTransfereingangStorno);
        /// <summary>
        /// The shared interface is the same one BucherTransfereingangStorno receives, so a change
        /// to IBuchungTransfereingangStorno reaches four handler classes.
        /// </summary>
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherEmpfangStornoMitTransferkonto = 
            buchung => new BucherEmpfangStornoMitTransferkonto(buchung as GlobaleDefinitionen.Buchungen.IBuchungTransfereingangStorno);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherEmpfangFuerRetoure =
            buchung => new BucherEmpfangFuerRetoure(buchung as GlobaleDefinitionen.Buchungen.IBuchungTransfereingangStorno);
        internal static Func<GlobaleDefinitionen.IBuchung, IBucher> _BucherDispoEkKonditionen =
            buchung => new BucherDispoEkKonditionen(buchung as GlobaleDefinitionen.Buchungen.IBuchungDispoEkKonditionen);
        }
}
