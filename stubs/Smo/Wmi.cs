// Stand-in for Microsoft.SqlServer.Management.Smo.Wmi: the program only imports the namespace
// and calls nothing in it, so it holds one empty type to exist.
namespace Microsoft.SqlServer.Management.Smo.Wmi
{
    public class ManagedComputer
    {
    }
}
