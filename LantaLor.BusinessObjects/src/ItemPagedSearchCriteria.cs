/*
 * Paged item search criteria that add a catalogue-null flag, type and category filters, and a
 * BasketItems count to the base paging fields.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    public class ItemPagedSearchCriteria : BasePagedSearchCriteria
    {
        public virtual bool CatalogueIsNull { get; set; }

        public virtual string FilterType { get; set; }

        public virtual string FilterCategory { get; set; }

        public virtual int BasketItems { get; set; }
    }
}
