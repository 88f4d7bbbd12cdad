// Namespaces that files of this part import but take no type from (ReportsRepository.ItemQueriesAndColumns.cs,
// ReportsRepository.SponsorAndClassificationLookups.cs); a using line needs its namespace to exist.
namespace LantaLor.ReportAccessLayer.ReportsDataSetTableAdapters
{
}

namespace LantaLor.DataAccess
{
}
