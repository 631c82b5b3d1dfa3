// Stand-in for the program's hidden-string decoder (not the real one): it decodes nothing and gives
// an opaque placeholder made of the three numbers, so that every triple names its own string.
partial class Module
{
    internal static string c(int a, int b, int c)
    {
        return "c" + a + "_" + b + "_" + c;
    }
}
