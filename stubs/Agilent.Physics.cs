// Stand-in for the maker's Agilent.Physics assembly: IF types, signal inputs, physics messages and
// the request factory. The factory constructs "PowerRanging" and "AttenuationMapping" requests, and
// null for any other name.
namespace Agilent.Physics
{
    public enum IFTypes { IFLow, IFHigh }

    public enum SignalInput { Rf }

    public class PhysicsInformation
    {
        public PhysicsInformation(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public class PhysicsRequestFactory
    {
        public object ConstructRequest(string requestName)
        {
            switch (requestName)
            {
                case "PowerRanging":
                    return new Agilent.SAPhysics.PowerRanging.PowerRangingRequest();
                case "AttenuationMapping":
                    return new Agilent.SAPhysics.AttenuationMapping.AttenuationMappingRequest();
                default:
                    return null;
            }
        }
    }
}
