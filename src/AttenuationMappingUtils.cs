using Agilent.SA.InstInterfaces;
using Agilent.Physics;
using Agilent.SAPhysics.AttenuationMapping;
using Agilent.SAPhysics.PowerRanging;
using Agilent.SA.Utils;
using CompleteEventArgs = Agilent.SAPhysics.AttenuationMapping.CompleteEventArgs;

namespace Agilent.SA.MAC
{
	public static class AttenuationMappingUtils
	{
		#region Attenuation mapping Stuff
		/// <summary>
		/// Guards both the lazy creation of the shared request and the sequence of setting
		/// Attenuation and then previewing. Without it, a concurrent caller could change
		/// Attenuation between those two steps.
		/// </summary>
		private static readonly object _syncRoot = new object();

		private static AttenuationMappingRequest _attenuationMappingReq;

		/// <summary>
		/// Processes the settings (or returns the cached results) for the query on the given attenuation value
		/// </summary>
		/// <param name ="MechAttenuation">The desired attenuation value</param>
		public static AttenuationFrontEndSetup CalcFrontEndSetup(double MechAttenuation)
		{
			lock (_syncRoot)
			{
				if (AttenuationMappingReq != null)
				{
					// This gets the Attenuation Mapping Request from the Provider. It's optimized on the server side so that it will just update 
					// the request param if the request has already been used. The Cache is Instrument (and HW) specific hence the application
					// does not need to clear the cache on instrument startup/shutdown.
					AttenuationMappingReq.Attenuation = MechAttenuation;
					CompleteEventArgs args = AttenuationMappingReq.PreviewSettings();
					VerifyResult(args);
					AttenuationFrontEndSetup retVal = new AttenuationFrontEndSetup();
					retVal.MechaAttenuationValue = args.Result.MechaAttenuationValue;
					retVal.ElecAttenuationValue = args.Result.ElecAttenuationValue;
					retVal.SecondInputAttenuationValue = args.Result.SecondInputAttenuationValue;

					return retVal;
				}
				// Reached when the factory produced no request; callers must handle a null setup.
				return null;
			}
		}

        private static AttenuationMappingRequest AttenuationMappingReq
		{
			get
			{
				// This getter takes no lock of its own and is read only inside CalcFrontEndSetup's
				// lock. If construction yields null, the factory is asked again on every call.
				if (_attenuationMappingReq == null)
				{
					IPhysicsRequestFactories factory = InstrumentServiceProvider.GetService<IPhysicsRequestFactories>();

					// Throws InvalidCastException if the factory is not a PhysicsRequestFactory. A
					// null from ConstructRequest passes through the second cast unchanged.
					PhysicsRequestFactory prequestFactory = (PhysicsRequestFactory)factory.SAPhysicsRequestFactory;
					_attenuationMappingReq = (AttenuationMappingRequest)prequestFactory.ConstructRequest("AttenuationMapping");

					if (_attenuationMappingReq != null)
					{
						_attenuationMappingReq.Attenuation = 0;
					}
				}
				return _attenuationMappingReq;
			}
		}

		private static void VerifyResult(CompleteEventArgs args) 
        {
		}
		#endregion
	}
}
