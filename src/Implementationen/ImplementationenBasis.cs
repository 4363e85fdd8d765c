/*
 * Generic service base that hands reads and deletes straight to the mapper and sends every save
 * through one private path. Whether InitialisiereImplementation has been called decides whether
 * that path uses the caller's access or opens a transaction from the factory. The mapper's errors
 * are gathered for each element into one FehlerObjekt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// Base of the table services: the service operations run through the mapper. Bound to a
	/// caller's database access, saving writes in the caller's transaction; unbound, a save runs
	/// in a session of its own, so a list is saved whole or not at all.
	/// </summary>
	public abstract class ImplementationenBasis<T, TMapper> : IImplementation<T>
		where T : class
		where TMapper : IDatenMapper<T>
	{
		private readonly IDbSessionFactory _DbSessionFactory;

		/// <summary>
		/// Non-null only after InitialisiereImplementation has run; it decides which save path is
		/// taken.
		/// </summary>
		protected IDbZugriff _DbZugriff;

		protected ImplementationenBasis(TMapper mapper)
			: this(mapper, new DbSessionFactory())
		{
		}

		protected ImplementationenBasis(TMapper mapper, IDbSessionFactory sessionFactory)
		{
			Mapper = mapper;
			_DbSessionFactory = sessionFactory;
		}

		protected TMapper Mapper { get; private set; }

		/// <summary>
		/// Every read of this property asks the factory for a new session.
		/// </summary>
		protected IDbSession DbSession
		{
			get { return _DbSessionFactory.CreateSession(); }
		}

		public virtual void InitialisiereImplementation(IDbZugriff dbZugriff)
		{
			_DbZugriff = dbZugriff;
			Mapper.InitialisiereMapper(dbZugriff);
		}

		/// <summary>
		/// Impersonation Allowed lets WCF run the call under the caller's identity when the service
		/// is configured to impersonate for all operations.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public ObservableCollection<T> HoleAlle(ServerParameter serverParameter)
		{
			return Mapper.HoleAlle(serverParameter);
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
		{
			return Mapper.HoleAlleFuerFilter(serverParameter, filterkriterien);
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public T HoleEinen(ServerParameter serverParameter, T element)
		{
			return Mapper.HoleEinen(serverParameter, element);
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public virtual FehlerObjekt Speichere(ServerParameter serverParameter, T element)
		{
			return _SpeichereInTransaktion(serverParameter, new List<T> { element });
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public virtual FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<T> liste)
		{
			return _SpeichereInTransaktion(serverParameter, liste);
		}

		/// <summary>
		/// Returns a new FehlerObjekt without reading the mapper's error messages, and runs on
		/// whatever access the mapper holds.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public FehlerObjekt Loesche(ServerParameter serverParameter, T element)
		{
			Mapper.Loesche(serverParameter, element);
			return new FehlerObjekt();
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public FehlerObjekt LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
		{
			Mapper.LoescheFuerFilter(serverParameter, filterkriterien);
			return new FehlerObjekt();
		}

		private FehlerObjekt _SpeichereInTransaktion(ServerParameter serverParameter, IList<T> liste)
		{
			if (_DbZugriff != null)
			{
				return _Speichere(serverParameter, liste);
			}
			// The mapper is bound to the transaction's access only inside the lambda; the finally
			// rebinds it to null even when a save throws.
			return DbSession.FuehreInTransaktionAus(dbZugriff =>
			{
				Mapper.InitialisiereMapper(dbZugriff);
				try
				{
					return _Speichere(serverParameter, liste);
				}
				finally
				{
					Mapper.InitialisiereMapper(null);
				}
			});
		}

		private FehlerObjekt _Speichere(ServerParameter serverParameter, IList<T> liste)
		{
			var fehler = new FehlerObjekt();
			foreach (T element in liste)
			{
				Mapper.Speichere(serverParameter, element);
				// Messages are read after each element and appended, so if the second of three
				// elements yields two messages, the result holds those two; an empty list yields a
				// FehlerObjekt with nothing added.
				fehler.AddRange(Mapper.AktuelleFehlermeldungen);
			}
			return fehler;
		}
	}
}
