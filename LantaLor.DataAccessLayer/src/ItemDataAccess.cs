/*
 * Reads and writes catalogue items in the Access database through an OleDb Repository, mostly
 * through saved queries, and moves items between that database and .csv, .xls or .xlsx files. Each
 * public operation opens its own Repository on AppSettings.Mdb, while the overloads that take a
 * Repository run inside the caller's transaction, so Insert(Item), Update(Item) and ImportAll can
 * commit or roll back several steps together. Parameter arrays are kept in Repository's cache
 * under a query name or query text and refilled on each call; because OleDb binds parameters by
 * position, each array's order must match the order its query uses. In Offline mode, inserts,
 * updates, catalogue-number changes and deletes also record an OfflineChange in the same
 * transaction. OleDb errors become a failed Result with the provider's message, while other
 * exceptions, such as the format errors of the file import, reach the caller.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using System;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using System.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Holds all CRUD operation for the catalogue items (table Items), through the Items_* saved
    /// queries that the report layer's upgrade methods create.
    /// </summary>
    public class ItemDataAccess : DataAccess<Item, int>, IItemDataAccess
    {
        /// <summary>
        /// The column layout of an item export file; the import reads the same names back.
        /// </summary>
        private static readonly string[] ExportColumns = new string[]
        {
            "ID", "CatalogueNumber", "Title", "Value1", "DonorFirstName", "DonorLastName", "Category", "Type", "Company",
            "Address1", "Address2", "City", "Phone", "State", "Zip", "Description", "Description2", "Description3",
            "Description4", "IfSurcharge", "Item1", "Item2", "Item3", "Item4", "StartingBid", "Increment", "LabelChoice",
            "ItemDate", "Email", "WebAddress"
        };

        /// <summary>
        /// Initialized the new instance of <see cref="DataAccess<Item,int>"/> with Appsettings.
        /// </summary>
        /// <param name="appSettings">Holds the <see cref="BusinessObjects.AppSettings"/>.</param>
        public ItemDataAccess(AppSettings appSettings) : base(appSettings)
        { }

        #region Parameters

        /// <summary>
        /// Parameters of Items_Insert (33, in the order the saved query declares them) or of
        /// Items_Update (30, with @ItemID after @WebAddress), filled from the item. A catalogue
        /// number, group or group catalogue number of 0 is stored as NULL, which is how the item
        /// queries tell an item without one.
        /// </summary>
        private static OleDbParameter[] ItemParameters(string spName, Item data)
        {
            // The layout is chosen by an exact, case-sensitive match on the name. "Items_Update"
            // gives the 30-slot update layout, and any other name gives the 33-slot insert layout.
            // The two callers in this class pass only the literals "Items_Insert" and
            // "Items_Update".
            bool isUpdate = spName.Equals("Items_Update");
            // OleDb binds parameters by position, not by name, so each array's order must stay the
            // order in which the saved query declares its parameters; the names only document that
            // order. The array is built and cached only when the cache has none for the name, so
            // any change to a layout here needs a matching change to the saved query.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(spName) ?? Repository.CacheParameters(spName,
                isUpdate
                ? new OleDbParameter[]
                {
                    Repository.CreateParameter("@Title", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4),
                    Repository.CreateParameter("@Value1", OleDbType.Currency, 8),
                    Repository.CreateParameter("@DonorFirstName", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@DonorLastName", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Category", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Type", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Company", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Address1", OleDbType.VarChar, 500),
                    Repository.CreateParameter("@Address2", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@City", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Phone", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@State", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Zip", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Description", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@IfSurcharge", OleDbType.Boolean, 2),
                    Repository.CreateParameter("@Item1", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Item2", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Item3", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Item4", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@StartingBid", OleDbType.Currency, 8),
                    Repository.CreateParameter("@Increment", OleDbType.Currency, 8),
                    Repository.CreateParameter("@LabelChoice", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@ItemDt", OleDbType.VarChar, 30),
                    Repository.CreateParameter("@Email", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@WebAddress", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@ItemID", OleDbType.Integer, 4),
                    Repository.CreateParameter("@Description2", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@Description3", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@Description4", OleDbType.VarChar, 0)
                }
                : new OleDbParameter[]
                {
                    Repository.CreateParameter("@Title", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4),
                    Repository.CreateParameter("@Value1", OleDbType.Currency, 8),
                    Repository.CreateParameter("@DonorFirstName", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@DonorLastName", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Category", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Type", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Company", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Address1", OleDbType.VarChar, 500),
                    Repository.CreateParameter("@Address2", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@City", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Phone", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@State", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Zip", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Description", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@IfSurcharge", OleDbType.Boolean, 2),
                    Repository.CreateParameter("@Item1", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Item2", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Item3", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@Item4", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@StartingBid", OleDbType.Currency, 8),
                    Repository.CreateParameter("@Increment", OleDbType.Currency, 8),
                    Repository.CreateParameter("@LabelChoice", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@ItemDt", OleDbType.VarChar, 30),
                    Repository.CreateParameter("@Email", OleDbType.VarChar, 255),
                    Repository.CreateParameter("@WebAddress", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@Description2", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@Description3", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@Description4", OleDbType.VarChar, 0),
                    Repository.CreateParameter("@BasketItemID", OleDbType.VarChar, 100),
                    Repository.CreateParameter("@GroupID", OleDbType.Integer, 4),
                    Repository.CreateParameter("@BasketCatID", OleDbType.VarChar, 100),
                    Repository.CreateParameter("@GroupCatID", OleDbType.Integer, 4)
                });

            //Assign the values to the parameters object
            sqlParameters[0].Value = (object)data.Title ?? DBNull.Value;
            // Every slot is assigned on each call, both the shared slots 0 to 25 and the
            // layout-specific ones below, so no value from an earlier item can remain in a reused
            // array. Reference-typed fields that are null are sent as DBNull, because OleDb needs
            // DBNull.Value, not null, to send SQL NULL.
            sqlParameters[1].Value = data.CatalogueNumber == 0 ? (object)DBNull.Value : data.CatalogueNumber;
            // Value1, IfSurcharge, StartingBid and Increment are assigned without a null or zero
            // check. Unlike the catalogue number, a 0 in these fields is stored as 0, not as NULL.
            sqlParameters[2].Value = data.Value1;
            sqlParameters[3].Value = (object)data.DonorFirstName ?? DBNull.Value;
            sqlParameters[4].Value = (object)data.DonorLastName ?? DBNull.Value;
            sqlParameters[5].Value = (object)data.Category ?? DBNull.Value;
            sqlParameters[6].Value = (object)data.Type ?? DBNull.Value;
            sqlParameters[7].Value = (object)data.Company ?? DBNull.Value;
            sqlParameters[8].Value = (object)data.Address1 ?? DBNull.Value;
            sqlParameters[9].Value = (object)data.Address2 ?? DBNull.Value;
            sqlParameters[10].Value = (object)data.City ?? DBNull.Value;
            sqlParameters[11].Value = (object)data.Phone ?? DBNull.Value;
            sqlParameters[12].Value = (object)data.State ?? DBNull.Value;
            sqlParameters[13].Value = (object)data.Zip ?? DBNull.Value;
            sqlParameters[14].Value = (object)data.Description ?? DBNull.Value;
            sqlParameters[15].Value = data.IfSurcharge;
            sqlParameters[16].Value = (object)data.Item1 ?? DBNull.Value;
            sqlParameters[17].Value = (object)data.Item2 ?? DBNull.Value;
            sqlParameters[18].Value = (object)data.Item3 ?? DBNull.Value;
            sqlParameters[19].Value = (object)data.Item4 ?? DBNull.Value;
            sqlParameters[20].Value = data.StartingBid;
            sqlParameters[21].Value = data.Increment;
            sqlParameters[22].Value = (object)data.LabelChoice ?? DBNull.Value;
            // When the item has no date, NULL is sent. When it has one, the DateTime itself is
            // bound to the slot created as @ItemDt.
            sqlParameters[23].Value = data.ItemDate.HasValue ? (object)data.ItemDate.Value : DBNull.Value;
            sqlParameters[24].Value = (object)data.Email ?? DBNull.Value;
            sqlParameters[25].Value = (object)data.WebAddress ?? DBNull.Value;
            // The layouts part at slot 26. In the update layout, slot 26 is the item id and slots
            // 27 to 29 hold Description2 to Description4, which is why @ItemID sits after
            // @WebAddress. In the insert layout, slots 26 to 28 hold the descriptions, followed by
            // BasketItemID, GroupID, BasketCatID and GroupCatID in slots 29 to 32. The update
            // layout sends no basket or group values at all.
            if (isUpdate)
            {
                sqlParameters[26].Value = data.Id;
                sqlParameters[27].Value = (object)data.Description2 ?? DBNull.Value;
                sqlParameters[28].Value = (object)data.Description3 ?? DBNull.Value;
                sqlParameters[29].Value = (object)data.Description4 ?? DBNull.Value;
            }
            else
            {
                sqlParameters[26].Value = (object)data.Description2 ?? DBNull.Value;
                sqlParameters[27].Value = (object)data.Description3 ?? DBNull.Value;
                sqlParameters[28].Value = (object)data.Description4 ?? DBNull.Value;
                // BasketItemID and BasketCatID are strings and become NULL only when they are
                // null. An empty string is stored as empty text, unlike a GroupID of 0, which is
                // stored as NULL.
                sqlParameters[29].Value = (object)data.BasketItemID ?? DBNull.Value;
                sqlParameters[30].Value = data.GroupID == 0 ? (object)DBNull.Value : data.GroupID;
                sqlParameters[31].Value = (object)data.BasketCatID ?? DBNull.Value;
                sqlParameters[32].Value = data.GroupCatID == 0 ? (object)DBNull.Value : data.GroupCatID;
            }

            return sqlParameters;
        }

        /// <summary>
        /// The four parameters of the item search queries (Items_SelectAllSearch, Items_SelectCount,
        /// Items_SelectAllSearchV1): no search text, the type and category filters (null = any) and
        /// whether only the items without a catalogue number are wanted.
        /// </summary>
        private static OleDbParameter[] SearchParameters(string spName, string type, string category, bool catalogIsNull, int extra)
        {
            // The array is cached under the query name, and its length is fixed by the extra count
            // of the first call for that name. Each call site keeps one extra value per name: 0
            // for Items_SelectAllSearch, Items_SelectCount and Items_SelectAllSearchV1, and 2 for
            // Items_SelectAllPagedSearchNewV1. A cached array therefore always has the slots its
            // caller fills.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(spName);
            if (sqlParameters == null)
            {
                // The array has four shared slots plus the extra ones. With extra 2 it holds six:
                // slots 4 and 5 are created here but filled by SelectAllNewV1 after this method
                // returns.
                sqlParameters = new OleDbParameter[4 + extra];
                sqlParameters[0] = Repository.CreateParameter("@SearchText", OleDbType.VarChar, 255);
                sqlParameters[1] = Repository.CreateParameter("@Type", OleDbType.VarChar, 255);
                sqlParameters[2] = Repository.CreateParameter("@Category", OleDbType.VarChar, 255);
                sqlParameters[3] = Repository.CreateParameter("@CatalogIsNull", OleDbType.Boolean, 2);
                // The paged query also reads the undeclared range of ids.
                if (extra > 0)
                {
                    sqlParameters[4] = Repository.CreateParameter("@FromID", OleDbType.Integer, 4);
                    sqlParameters[5] = Repository.CreateParameter("@ToID", OleDbType.Integer, 4);
                }
                Repository.CacheParameters(spName, sqlParameters);
            }

            // The search text is always sent as NULL; no caller in this class passes a text
            // search.
            sqlParameters[0].Value = DBNull.Value;
            // An empty string counts as no filter, the same as null: a type of "" and a type of
            // null both send NULL.
            sqlParameters[1].Value = string.IsNullOrEmpty(type) ? (object)DBNull.Value : type;
            sqlParameters[2].Value = string.IsNullOrEmpty(category) ? (object)DBNull.Value : category;
            // The flag is sent as true or false, never as NULL. The unfiltered callers
            // GetTotalRecords, SelectAllItem and SelectAllItemsV1 pass false.
            sqlParameters[3].Value = catalogIsNull;

            return sqlParameters;
        }

        #endregion

        /// <summary>
        /// Insert a new <see cref="Item"/> in to database
        /// </summary>
        /// <param name="data">Holds the <see cref="Item"/></param> 
        /// <returns>Returns the <see cref="Result<int>"/></returns>
        public override Result<int> Insert(Item data)
        {
            // The result starts as a success and is then replaced by the inner Insert's result, so
            // Data carries the new item id when the insert works.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Intializing the Unit Of Work
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The inner Insert and any offline change record it writes both run in this
                    // transaction, so they are committed or rolled back together.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    result = Insert(repository, data);
                    // The inner overload catches its own OleDb errors and reports them in the
                    // result. A failed insert therefore arrives here as IsSuccessful false rather
                    // than as an exception, and must be rolled back explicitly.
                    if (!result.IsSuccessful)
                    {
                        repository.RollbackTransaction();
                        return result;
                    }

                    //Commit the Unit of Work
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    // This handler is reached for OleDb errors outside the inner Insert, such as
                    // those raised while beginning or committing the transaction.
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Insert a <see cref="Item"/> in to database, inside the caller's Unit Of Work
        /// </summary>
        /// <param name="repository">Holds the Unit Of Work<see cref="Repository"/>.</param> 
        /// <param name="data">Holds the <see cref="Item"/></param> 
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> Insert(Repository repository, Item data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // The insert layout has no item id. The database gives the row its id, and any Id
            // already set on data is replaced below when the insert affects a row.
            OleDbParameter[] sqlParameters = ItemParameters("Items_Insert", data);

            try
            {
                //Executing the Stored Procedure
                if (repository.ExecuteSP("Items_Insert", sqlParameters) > 0)
                {
                    // The new id is read on the same connection that made the row.
                    result.Data = SelectIdentity(repository).Data;
                    // The new id is written back into the caller's item so that the offline change
                    // record below, and any later update of this object, refer to the new row. For
                    // example, if @@IDENTITY returns 418, both result.Data and data.Id become 418.
                    data.Id = result.Data;
                }

                #region Offline Changes
                // Mode is compared case-sensitively with "Offline", so any other value, including
                // "offline", writes no change record. The record is saved through this same
                // repository, inside the caller's transaction.
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Items", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Add });
                    }
                }
                #endregion
            }
            catch (OleDbException oledbException)
            {
                // No rollback here, because the transaction belongs to the caller.
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Updates the <see cref="Item"/> in database
        /// </summary>  
        /// <param name="data">Holds the <see cref="Item"/></param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public override Result<int> Update(Item data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // This follows the same unit of work as Insert(Item). The inner Update runs in
                    // this transaction, and a failed result is rolled back here; the exceptions
                    // caught below come from beginning or committing the transaction.
                    result = Update(repository, data);
                    if (!result.IsSuccessful)
                    {
                        repository.RollbackTransaction();
                        return result;
                    }

                    // A result with Data 0, meaning no item matched, is still a success and is
                    // committed, together with any offline change record.
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the <see cref="Item"/> in database, inside the caller's Unit Of Work
        /// </summary>
        /// <param name="repository">Holds the Unit of work <see cref="Repository"/></param>
        /// <param name="data">Holds the <see cref="Item"/></param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> Update(Repository repository, Item data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // The update layout puts data.Id in slot 26, so data.Id must hold the id of the row to
            // change.
            OleDbParameter[] sqlParameters = ItemParameters("Items_Update", data);

            try
            {
                // The affected-row count is returned as is. 0 means no item had this id.
                result.Data = repository.ExecuteSP("Items_Update", sqlParameters);

                #region Offline Changes
                // Unlike the insert, the change record is written whatever the affected-row count
                // was, using the caller's data.Id.
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Items", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Update });
                    }
                }
                #endregion
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the <see cref="Item"/> for the specified id from database
        /// </summary>
        /// <param name="key">Holds the entity id to select</param>       
        /// <returns>Returns the <see cref="Result&lt;Item>"/></returns>
        public override Result<Item> Select(int key)
        {
            // Data starts as an empty Item, so a failed lookup still returns a non-null Data;
            // callers have to check IsSuccessful to tell a found item from the placeholder.
            Result<Item> result = new Result<Item>() { Data = new Item(), IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Items_Select") ??
                Repository.CacheParameters("Items_Select", Repository.CreateParameter("@ItemID", OleDbType.BigInt, 8));
            sqlParameters[0].Value = key;

            // SelectOne runs the saved query on a new connection and fills result.Data from the
            // first row returned.
            return SelectOne("Items_Select", sqlParameters, result);
        }

        /// <summary>
        /// Reads the first row of the saved query into result.Data; no row is a failure with
        /// "Record Not found".
        /// </summary>
        private Result<Item> SelectOne(string spName, OleDbParameter[] sqlParameters, Result<Item> result)
        {
            // Only OleDb errors are caught here, so an exception raised inside Item.Create passes
            // to the caller.
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR(spName, sqlParameters))
                    {
                        // HasRows is checked first so that an empty result is reported as a
                        // failure. When there are rows, only the first is read into Data, and any
                        // further rows are ignored.
                        if (!reader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else if (reader.Read())
                        {
                            result.Data = Item.Create(reader);
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads every row of a saved query (storedProcedure true) or of a text query into a list;
        /// no row is a failure with "Record Not found".
        /// </summary>
        private CollectionResult<T> SelectList<T>(string cmdText, bool storedProcedure, Func<IDataReader, T> create, params OleDbParameter[] sqlParameters)
        {
            // Data starts as an empty collection and is cleared on each failure, so a failed call
            // never returns part of a list.
            CollectionResult<T> result = new CollectionResult<T>() { Data = new Collection<T>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The storedProcedure flag picks ExecuteSPReturnDR for a saved query name or
                    // ExecuteQueryReturnDR for SQL text. The same params array goes to either, and
                    // it is empty when the caller passes no parameters.
                    using (OleDbDataReader reader = storedProcedure ? repository.ExecuteSPReturnDR(cmdText, sqlParameters) : repository.ExecuteQueryReturnDR(cmdText, sqlParameters))
                    {
                        // No rows is a failure, not an empty success. A caller that wants an empty
                        // list has to treat "Record Not found" as one.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(create(reader));
                            // DoEvents lets the form handle pending window messages, including
                            // user input, between rows, so the UI stays responsive on long reads.
                            // As a result, event handlers may run while this reader and its
                            // connection are still open.
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException exception)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects all the <see cref="Item"/> with their bids from database
        /// </summary>        
        /// <returns>Returns the <see cref="CollectionResult&lt;Item>"/></returns>
        public override CollectionResult<Item> SelectAll()
        {
            // Each row becomes an Item through Item.Create, which receives the reader as an
            // IDataReader.
            return SelectList("Items_SelectAll", true, reader => Item.Create(reader));
        }

        /// <summary>
        /// Deletes the <see cref="Item"/> for the specified id from database
        /// </summary>
        /// <param name="key">Holds the entity id to delete</param>       
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // This is a text query rather than a saved one; its text also serves as its key in the
            // parameter cache.
            const string query = "DELETE FROM Items WHERE ItemID = @ItemID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@ItemID", OleDbType.Integer, 4));
            sqlParameters[0].Value = key;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The delete and its offline change record share one transaction, so an OleDb
                    // error in either rolls both back.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // The affected-row count is returned. Deleting an id that does not exist gives
                    // 0, still commits, and in Offline mode still writes a Delete change record.
                    result.Data = repository.ExecuteQuery(query, sqlParameters);

                    #region Offline Changes
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Items", ChangedId = key, ChangeFlag = (int)ChangeFlag.Delete });
                        }
                    }
                    #endregion

                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects the identity of the last inserted <see cref="Item"/> on the repository's connection
        /// </summary>
        /// <param name="repository">Holds the <see cref="Repository"/></param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public override Result<int> SelectIdentity(Repository repository)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                // In Access, @@IDENTITY is tracked per connection, so this has to run on the
                // repository that made the insert, as Insert(Repository, Item) does.
                object value = repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY");
                // A DBNull scalar becomes 0; any other value is converted using the current
                // culture's rules.
                result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the item's id exists in database
        /// </summary>       
        /// <param name="data">Holds the value to be checked for existence</param>
        /// <returns>Returns the <see cref="Result&lt;Boolean>"/></returns>
        public virtual Result<bool> Exists(Item data)
        {
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                return Exists(repository, data);
            }
        }

        /// <summary>
        /// Checks whether the item's id exists in database, through the caller's repository so
        /// that rows inserted earlier in its transaction count.
        /// </summary>       
        /// <param name="data">Holds the value to be checked for existence</param>
        /// <returns>Returns the <see cref="Result&lt;Boolean>"/></returns>
        public virtual Result<bool> Exists(Repository repository, Item data)
        {
            // Data starts false, so both an Id that matches no row and an OleDb error give false;
            // only IsSuccessful tells them apart.
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            const string query = "SELECT COUNT(*) FROM Items WHERE ItemID = @ItemID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@ItemID", OleDbType.Integer, 4));
            sqlParameters[0].Value = data.Id;

            try
            {
                // COUNT(*) returns a number even when no row matches, so the conversion receives
                // 0, not DBNull, for a missing item.
                result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(query, sqlParameters)) > 0;
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the <see cref="Item"/> that fit the <see cref="ItemSearchCriteria"/> (type, category,
        /// only those without a catalogue number), highest catalogue number first.
        /// </summary>
        public virtual CollectionResult<Item> SelectAllCatalogueNumbers(ISearchCriteria criteria)
        {
            // A criteria object of any other type, or null, is replaced by a new
            // ItemSearchCriteria, so the filters then take that type's default values.
            var itemCriteria = criteria as ItemSearchCriteria ?? new ItemSearchCriteria();
            // This method reads ItemType and ItemCategory, whereas the paged methods read
            // FilterType and FilterCategory from ItemPagedSearchCriteria.
            OleDbParameter[] sqlParameters = SearchParameters("Items_SelectAllSearch", itemCriteria.ItemType, itemCriteria.ItemCategory, itemCriteria.CatalogueIsNull, 0);
            return SelectList("Items_SelectAllSearch", true, reader => Item.Create(reader), sqlParameters);
        }

        /// <summary>
        /// Gives the item the catalogue number
        /// </summary>
        public virtual Result<int> UpdateCatalogueNumber(int itemId, int catalogueNumber)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Only the catalogue number changes; every other column, GroupID included, is left as
            // it is. The number is bound exactly as given, so passing 0 stores 0, not the NULL
            // that ItemParameters would send.
            const string query = "UPDATE Items SET CatalogueNumber = @CatalogueNumber WHERE ItemID = @ItemID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query,
                    Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4),
                    Repository.CreateParameter("@ItemID", OleDbType.Integer, 4));
            sqlParameters[0].Value = catalogueNumber;
            sqlParameters[1].Value = itemId;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // The affected-row count is returned, 0 when no item has itemId, and the
                    // transaction is committed either way.
                    result.Data = repository.ExecuteQuery(query, sqlParameters);

                    #region Offline Changes
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Items", ChangedId = itemId, ChangeFlag = (int)ChangeFlag.Update });
                        }
                    }
                    #endregion

                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects the <see cref="Item"/> with the catalogue number; its GroupID holds the catalogue
        /// number of its group item.
        /// </summary>
        public virtual Result<Item> SelectCatalogueNumber(int catalogueNumber)
        {
            // The lookup goes through Items_SelectCatalogueNumber. If more than one row comes
            // back, only the first becomes Data.
            Result<Item> result = new Result<Item>() { Data = new Item(), IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Items_SelectCatalogueNumber") ??
                Repository.CacheParameters("Items_SelectCatalogueNumber", Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4));
            sqlParameters[0].Value = catalogueNumber;

            return SelectOne("Items_SelectCatalogueNumber", sqlParameters, result);
        }

        /// <summary>
        /// Returns the item holding the catalogue number (only its CatalogueNumber is read); none is a
        /// failure with "Record Not found".
        /// </summary>
        public virtual Result<Item> CatalogueNumberIsExists(int catalogueNumber)
        {
            Result<Item> result = new Result<Item>() { Data = new Item(), IsSuccessful = true, ReasonForFailure = string.Empty };

            // This shares the cache key CatalogueIsExists with ItemNumberIsExists. Both build the
            // same one-slot array, so whichever runs first creates it.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("CatalogueIsExists") ??
                Repository.CacheParameters("CatalogueIsExists", Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4));
            sqlParameters[0].Value = catalogueNumber;

            // Unlike ItemNumberIsExists, which answers true or false, this returns a failure when
            // no item has the number; "Record Not found" is what tells the caller the number is
            // free.
            return SelectOne("CatalogueIsExists", sqlParameters, result);
        }

        /// <summary>
        /// Checks whether an item holds the catalogue number
        /// </summary>
        public virtual Result<bool> ItemNumberIsExists(int catalogueNumber)
        {
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("CatalogueIsExists") ??
                Repository.CacheParameters("CatalogueIsExists", Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4));
            sqlParameters[0].Value = catalogueNumber;

            // Only whether a row exists is checked; no column is read.
            return HasRows("CatalogueIsExists", sqlParameters);
        }

        /// <summary>
        /// Checks whether another item than ItemId holds the catalogue number
        /// </summary>
        public virtual Result<bool> UpdateItemNumberIsExists(int catalogueNumber, int ItemId)
        {
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("UpdateCatelogueNumber_ISExists") ??
                Repository.CacheParameters("UpdateCatelogueNumber_ISExists",
                    Repository.CreateParameter("@CatalogueNumber", OleDbType.Integer, 4),
                    Repository.CreateParameter("@ItemID", OleDbType.Integer, 4));
            // OleDb binds by position, so the catalogue number goes in slot 0 and the item id in
            // slot 1, matching the order in which the cached array was created.
            sqlParameters[0].Value = catalogueNumber;
            sqlParameters[1].Value = ItemId;

            return HasRows("UpdateCatelogueNumber_ISExists", sqlParameters);
        }

        /// <summary>
        /// True when the saved query returns a row.
        /// </summary>
        private Result<bool> HasRows(string spName, OleDbParameter[] sqlParameters)
        {
            // No row gives Data false with IsSuccessful true. An OleDb error also gives Data
            // false, so IsSuccessful must be checked to tell "not found" from "could not check".
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR(spName, sqlParameters))
                    {
                        // HasRows only looks for a first row; the reader is disposed without
                        // reading any row.
                        result.Data = reader.HasRows;
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the donor companies of the items and of the company list
        /// </summary>
        public virtual CollectionResult<Companies> SelectAllItemCompany()
        {
            // All the list methods below go through SelectList, so an empty list also comes back
            // as a failed result with "Record Not found".
            return SelectList("ItemCompany_SelectAll", true, reader => Companies.Create(reader));
        }

        /// <summary>
        /// Selects the item categories
        /// </summary>
        public virtual CollectionResult<Category> SelectAllCategory()
        {
            return SelectList("Categories_SelectAll", true, reader => Category.Create(reader));
        }

        /// <summary>
        /// Selects the distinct values of the item field Item1
        /// </summary>
        public virtual CollectionResult<Item1> SelectAllItem1()
        {
            // Each distinct, non-empty value of Item1 comes back as a row with Name holding the
            // value and a constant ID of 0. NULL and zero-length values are left out.
            return SelectList("SELECT DISTINCT [Item1] AS Name, 0 AS ID FROM Items WHERE [Item1] IS NOT NULL AND LEN([Item1]) > 0", false, reader => Item1.Create(reader));
        }

        /// <summary>
        /// Selects the distinct values of the item field Item2
        /// </summary>
        public virtual CollectionResult<Item2> SelectAllItem2()
        {
            // This uses the same query shape as SelectAllItem1, on the Item2 column.
            return SelectList("SELECT DISTINCT [Item2] AS Name, 0 AS ID FROM Items WHERE [Item2] IS NOT NULL AND LEN([Item2]) > 0", false, reader => Item2.Create(reader));
        }

        /// <summary>
        /// Selects the distinct values of the item field Item3
        /// </summary>
        public virtual CollectionResult<Item3> SelectAllItem3()
        {
            // This uses the same query shape as SelectAllItem1, on the Item3 column.
            return SelectList("SELECT DISTINCT [Item3] AS Name, 0 AS ID FROM Items WHERE [Item3] IS NOT NULL AND LEN([Item3]) > 0", false, reader => Item3.Create(reader));
        }

        /// <summary>
        /// Selects the distinct values of the item field Item4
        /// </summary>
        public virtual CollectionResult<Item4> SelectAllItem4()
        {
            // Unlike Item1 to Item3, the Item4 values come from a saved query, so the columns
            // Item4.Create receives are defined there.
            return SelectList("Item4_SelectAll", true, reader => Item4.Create(reader));
        }

        /// <summary>
        /// Returns the number of items as counted by Items_SelectCount with no filter.
        /// </summary>
        public virtual Result<int> GetTotalRecords()
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Null type and category with a false catalogue flag send NULL, NULL and
                    // false, so the count is taken with no filter.
                    object value = repository.ExecuteSPReturnScalar("Items_SelectCount", SearchParameters("Items_SelectCount", null, null, false, 0));
                    // A DBNull count becomes 0, the same result as an empty table.
                    result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the highest catalogue number in use (0 when none)
        /// </summary>
        public virtual Result<int> GetCatalogMax()
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // MAX over no rows, or over rows whose CatalogueNumber values are all NULL,
                    // gives NULL, which becomes 0 here. For example, the numbers 12, 40 and two
                    // NULLs give 40.
                    object value = repository.ExecuteQueryReturnScalar("SELECT MAX(CatalogueNumber) FROM Items");
                    result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads a page of a saved item query. A page size of -1 means one page holding every item
        /// that Items_SelectCount counts; the caller's criteria object is changed as well.
        /// </summary>
        private PagedCollectionResult<Item> SelectPage(IPagedSearchCriteria pagedSearchCriteria, string spName, Func<int, OleDbParameter[]> parameters)
        {
            // PageNumber and PageSize are copied from the criteria now. PageSize is copied again
            // below, once a -1 has been replaced by the total.
            PagedCollectionResult<Item> result = new PagedCollectionResult<Item>()
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };

            // The cast is used only for the count's filters; a criteria object of another type
            // counts with the defaults of a new ItemPagedSearchCriteria.
            var itemCriteria = pagedSearchCriteria as ItemPagedSearchCriteria ?? new ItemPagedSearchCriteria();

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The total is counted on the same connection, just before the page is read.
                    // It uses the same type, category and catalogue filters as the page query and
                    // becomes the result's TotalRows.
                    int totalrecords = Convert.ToInt32(repository.ExecuteSPReturnScalar("Items_SelectCount",
                        SearchParameters("Items_SelectCount", itemCriteria.FilterType, itemCriteria.FilterCategory, itemCriteria.CatalogueIsNull, 0)));
                    // This writes into the caller's criteria object: a PageSize of -1 becomes the
                    // total, so with 137 items -1 turns into 137 and one page holds every counted
                    // item. The parameter builders called next read this new PageSize.
                    pagedSearchCriteria.PageSize = (pagedSearchCriteria.PageSize != -1) ? pagedSearchCriteria.PageSize : totalrecords;

                    // The parameters delegate receives the total, but none of the three callers
                    // uses it; they read page size and page number from the criteria instead.
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR(spName, parameters(totalrecords)))
                    {
                        // An empty page is reported as a failure, not as an empty success.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Item.Create(reader));
                            Application.DoEvents();
                        }
                    }
                    // These values are set only after a successful read. An empty page or an OleDb
                    // error leaves PageSize as it was copied at the start and TotalRows at 0.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalrecords;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the page of <see cref="Item"/> that fit the <see cref="ItemPagedSearchCriteria"/> (type,
        /// category, only those without a catalogue number), with their basket columns.
        /// </summary>
        public virtual PagedCollectionResult<Item> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria)
        {
            var itemCriteria = pagedSearchCriteria as ItemPagedSearchCriteria ?? new ItemPagedSearchCriteria();
            // The page size is read before SelectPage, which may turn a -1 in the criteria into
            // the total; keeping the original value is how -1 is still recognised below.
            int pageSize = pagedSearchCriteria.PageSize;
            // For example, PageNumber 3 and PageSize 20 skip (3 - 1) * 20 = 40 items and keep
            // items 41 to 60 of the full list. A page past the end keeps none but stays
            // successful, while TotalRows still reports the full count.
            PagedCollectionResult<Item> result = SelectPage(pagedSearchCriteria, "Items_SelectAllSearch",
                totalrecords => SearchParameters("Items_SelectAllSearch", itemCriteria.FilterType, itemCriteria.FilterCategory, itemCriteria.CatalogueIsNull, 0));
            // Items_SelectAllSearch reads every item: only the asked page is kept (-1 keeps all).
            if (pageSize != -1)
                result.Data = new Collection<Item>(result.Data.Skip((result.PageNumber - 1) * pageSize).Take(pageSize).ToList());
            return result;
        }

        /// <summary>
        /// Selects the page of <see cref="Item"/> (Items_SelectAllPagedSearchNewV1): the items whose
        /// ids lie in the page's range, from (PageNumber - 1) * PageSize + 1 to PageNumber * PageSize.
        /// </summary>
        public virtual PagedCollectionResult<Item> SelectAllNewV1(IPagedSearchCriteria pagedSearchCriteria)
        {
            var itemCriteria = pagedSearchCriteria as ItemPagedSearchCriteria ?? new ItemPagedSearchCriteria();
            return SelectPage(pagedSearchCriteria, "Items_SelectAllPagedSearchNewV1",
                totalrecords =>
                {
                    // Extra 2 gives the two range slots, 4 and 5, which are filled just below on
                    // every call.
                    OleDbParameter[] sqlParameters = SearchParameters("Items_SelectAllPagedSearchNewV1", itemCriteria.FilterType, itemCriteria.FilterCategory, itemCriteria.CatalogueIsNull, 2);
                    // For example, PageNumber 2 and PageSize 25 give FromID 26 and ToID 50. With a
                    // PageSize of -1 on page 1 and 137 items, SelectPage has already set PageSize
                    // to 137, so the range is 1 to 137.
                    sqlParameters[4].Value = (pagedSearchCriteria.PageNumber - 1) * pagedSearchCriteria.PageSize + 1;
                    sqlParameters[5].Value = pagedSearchCriteria.PageNumber * pagedSearchCriteria.PageSize;
                    return sqlParameters;
                });
        }

        /// <summary>
        /// Selects the page of a basket (Items_SelectAllPagedSearchNewBasket): the basket item
        /// BasketItems and its grouped items (0 = all items), ids in the page's range.
        /// </summary>
        public virtual PagedCollectionResult<Item> SelectAllNewBasket(IPagedSearchCriteria pagedSearchCriteria)
        {
            var itemCriteria = pagedSearchCriteria as ItemPagedSearchCriteria ?? new ItemPagedSearchCriteria();
            return SelectPage(pagedSearchCriteria, "Items_SelectAllPagedSearchNewBasket",
                totalrecords =>
                {
                    OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Items_SelectAllPagedSearchNewBasket") ??
                        Repository.CacheParameters("Items_SelectAllPagedSearchNewBasket",
                            Repository.CreateParameter("@SearchItems", OleDbType.Integer, 4),
                            Repository.CreateParameter("@FromID", OleDbType.Integer, 4),
                            Repository.CreateParameter("@ToID", OleDbType.Integer, 4));
                    sqlParameters[0].Value = itemCriteria.BasketItems;
                    // The id range is computed as in SelectAllNewV1, but it goes in slots 1 and 2,
                    // after the basket id, matching the order in which this array was created.
                    sqlParameters[1].Value = (pagedSearchCriteria.PageNumber - 1) * pagedSearchCriteria.PageSize + 1;
                    sqlParameters[2].Value = pagedSearchCriteria.PageNumber * pagedSearchCriteria.PageSize;
                    return sqlParameters;
                });
        }

        /// <summary>
        /// Selects all the <see cref="Item"/> with their bids (Items_SelectAll)
        /// </summary>
        public virtual CollectionResult<Item> SelectAllItems()
        {
            // This uses the same saved query and row mapping as SelectAll().
            return SelectList("Items_SelectAll", true, reader => Item.Create(reader));
        }

        /// <summary>
        /// Selects all the <see cref="Item"/> (Items_SelectAllSearch with no filter), highest catalogue
        /// number first
        /// </summary>
        public virtual CollectionResult<Item> SelectAllItem()
        {
            // The unfiltered search values (NULL, NULL, false) are sent, so the rows and their
            // order come from Items_SelectAllSearch alone.
            return SelectList("Items_SelectAllSearch", true, reader => Item.Create(reader), SearchParameters("Items_SelectAllSearch", null, null, false, 0));
        }

        /// <summary>
        /// Selects all the <see cref="Item"/> with their basket columns (Items_SelectAllSearchBasket
        /// for all items)
        /// </summary>
        public virtual CollectionResult<Item> SelectAllItemNew()
        {
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Items_SelectAllSearchBasket") ??
                Repository.CacheParameters("Items_SelectAllSearchBasket", Repository.CreateParameter("@SearchItems", OleDbType.Integer, 4));
            sqlParameters[0].Value = 0;
            return SelectList("Items_SelectAllSearchBasket", true, reader => Item.Create(reader), sqlParameters);
        }

        /// <summary>
        /// Selects all the <see cref="Item"/> as Items_SelectAllSearchV1 names the columns
        /// </summary>
        public virtual CollectionResult<Item> SelectAllItemsV1()
        {
            // This reuses SearchParameters, so Items_SelectAllSearchV1 must take the same four
            // parameters in the same order as the other search queries.
            return SelectList("Items_SelectAllSearchV1", true, reader => Item.Create(reader), SearchParameters("Items_SelectAllSearchV1", null, null, false, 0));
        }

        /// <summary>
        /// Selects the catalogue numbers of the items whose ids the comma list ItemID holds (a
        /// basket's BasketItemID), in the list's order.
        /// </summary>
        public CollectionResult<Item> GetCatalogueNumber(string ItemID)
        {
            // Data starts empty and is cleared on any failure, so a failed call never returns part
            // of the list.
            CollectionResult<Item> result = new CollectionResult<Item>() { Data = new Collection<Item>(), IsSuccessful = true, ReasonForFailure = string.Empty };

            // The parameter array is created once, outside the loop; only its value changes for
            // each id.
            const string query = "SELECT ItemID AS ID, CatalogueNumber FROM Items WHERE ItemID = @ItemID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@ItemID", OleDbType.Integer, 4));

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The list is split on commas, empty entries are dropped, and each entry is
                    // trimmed. For example, "3, 7,,12" runs the query for 3, 7 and 12 in that
                    // order, and a null or empty list returns an empty, successful result. All the
                    // queries share one connection.
                    foreach (string id in (ItemID ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int itemId;
                        // An entry that is not a whole number, such as "7a", fails the whole call
                        // with that entry in the reason and discards the rows already read.
                        if (!int.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out itemId))
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Invalid item id: " + id;
                            return result;
                        }

                        sqlParameters[0].Value = itemId;
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(query, sqlParameters))
                        {
                            // An id with no matching item adds nothing, so the list can be shorter
                            // than the id list without the call failing.
                            while (reader.Read())
                            {
                                result.Data.Add(Item.Create(reader));
                            }
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        #region Import / Export

        /// <summary>
        /// Imports all <see cref="Item"/> from a .csv, .xls or .xlsx file (first sheet; header row =
        /// column names, at least Title).
        /// </summary> 
        /// <param name="fromPath">Holds the Path to import excel file.</param>
        /// <returns>Returns the <see cref="CollectionResult&lt;Item>"/></returns>
        public virtual CollectionResult<Item> SelectAll(string fromPath)
        {
            CollectionResult<Item> result = new CollectionResult<Item>() { Data = new Collection<Item>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                string connectionString;
                string query;
                // OpenFile throws a plain Exception for an unknown extension or a sheet-name
                // failure. Only OleDb errors are caught below, so those exceptions reach the
                // caller.
                OpenFile(fromPath, out connectionString, out query);

                using (Repository repository = new Repository(connectionString))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(query))
                    {
                        // Header names are compared in lower case, so "Title", "TITLE" and "title"
                        // all pass; no other column is checked here.
                        string[] columns = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetName(i).ToLower()).ToArray();
                        if (!columns.Contains("title"))
                        {
                            // This is thrown before any row is read and is not caught in this
                            // method.
                            throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                        }

                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        // Sheet row 1 holds the headers.
                        int failurecount = 2;
                        while (reader.Read())
                        {
                            try
                            {
                                // A row counts as blank only when its id and catalogue number are
                                // both 0 and its Title is empty; such a row is neither added nor
                                // counted. Any exception from Item.Create on a row is replaced by
                                // the message below, which stops the whole import.
                                Item item = Item.Create(reader, true);
                                // Blank lines are skipped.
                                if (item.Id == 0 && item.CatalogueNumber == 0 && string.IsNullOrEmpty(item.Title)) { }
                                else
                                {
                                    result.Data.Add(item);
                                    // failurecount holds the sheet row of the next data row, so
                                    // the first row read is row 2. For example, after two added
                                    // items, an error on the third is reported as row (4).
                                    failurecount++;
                                }
                            }
                            catch
                            {
                                // This is thrown out of the method as a plain Exception, not an
                                // OleDbException, so the handler below does not catch it and no
                                // partial list is returned.
                                throw new Exception("The data given in excel file is invalid format of text on sheet's row (" + failurecount + ") " +
                                    "\r\n No records were imported. \r\n\r\n Please consult the user guide for details on importing data.");
                            }
                        }
                    }
                }
            }
            catch (OleDbException oledexception)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledexception.Message;
            }

            return result;
        }

        /// <summary>
        /// The connection string and query that read the first sheet of a .xls/.xlsx file, or the
        /// .csv file of a folder.
        /// </summary>
        private void OpenFile(string fromPath, out string connectionString, out string query)
        {
            // The extension decides the provider, and ToLower makes ".XLSX" and ".xlsx" equal. A
            // path with no extension gives an empty string and ends in the exception at the
            // bottom.
            string fileExtension = System.IO.Path.GetExtension(fromPath).ToLower();
            if (fileExtension.Equals(".csv"))
            {
                // The CSV template receives the folder, not the file: the text provider treats the
                // folder as the database and each file in it as a table, so the query names the
                // file, as in [items.csv]. Single quotes in the stored template are turned into
                // double quotes before the folder is filled in.
                connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath));
                query = "SELECT * FROM [" + System.IO.Path.GetFileName(fromPath) + "]";
            }
            else if (fileExtension.Equals(".xls") || fileExtension.Equals(".xlsx"))
            {
                // The Excel templates receive the full file path; as with CSV, single quotes in
                // the stored template become double quotes before it is filled in.
                connectionString = string.Format((fileExtension.Equals(".xls") ? AppSettings.Xls : AppSettings.Xlsx).Replace("'", "\""), fromPath);
                var excelSheetResult = GetExcelSheetNames(connectionString);
                if (!excelSheetResult.IsSuccessful)
                {
                    throw new Exception(excelSheetResult.ReasonForFailure);
                }
                // Only the first name that GetExcelSheetNames returns is read; any other sheets in
                // the workbook are ignored.
                query = string.Format("SELECT * FROM [{0}]", excelSheetResult.Data[0]);
            }
            else
            {
                throw new Exception("It Seems the Path/Filename does not have a valid extention");
            }
        }

        /// <summary>
        /// Imports all <see cref="Item"/> in one transaction: an item whose id exists is updated,
        /// any other is inserted.
        /// </summary> 
        /// <param name="data">Holds the <see cref="Collection&lt;Item>"/>.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> ImportAll(Collection<Item> data, ref int updatecount, ref int insertcount)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // All rows go through the Repository-taking overloads inside this one
                    // transaction, so a failed row or an OleDb error rolls back every row written
                    // so far.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    long i = 0;
                    foreach (var item in data)
                    {
                        i++;
                        Result<int> row;
                        // An Id of 0 is always inserted without a lookup. A nonzero Id is updated
                        // only if that row exists; otherwise it is inserted, and the row gets a
                        // new id from the database rather than the one in the file.
                        if (item.Id != 0 && Exists(repository, item).Data)
                        {
                            row = Update(repository, item);
                            // The counters belong to the caller and are added to, never reset, so
                            // Data below is the sum of their final values. For example, 3 updates
                            // and 2 inserts starting from 0 give 5.
                            if (row.IsSuccessful) updatecount++;
                        }
                        else
                        {
                            row = Insert(repository, item);
                            if (row.IsSuccessful) insertcount++;
                        }

                        if (!row.IsSuccessful)
                        {
                            repository.RollbackTransaction();
                            result.IsSuccessful = false;
                            // i counts items from 1, and the extra 1 accounts for the header row,
                            // so a failure on the first item is reported as sheet row 2.
                            result.ReasonForFailure = "Excel sheet's row (" + (i + 1) + "): " + row.ReasonForFailure;
                            return result;
                        }
                    }
                    result.Data = updatecount + insertcount;
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbexception)
                {
                    repository.RollbackTransaction();

                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbexception.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a table for exporting.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param> 
        /// <param name="tableName">Holds the Name of the table to create.</param>         
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> CreateTable(Repository repository, string tableName)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                // The columns match ExportColumns in name and order, using Access SQL types.
                // tableName is placed into the statement text as given, which is why ExportAll
                // passes it already in brackets. Data stays 0 whatever the statement returns.
                repository.ExecuteQuery(string.Format(@"CREATE TABLE {0} ([ID] Long,[CatalogueNumber] Long,[Title] Text (255),[Value1] Currency,[DonorFirstName] Text (255),[DonorLastName] Text (255),[Category] Text (255),[Type] Text (255),[Company] Text (255),[Address1] Text (255),[Address2] Text (255),[City] Text (255),[Phone] Text (255),[State] Text (255),[Zip] Text (255),[Description] Memo,[Description2] Memo,[Description3] Memo,[Description4] Memo,[IfSurcharge] Bit,[Item1] Text (255),[Item2] Text (255),[Item3] Text (255),[Item4] Text (255),[StartingBid] Currency,[Increment] Currency,[LabelChoice] Text (255),[ItemDate] DateTime,[Email] Text (255),[WebAddress] Memo)", tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Item"/> to a .csv, .xls or .xlsx file (sheet Items); a template
        /// export writes the header only.
        /// </summary> 
        public virtual Result<int> ExportAll(Collection<Item> data, string toPath, bool isTemplate)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // The extension rules and connection templates are the same as in OpenFile; for
                // CSV, the file becomes a table of its folder.
                string fileExtension = System.IO.Path.GetExtension(toPath).ToLower();
                string connectionString;
                string tableName;

                if (fileExtension.Equals(".csv"))
                {
                    connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                    // The CSV table name has no {0}, so both string.Format calls below leave it
                    // unchanged, for example as [items.csv].
                    tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                }
                else if (fileExtension.Equals(".xls"))
                {
                    connectionString = string.Format(AppSettings.Xls.Replace("'", "\""), toPath);
                    tableName = "[Items{0}]";
                }
                else if (fileExtension.Equals(".xlsx"))
                {
                    connectionString = string.Format(AppSettings.Xlsx.Replace("'", "\""), toPath);
                    tableName = "[Items{0}]";
                }
                else
                {
                    throw new Exception("It Seems the Path / Filename does not have a valid extention");
                }

                using (Repository repository = new Repository(connectionString))
                {
                    try
                    {
                        // The sheet or file, together with all its rows, is written in one
                        // transaction on the file's connection.
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // [Items{0}] is [Items] to create the sheet and [Items$] to insert into it.
                        result = CreateTable(repository, string.Format(tableName, string.Empty));
                        // A failed step is rethrown as a plain Exception. It passes the
                        // OleDbException handler and is reported by the outer handler after the
                        // repository is disposed.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        // A template export stops after the header, and Data stays at the 0 that
                        // CreateTable returned.
                        if (!isTemplate)
                        {
                            foreach (var item in data)
                            {
                                result = Export(repository, string.Format(tableName, "$"), item);
                                if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                            // Data is the number of items written, for example 25 for 25 items,
                            // not a sum of affected-row counts.
                            result.Data = data.Count;
                        }
                        repository.CommitTransaction();
                    }
                    catch (OleDbException oledbexception)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = oledbexception.Message;
                    }
                }
            }
            catch (Exception exception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Item"/> to Excel Path, as ExportAll does.
        /// </summary> 
        public virtual Result<int> ExportAllNew(Collection<Item> data, string toPath, bool isTemplate)
        {
            return ExportAll(data, toPath, isTemplate);
        }

        /// <summary>
        /// Exports all <see cref="Item"/> to Excel Path, as ExportAll does.
        /// </summary> 
        public virtual Result<int> ExportAllNew1(Collection<Item> data, string toPath, bool isTemplate)
        {
            return ExportAll(data, toPath, isTemplate);
        }

        /// <summary>
        /// Exports one <see cref="Item"/> to the Excel table name, its values as parameters.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param>
        /// <param name="tableName">Holds the name of Excel table to export.</param>
        /// <param name="data">Holds the <see cref="Item"/>.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> Export(Repository repository, string tableName, Item data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // The values follow ExportColumns one for one, 30 entries each, and the parameters are
            // paired with them by index, so a column added to one list must be added at the same
            // position in the other. Unlike ItemParameters, a catalogue number of 0 is exported as
            // 0.
            object[] values = new object[]
            {
                data.Id, data.CatalogueNumber, data.Title, data.Value1, data.DonorFirstName, data.DonorLastName, data.Category,
                data.Type, data.Company, data.Address1, data.Address2, data.City, data.Phone, data.State, data.Zip,
                data.Description, data.Description2, data.Description3, data.Description4, data.IfSurcharge, data.Item1,
                data.Item2, data.Item3, data.Item4, data.StartingBid, data.Increment, data.LabelChoice,
                data.ItemDate.HasValue ? (object)data.ItemDate.Value : null, data.Email, data.WebAddress
            };

            // The table name is not a value and is put into the text; every value is a parameter.
            string query = string.Format("INSERT INTO {0} ([{1}]) VALUES ({2})", tableName,
                string.Join("],[", ExportColumns), string.Join(",", ExportColumns.Select(column => "@" + column)));
            // Each parameter's OleDb type follows the runtime type of its value: decimal gives
            // Currency, int gives Integer, bool gives Boolean, and anything else, a date or null
            // included, gives VarChar. A null value is sent as DBNull, so an unset ItemDate
            // becomes a VarChar parameter holding DBNull.
            OleDbParameter[] sqlParameters = ExportColumns.Select((column, index) =>
                Repository.CreateParameter("@" + column, values[index] is decimal ? OleDbType.Currency : values[index] is int ? OleDbType.Integer : values[index] is bool ? OleDbType.Boolean : OleDbType.VarChar, values[index] ?? DBNull.Value)).ToArray();

            try
            {
                // For the .xls case this runs INSERT INTO [Items$] ([ID],[CatalogueNumber],...)
                // VALUES (@ID,@CatalogueNumber,...), and OleDb binds the values by position in
                // that same column order.
                result.Data = repository.ExecuteQuery(query, sqlParameters);
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        #endregion
    }
}
