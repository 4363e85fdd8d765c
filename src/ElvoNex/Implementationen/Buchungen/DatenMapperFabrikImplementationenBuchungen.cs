/*
 * Creates the mappers and the open-position finder used by the booking code. Each supported
 * interface has its own static delegate, and callers ask for an instance through Erzeuge<T>.
 * Because the delegates are internal and writable, code in the same assembly can replace one to
 * supply a different implementation, and Reset puts all defaults back. The delegates are static,
 * so any replacement affects every caller in the process until Reset runs.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
  public static class DatenMapperFabrikImplementationenBuchungen
  {
    /// <summary>
    /// Each default delegate builds a new instance per call, so callers never share a mapper
    /// object.
    /// </summary>
    internal static Func<IAbesMapper> _AbesMapper = () => new AbesMapper();
    internal static Func<IAkekMapper> _AkekMapper = () => new AkekMapper();
    internal static Func<IAkezMapper> _AkezMapper = () => new AkezMapper();
    internal static Func<IArekMapper> _ArekMapper = () => new ArekMapper();
    internal static Func<IArvkMapper> _ArvkMapper = () => new ArvkMapper();
    internal static Func<IArtikelpreiseMapper> _ArtikelpreiseMapper = () => new ArtikelpreiseMapper();
    internal static Func<IBkopMapper> _BkopMapper = () => new BkopMapper();
    internal static Func<IBpagMapper> _BpagMapper = () => new BpagMapper();
    internal static Func<IBparMapper> _BparMapper = () => new BparMapper();
    internal static Func<IOffeneArtikelAuftragsPositionErmittler> _OffeneArtikelAuftragsPositionErmittler = () => new OffeneArtikelAuftragsPositionErmittler();
    internal static Func<IPreisPositionMapper> _PreisPositionMapper = () => new PreisPositionMapper();
    internal static Func<IPrlpMapper> _PrlpMapper = () => new PrlpMapper();

    /// <summary>
    /// Restores the default factories.
    /// </summary>
    public static void Reset()
    {
      _AbesMapper = () => new AbesMapper();
      _AkekMapper = () => new AkekMapper();
      _AkezMapper = () => new AkezMapper();
      _ArekMapper = () => new ArekMapper();
      _ArvkMapper = () => new ArvkMapper();
      _ArtikelpreiseMapper = () => new ArtikelpreiseMapper();
      _BkopMapper = () => new BkopMapper();
      _BpagMapper = () => new BpagMapper();
      _BparMapper = () => new BparMapper();
      _OffeneArtikelAuftragsPositionErmittler = () => new OffeneArtikelAuftragsPositionErmittler();
      _PrlpMapper = () => new PrlpMapper();
      _PreisPositionMapper = () => new PreisPositionMapper();
    }

    /// <summary>
    /// The type must match exactly: asking for a concrete class such as AbesMapper, or for an
    /// interface that is not listed, reaches the throw below. The cast through object is needed
    /// because the compiler cannot convert a specific interface straight to an open T.
    /// </summary>
    public static T Erzeuge<T>()
    {
      if (typeof(T) == typeof(IAbesMapper))
      {
        return (T)(object)_AbesMapper();
      }
      if (typeof(T) == typeof(IAkekMapper))
      {
        return (T)(object)_AkekMapper();
      }
      if (typeof(T) == typeof(IAkezMapper))
      {
        return (T)(object)_AkezMapper();
      }
      if (typeof(T) == typeof(IArekMapper))
      {
        return (T)(object)_ArekMapper();
      }
      if (typeof(T) == typeof(IArvkMapper))
      {
        return (T)(object)_ArvkMapper();
      }
      if (typeof(T) == typeof(IArtikelpreiseMapper))
      {
        return (T)(object)_ArtikelpreiseMapper();
      }
      if (typeof(T) == typeof(IBkopMapper))
      {
        return (T)(object)_BkopMapper();
      }
      if (typeof(T) == typeof(IBpagMapper))
      {
        return (T)(object)_BpagMapper();
      }
      if (typeof(T) == typeof(IBparMapper))
      {
        return (T)(object)_BparMapper();
      }
      if (typeof(T) == typeof(IOffeneArtikelAuftragsPositionErmittler))
      {
        return (T)(object)_OffeneArtikelAuftragsPositionErmittler();
      }
      if (typeof(T) == typeof(IPreisPositionMapper))
      {
        return (T)(object)_PreisPositionMapper();
      }
      if (typeof(T) == typeof(IPrlpMapper))
      {
        return (T)(object)_PrlpMapper();
      }
      // The exception text is the full type name, for example a request for an unlisted interface
      // names that interface.
      throw new NotSupportedException(typeof(T).ToString());
    }
  }
}
