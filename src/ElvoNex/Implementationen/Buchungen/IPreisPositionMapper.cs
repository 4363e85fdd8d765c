/*
 * Maps database records given as IDataRecord to PreisPosition objects. It loads prices per keyAgru
 * and keyAaus, per date, or for a list of keyAgru values from a date on.
 * InitialisiereServerParameter sets a parameter apart from the ones passed per call, and a flag
 * tells whether prices can be reduced further.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface IPreisPositionMapper: IDatenMapper<PreisPosition>
  {
    PreisPosition ErzeugeDatenObjektAus(IDataRecord datensatz);

    void InitialisiereServerParameter(ServerParameter serverParameter);

    ObservableCollection<PreisPosition> HoleArtikelpreiseFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

    Artikelpreise HoleArtikelpreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime abDatum);

    bool KoennenPreiseWeiterReduziertWerden { get; set; }

    List<PreisPosition> HoleArtikelpreiseFuer(ServerParameter serverParameter, List<int> keyAgruListe, DateTime abDatum);

  }
}
