// Namespaces that files of this part import but take no type from (ReportsRepository.11.cs,
// ReportsRepository.21.cs); a using line needs its namespace to exist.
namespace LantaLor.ReportAccessLayer.ReportsDataSetTableAdapters
{
}

namespace LantaLor.DataAccess
{
}
