// Stand-in for the maker's Keysight.SA.Data assembly: the enum parameter that a measurement hands in.
namespace Keysight.SA.Data
{
    public interface IEnumParameter
    {
        object Value { get; }
    }
}
