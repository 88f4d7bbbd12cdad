/*
 * Item search criteria that add a catalogue-null flag plus item type and category filters.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class ItemSearchCriteria : BaseSearchCriteria
	{
        public virtual bool CatalogueIsNull { get; set; }

        public virtual string ItemType { get; set; }

        public virtual string ItemCategory { get; set; }

	}
}
