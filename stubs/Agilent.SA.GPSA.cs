// Stand-in for the maker's Agilent.SA.GPSA assembly: the (x, y) point of a correction curve.
namespace Agilent.SA.GPSA
{
    public struct XYPair
    {
        public double X;
        public double Y;
    }
}
