/*
 * Wraps Guid.NewGuid behind IGuidErzeuger, so each call returns a new random GUID and consumers
 * can be handed another implementation.
 */
using System;

namespace GlobaleDefinitionen
{
	public class GuidErzeuger : IGuidErzeuger
	{
		public Guid ErzeugeGuid()
		{
			return Guid.NewGuid();
		}
	}
}
