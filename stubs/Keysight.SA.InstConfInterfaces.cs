// Stand-in for the maker's Keysight.SA.InstConfInterfaces assembly: the instrument's product families.
namespace Keysight.SA.InstConfInterfaces
{
    public enum ProductFamilyEnum { MXA, PXA }
}
