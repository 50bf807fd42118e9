// Stand-in for the AdvancedInspector editor plug-in: CSharpRoot only imports its namespace (a stand-in).
namespace AdvancedInspector
{
    public class InspectAttribute : System.Attribute
    {
    }
}
