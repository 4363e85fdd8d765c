/*
 * Creates an AlteTransfersLoeschenTaskAusfuehrer through IFabrik. The parameterless overload
 * always does so. The other overload does so only when the parameter selects
 * AlteTransfersLoeschenAlle, and otherwise returns null.
 */
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen.Bucher
{
    public class AlteTransfersLoeschenFabrik : IFabrik
    {
        #region IFabrik

        public T Erzeuge<T>() where T : class
        {
            return new AlteTransfersLoeschenTaskAusfuehrer() as T;
        }

        public T Erzeuge<T>(object parameter) where T : class
        {
            T bucher = default(T);
            // A parameter that is not a Tasks value falls back to default(Tasks), and that still
            // reaches the switch.
            Tasks task = (parameter is Tasks) ? (Tasks)parameter : default(Tasks);

            switch (task)
            {
                case Tasks.AlteTransfersLoeschenAlle:
                    bucher = new AlteTransfersLoeschenTaskAusfuehrer() as T;
                    break;
            }
            return bucher;
        }

        #endregion
    }
}
