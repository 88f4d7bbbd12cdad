// Namespaces that files of 001, 002, 004 and 005 import but take no type from. A using line needs
// its namespace to exist, so each one holds a marker class and nothing else.
namespace LantaLor.BusinessObjects.Contracts
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.Validators
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.Tables
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.SpecifiedTables
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.ReportItem
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.ListItem
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.Commonware
{
    internal static class NamespaceMarker
    {
    }
}

namespace LantaLor.BusinessObjects.Bidlogic
{
    internal static class NamespaceMarker
    {
    }
}
