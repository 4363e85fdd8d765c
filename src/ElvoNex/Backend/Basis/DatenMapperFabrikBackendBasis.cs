/*
 * Gives back a new default object for the requested interface type: ISchluesselGeneratorBasis
 * yields a SchluesselGeneratorBasis and IAbfragenAusfuehrer yields an AbfragenAusfuehrer, each a
 * new instance on every call.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Creates the default key generator and query executor.
    /// </summary>
    public static class DatenMapperFabrikBackendBasis
    {
        public static T Erzeuge<T>()
        {
            if (typeof(T) == typeof(ISchluesselGeneratorBasis))
            {
                return (T)(object)new SchluesselGeneratorBasis();
            }
            if (typeof(T) == typeof(IAbfragenAusfuehrer))
            {
                return (T)(object)new AbfragenAusfuehrer();
            }
            // Any other T fails here with its full name as the message, including the two concrete
            // classes.
            throw new NotSupportedException(typeof(T).FullName);
        }
    }
}
