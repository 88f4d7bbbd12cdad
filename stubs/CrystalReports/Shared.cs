// Stand-in for the Crystal Reports for .NET shared types (namespace CrystalDecisions.Shared): only the two
// types the report layer names (ExportOptions in a ToolboxBitmap attribute, RequestContext as a parameter type).
namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}
