using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// The item data access v 1.
    /// </summary>
    public class ItemDataAccessV1 : DataAccessV1<Item, string>, IItemDataAccessV1, IDataAccessV1<Item, string>
    {
        /// <summary>
        /// Initializes a new instance of the ItemDataAccessV1 class.
        /// </summary>
        /// <param name="appSettings">The application settings.</param>
        public ItemDataAccessV1(AppSettings appSettings)
            : base(appSettings)
        {
        }
    }
}
