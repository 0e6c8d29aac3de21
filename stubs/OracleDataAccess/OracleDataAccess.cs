// Stand-in for the Oracle.DataAccess namespace (ODP.NET): the program imports it with
// "using Oracle.DataAccess;" but uses nothing from it, so it only has to exist.
namespace Oracle.DataAccess
{
    internal static class NamespaceMarker
    {
    }
}
