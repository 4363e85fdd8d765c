using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BpagImplementation : ImplementationenBasis<Bpag, IBpagMapper>, IBpagService
    {
        #region Constructor

        public BpagImplementation()
            : base(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IBpagMapper>())
        {
        }

        public BpagImplementation(IBpagMapper mapper)
            : base(mapper)
        { }

        public BpagImplementation(IBpagMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }

        #endregion Constructor

        #region Methoden

#if !Android && !iOS
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public FehlerObjekt AendereVerteilung(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert)
        {
            return Mapper.AktualisiereVerteilung(serverParameter, parameterListe, keyVert);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<Bpag> ErmittleOffeneDispoMengeFuer(ServerParameter parameter, int keyAgru, byte keyAaus, DateTime von, DateTime bis)
        {
            return Mapper.ErmittleDisposFuer(parameter, keyAgru, keyAaus, von, bis);
        }
#endif
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public IList<Bpag> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr)
        {
            return Mapper.HoleAlleFuerAuftragsNrLieferant(parameter, filter, auftragsnr);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public IList<Bpag> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            return Mapper.HoleAlleOhneAuftragsNrLieferant(parameter, filter);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter parameter, int bestNr, string bestDatei)
        {
            return Mapper.AktualisiereEdiDateiInfos(parameter, bestNr, bestDatei);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public DateTime? ErmittleNaechstenLieferterminFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return Mapper.ErmittleNaechstenLieferterminFuer(parameter, keyAgru, keyAaus);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public int ErmittleDispomengeDerNaechsten7Tage(ServerParameter parameter)
        {
            return Mapper.ErmittleDispomengeDerNaechsten7Tage(parameter);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public int ErmittleNosDispomenge(ServerParameter parameter)
        {
            return Mapper.ErmittleNosDispomenge(parameter);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public Bpag ErmittleAnzahlDerFilialenImAuftrag(ServerParameter parameter, int bestNr)
        {
            return Mapper.ErmittleAnzahlDerFilialenImAuftrag(parameter, bestNr);
        }

        #endregion Methoden
    }
}
