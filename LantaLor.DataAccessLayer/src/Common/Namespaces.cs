// StateDataAccess.cs imports this namespace but takes no type from it; the using line needs the
// namespace to exist.
namespace LantaLor.DataAccessLayer.Common
{
}
