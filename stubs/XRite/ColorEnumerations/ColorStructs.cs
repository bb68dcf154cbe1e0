// Small working replacement of the maker's shared library XRite.ColorEnumerations (colour structures).
namespace XRite.ColorEnumerations
{
    public static class ColorStructs
    {
        public struct CIELABCOORD
        {
            public double L;
            public double a;
            public double b;

            public CIELABCOORD(double L, double a, double b)
            {
                this.L = L;
                this.a = a;
                this.b = b;
            }
        }
    }
}
