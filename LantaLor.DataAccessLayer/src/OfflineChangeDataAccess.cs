/*
 * Records and reads per-table change markers in the OFFLINE_CHANGES table. Each marker holds a
 * table name, the id of a changed row and a change flag. The markers are then used to fetch the
 * changed Items, Customers, Bids, Payments, Receipts and NonCatalog rows. The lookup of ids by
 * table and flag runs against the OfflineMdb database, while marker writes, the joined record
 * queries and the lookup lists use Mdb. Save picks Update or Insert according to Exists. Each of
 * those comes in two forms: one opens its own Repository, and one works on a Repository the caller
 * owns and never begins, commits or rolls back a transaction. Most methods catch OleDbException
 * and report it through the IsSuccessful and ReasonForFailure of a Result or CollectionResult
 * instead of throwing.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Enums;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;
using System.Windows.Forms;

#endregion

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Data access for OfflineChange markers with int keys, through the DataAccess base. Besides
    /// the base operations it turns markers into full records of other tables by building an IN
    /// list of the marked ids. Those record queries therefore depend on the ChangedId stored in a
    /// marker equalling the key of the row it refers to.
    /// </summary>
    public class OfflineChangeDataAccess : DataAccess<OfflineChange, int>, IOfflineChangeDataAccess
    {
        #region Constructors

        /// <summary>
        /// The settings are passed to the base class. The AppSettings member used below supplies
        /// Mdb for marker writes, record queries and lookup lists, and OfflineMdb for the id lookup
        /// by table and flag.
        /// </summary>
        public OfflineChangeDataAccess(AppSettings appSettings) : base(appSettings)
        {
        }

        #endregion
        #region Public Methods and Operators

        /// <summary>
        /// Reads every marker row and builds one OfflineChange per row through
        /// OfflineChange.Create. An empty table is reported as a failure with "Record Not found"
        /// and an empty collection. Callers therefore cannot read IsSuccessful false as meaning
        /// only a database error; ReasonForFailure tells the two apart.
        /// </summary>
        public override CollectionResult<OfflineChange> SelectAll()
        {
            var result = new CollectionResult<OfflineChange>
                {
                    Data = new System.Collections.ObjectModel.Collection<OfflineChange>(),
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR("SELECT * FROM OFFLINE_CHANGES") )
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read())
                            {
                                result.Data.Add(OfflineChange.Create(reader));
                                // Application.DoEvents lets the Windows Forms message loop run
                                // between rows, so the UI keeps repainting during a long read. Any
                                // UI handler may run while this reader and its connection are
                                // still open, so handlers that call back into this class open
                                // further connections at that point.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException exception)
            {
                // On an OleDb error the rows read so far are dropped, so a failed result never
                // carries a partial list. Exceptions of any other type are not caught here and
                // reach the caller.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Adds one marker using its own connection and transaction. Whatever ExecuteQuery returns
        /// is written to data.Id, while result.Data stays 0 on both success and failure. Callers
        /// wanting that value must read it from the passed object afterwards.
        /// </summary>
        public override Result<int> Insert(OfflineChange data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Parameter arrays are looked up by the SQL text. A null return means nothing has been
            // stored under that text yet, so the array is built and cached here. The lookup, the
            // CacheParameters call and the ExecuteQuery call must all receive identical text, so
            // any edit to this statement has to be made in all three places.
            OleDbParameter[] parameters =
                Repository.GetCachedParameters(
                    "INSERT INTO OFFLINE_CHANGES VALUES(@TableName,@ChangedId,@ChangeFlag)");
            if (parameters == null)
            {
                // With no column list, VALUES fills the table's columns by position, and OleDb
                // binds parameters by position rather than by name. This array's order (TableName,
                // ChangedId, ChangeFlag) must therefore match both the placeholders and the
                // table's column order.
                parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar, 100),
                        Repository.CreateParameter("@ChangedId", OleDbType.BigInt, 8),
                        Repository.CreateParameter("@ChangeFlag", OleDbType.BigInt, 4),
                    };
                Repository.CacheParameters(
                    "INSERT INTO OFFLINE_CHANGES VALUES(@TableName,@ChangedId,@ChangeFlag)",
                    parameters);
            }
                // Values are assigned on every call, after the array has come from either the
                // cache or the construction above, so each insert sends this marker's own values.
                parameters[0].Value = data.TableName;
                parameters[1].Value = data.ChangedId;
                parameters[2].Value = data.ChangeFlag;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The transaction wraps a single statement. It exists for the explicit
                    // rollback in the catch, which leaves the table untouched when the insert
                    // throws an OleDbException.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    data.Id = repository.ExecuteQuery(
                        "INSERT INTO OFFLINE_CHANGES VALUES(@TableName,@ChangedId,@ChangeFlag)", parameters);
                    repository.CommitTransaction();
                }
                catch (OleDbException exception)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Same insert as the overload above, but on a Repository the caller owns. No transaction
        /// is begun, committed or rolled back here, so the marker takes part in whatever
        /// transaction the caller has open, and the caller decides its outcome and disposes the
        /// repository. A failure is only reported in the result, so the caller must check
        /// IsSuccessful before committing.
        /// </summary>
        public virtual Result<int> Insert(Repository repository, OfflineChange data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            OleDbParameter[] parameters =
                Repository.GetCachedParameters(
                    "INSERT INTO OFFLINE_CHANGES VALUES(@TableName,@ChangedId,@ChangeFlag)");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar, 100),
                        Repository.CreateParameter("@ChangedId", OleDbType.BigInt, 8),
                        Repository.CreateParameter("@ChangeFlag", OleDbType.BigInt, 4),
                    };
                Repository.CacheParameters(
                    "INSERT INTO OFFLINE_CHANGES VALUES(@TableName,@ChangedId,@ChangeFlag)",
                    parameters);
            }
            parameters[0].Value = data.TableName;
            parameters[1].Value = data.ChangedId;
            parameters[2].Value = data.ChangeFlag;

            try
            {
                data.Id = repository.ExecuteQuery(
                    "INSERT INTO OFFLINE_CHANGES VALUES(@TableName,@ChangedId,@ChangeFlag)", parameters);
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Counts markers with the same TableName and ChangedId; any count above zero gives true,
        /// whatever ChangeFlag those rows hold. On an OleDb error Data is false and IsSuccessful
        /// false. Save reads only Data, so such an error sends Save down the Insert path.
        /// </summary>
        public virtual Result<bool> Exists(OfflineChange data)
        {
            var result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] parameters =
                Repository.GetCachedParameters(
                    " SELECT COUNT(ChangedId) FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId = @ChangedId");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar,100),
                        Repository.CreateParameter("@ChangedId", OleDbType.BigInt,8),
                    };
                Repository.CacheParameters(
                    " SELECT COUNT(ChangedId) FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId = @ChangedId", parameters);

            }
            parameters[0].Value = data.TableName;
            parameters[1].Value = data.ChangedId;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // COUNT yields a number even when no row matches, so Convert.ToInt32 receives
                    // 0 in that case. For example, two rows for table Bids with id 42 give 2, and
                    // 2 > 0 yields true.
                    result.Data =
                        Convert.ToInt32(
                            repository.ExecuteQueryReturnScalar(
                                " SELECT COUNT(ChangedId) FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId = @ChangedId", parameters)) > 0;
                }
            }
            catch (OleDbException exception)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Repository form of Exists: runs the same count on the caller's connection and leaves
        /// that connection open. The cached parameter array is shared by text with the overload
        /// above, so both fill the same two slots in the same order.
        /// </summary>
        public virtual Result<bool> Exists(Repository repository, OfflineChange data)
        {
            var result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            OleDbParameter[] parameters =
                Repository.GetCachedParameters(
                    " SELECT COUNT(ChangedId) FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId = @ChangedId");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar,100),
                        Repository.CreateParameter("@ChangedId", OleDbType.BigInt,8),
                    };
                Repository.CacheParameters(
                    " SELECT COUNT(ChangedId) FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId = @ChangedId", parameters);

            }
            parameters[0].Value = data.TableName;
            parameters[1].Value = data.ChangedId;
            try
            {
                result.Data =
                    Convert.ToInt32(
                        repository.ExecuteQueryReturnScalar(
                            " SELECT COUNT(ChangedId) FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId = @ChangedId", parameters)) > 0;
            }
            catch (OleDbException exception)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Rewrites a marker only when its ChangedId is at or below the MaxId stored for its table
        /// in OFFLINE_MAXIDENTITYIDS. For example, with MaxId 500 a marker for id 420 is rewritten,
        /// while one for id 600 is left as it is and the method still returns success with Data 0.
        /// When the UPDATE does run, result.Data holds what ExecuteQuery returns for it.
        /// </summary>
        public override Result<int> Update(OfflineChange data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            int maxChangedId;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                // This read sits outside any try block, so an OleDbException from it reaches the
                // caller instead of being reported in the result. It uses its own connection,
                // which is closed before the write below opens another.
                object obj =
                repository.ExecuteQueryReturnScalar("SELECT MaxId FROM OFFLINE_MAXIDENTITYIDS WHERE TableName = @TableName", CreateTableNameParameters(data.TableName));
                // A DBNull MaxId counts as 0, and if the scalar comes back as a null object,
                // Convert.ToInt32 also yields 0. Either way only markers whose ids are 0 or below
                // pass the check.
                maxChangedId = obj != DBNull.Value ? Convert.ToInt32(obj, CultureInfo.CurrentCulture) : 0;
            }

            // ChangedId is widened with Convert.ToInt64 and compared with the int MaxId. Equal
            // values pass, so id 500 with MaxId 500 is rewritten.
            if (Convert.ToInt64(data.ChangedId) <= maxChangedId)
            {
                OleDbParameter[] parameters =
                Repository.GetCachedParameters(
                    "UPDATE OFFLINE_CHANGES SET TableName = [@TableName], ChangedId = [@ChangedId],ChangeFlag = [@ChangeFlag] WHERE TableName = [@TableName] AND [ChangedId] = [@ChangedId];");
                if (parameters == null)
                {
                    parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar, 100),
                        Repository.CreateParameter("@ChangedId", OleDbType.BigInt, 8),
                        Repository.CreateParameter("@ChangeFlag", OleDbType.BigInt, 4),
                    };
                    Repository.CacheParameters(
                        "UPDATE OFFLINE_CHANGES SET TableName = [@TableName], ChangedId = [@ChangedId],ChangeFlag = [@ChangeFlag] WHERE TableName = [@TableName] AND [ChangedId] = [@ChangedId];", parameters);
                }
                parameters[0].Value = data.TableName;
                parameters[1].Value = data.ChangedId;
                parameters[2].Value = data.ChangeFlag;

                // A second connection is opened for the write. The MaxId check above and this
                // UPDATE are therefore not inside one transaction.
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    try
                    {
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        result.Data = repository.ExecuteQuery("UPDATE OFFLINE_CHANGES SET TableName = [@TableName], ChangedId = [@ChangedId],ChangeFlag = [@ChangeFlag] WHERE TableName = [@TableName] AND [ChangedId] = [@ChangedId];", parameters);
                        repository.CommitTransaction();
                    }
                    catch (OleDbException exception)
                    {
                        // Rolling back on an OleDbException leaves the marker unchanged. The error
                        // text is returned, and result.Data keeps 0.
                        repository.RollbackTransaction();
                        result.IsSuccessful = false;
                        result.ReasonForFailure = exception.Message;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Same MaxId check and UPDATE, run on the caller's Repository without any transaction
        /// handling. It adds the Deleted branch below, which the overload that opens its own
        /// connection does not have.
        /// </summary>
        public virtual Result<int> Update(Repository repository, OfflineChange data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Runs on the caller's connection. As in the other overload, an OleDbException from
            // this read is not caught.
            object obj = repository.ExecuteQueryReturnScalar("SELECT MaxId FROM OFFLINE_MAXIDENTITYIDS WHERE TableName = @TableName", CreateTableNameParameters(data.TableName));
            int maxChangedId = obj != DBNull.Value ? Convert.ToInt32(obj, CultureInfo.CurrentCulture) : 0;

            // When this check fails the UPDATE is skipped, and result keeps Data 0 with
            // IsSuccessful true.
            if (Convert.ToInt64(data.ChangedId) <= maxChangedId)
            {
                OleDbParameter[] parameters =
                Repository.GetCachedParameters(
                    "UPDATE OFFLINE_CHANGES SET TableName = [@TableName], ChangedId = [@ChangedId],ChangeFlag =[@ChangeFlag] WHERE TableName = [@TableName] AND [ChangedId] = [@ChangedId];");
                if (parameters == null)
                {
                    parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar, 100),
                        Repository.CreateParameter("@ChangedId", OleDbType.BigInt, 8),
                        Repository.CreateParameter("@ChangeFlag", OleDbType.BigInt, 4),
                    };
                    Repository.CacheParameters(
                        "UPDATE OFFLINE_CHANGES SET TableName = [@TableName], ChangedId = [@ChangedId],ChangeFlag =[@ChangeFlag] WHERE TableName = [@TableName] AND [ChangedId] = [@ChangedId];", parameters);
                }
                parameters[0].Value = data.TableName;
                parameters[1].Value = data.ChangedId;
                parameters[2].Value = data.ChangeFlag;

                try
                {
                    result.Data = repository.ExecuteQuery("UPDATE OFFLINE_CHANGES SET TableName = [@TableName], ChangedId = [@ChangedId],ChangeFlag =[@ChangeFlag] WHERE TableName = [@TableName] AND [ChangedId] = [@ChangedId];", parameters);
                }
                catch (OleDbException exception)
                {
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }

            }
            
            // A deletion of a record whose id is above the stored MaxId removes its change markers
            // instead of recording the deletion. The DELETE filters on both TableName and ChangedId,
            // so only that table's markers with that id are removed.
            if (data.ChangeFlag == (int)ChangeFlags.Deleted)
            {
                // This branch and the UPDATE above never both run, since one needs the id at or
                // below MaxId and this one above it. Trace: MaxId 500, flag Deleted, id 600
                // removes the table's markers for 600 and returns success with Data 0. The DELETE
                // is outside any try, so its OleDbException propagates, and its outcome is not
                // recorded in result.
                if (Convert.ToInt64(data.ChangedId) > maxChangedId)
                {
                    // The id is written into the SQL text as a long produced by Convert.ToInt64,
                    // and only the table name travels as a parameter. The parameter is built fresh
                    // rather than taken from the cache.
                    repository.ExecuteQuery(string.Format("DELETE FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangedId ={0}", Convert.ToInt64(data.ChangedId)), CreateTableNameParameters(data.TableName));
                }
            }


            return result;
        }

        /// <summary>
        /// Upsert keyed by table name and id. An existing marker goes through Update, so the MaxId
        /// rule applies and an entry above MaxId keeps its old flag. A new marker goes through
        /// Insert, which returns Data 0. Exists and the chosen write each open their own
        /// connection.
        /// </summary>
        public Result<int> Save(OfflineChange data)
        {
            return Exists(data).Data ? Update(data) : Insert(data);
        }

        /// <summary>
        /// Same choice, with the check and the write both on the caller's Repository. Here an
        /// existing entry flagged Deleted whose id is above MaxId has its markers removed instead
        /// of being rewritten.
        /// </summary>
        public Result<int> Save(Repository repository, OfflineChange data)
        {
            return Exists(repository, data).Data ? Update(repository, data) : Insert(repository, data);
        }
        /// <summary>
        /// Loads the Items rows whose ids carry the given flag in markers for table Items. If the
        /// id lookup fails, including when no marker matches, the result stays successful with an
        /// empty list. Only marked ids that match no Items row give "Record Not found".
        /// </summary>
        public CollectionResult<Item> SelectAllOfflineItems(int flag)
        {
                var result = new CollectionResult<Item>
                {
                    Data = new System.Collections.ObjectModel.Collection<Item>(),
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };
            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Items",flag);
                if (ids.IsSuccessful)
                {
                    // Joins the ids into an IN list: ids 12, 15 and 20 build "12,15,20," and
                    // TrimEnd drops the trailing comma, giving IN (12,15,20). The list is
                    // non-empty here because a successful lookup always has at least one row.
                    string strIds =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[]
                                {
                                    ','
                                });

                    // The LEFT JOIN keeps items that have no bid, with the bid columns null. An
                    // item with several bids comes back once per bid, so Item.Create runs per row
                    // and the list can hold several entries for one item.
                    string sql =
                        string.Format(
                            "SELECT I.ItemID As Id,I.ItemDt AS ItemDate,B.BidID, B.FirstName, B.LastName, B.Price AS AmountOfBid, * " +
                            "FROM  Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price " +
                            "FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE I.ItemID In ({0})",
                            strIds);

                    // The ids came from OfflineMdb, but the records are read from Mdb, so both
                    // databases must use the same key values for Items.
                    using (var repository = new Repository(AppSettings.Mdb))
                    {
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sql))
                        {
                            if (!reader.HasRows)
                            {
                                result.Data.Clear();
                                result.IsSuccessful = false;
                                result.ReasonForFailure = "Record Not found";
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    result.Data.Add(Item.Create(reader, false));
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }
            }
            catch (OleDbException exception)
            {
                // Any rows already added are discarded on an OleDb error, matching the other
                // readers.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the ids of Items marked Deleted as one comma-separated string; for example, ids
        /// 3 and 7 give "3,7". Data stays null, not empty, when the lookup fails or finds no such
        /// marker, and IsSuccessful remains true in that case. Callers must check for null before
        /// splitting or embedding the string.
        /// </summary>
        public Result<string> SelectAllOfflineDeletedItemIds()
        {
            var result = new Result<string>
            {
                Data = null,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Items", (int)ChangeFlags.Deleted);
                if (ids.IsSuccessful)
                {
                    result.Data =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Same id-list pattern for the Customers table. CustomerID is aliased as ID in front of
        /// all columns, so Customer.Create can read the key under that name. A marked id with no
        /// Customers row is simply absent.
        /// </summary>
        public CollectionResult<Customer> SelectAllOfflineCustomers(int flag)
        {
            var result = new CollectionResult<Customer>
            {
                Data = new System.Collections.ObjectModel.Collection<Customer>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Customers", flag);
                if (ids.IsSuccessful)
                {
                    string strIds =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });

                    string sql =
                        string.Format(
                            "SELECT CustomerID AS ID,* FROM Customers WHERE CustomerID In ({0})",
                            strIds);

                    using (var repository = new Repository(AppSettings.Mdb))
                    {
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sql))
                        {
                            if (!reader.HasRows)
                            {
                                result.Data.Clear();
                                result.IsSuccessful = false;
                                result.ReasonForFailure = "Record Not found";
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    result.Data.Add(Customer.Create(reader, false));
                                    Application.DoEvents();
                                }
                            }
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
        /// Ids of Customers marked Deleted as a comma-separated string; null when the lookup fails
        /// or finds none.
        /// </summary>
        public Result<string> SelectAllOfflineDeletedCustomerIds()
        {
            var result = new Result<string>
            {
                Data = null,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Customers", (int)ChangeFlags.Deleted);
                if (ids.IsSuccessful)
                {
                    result.Data =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Same pattern for Bids. The inner joins drop any marked bid whose item or customer row is
        /// missing, so a marked id can be absent from the list. If every marked id is absent the
        /// result fails with "Record Not found".
        /// </summary>
        public CollectionResult<Bid> SelectAllOfflineBids(int flag)
        {
            var result = new CollectionResult<Bid>
            {
                Data = new System.Collections.ObjectModel.Collection<Bid>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Bids", flag);
                if (ids.IsSuccessful)
                {
                    string strIds =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[]
                                {
                                    ','
                                });
                    // Columns are renamed to what Bid.Create reads; for example Customers.LastName
                    // comes back as BidderName.
                    string sql =
                    string.Format(
                        @"SELECT [Bids.BidID] AS ID, [Items.ItemID] AS ItemID, [Bids.Activity] AS Activity, [Items.CatalogueNumber] AS CatalogueNumber, [Bids.CustomerID] AS CustomerID, [Bids.Price] AS Price, [Items.Title ] AS Title, [Customers.LastName] AS BidderName, [Customers.PaddleNumber] AS PaddleNumber FROM Items INNER JOIN (Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID) ON Items.ItemID = Bids.ItemID WHERE BidID In ({0})",
                        strIds);

                    using (var repository = new Repository(AppSettings.Mdb))
                    {
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sql))
                        {
                            if (!reader.HasRows)
                            {
                                result.Data.Clear();
                                result.IsSuccessful = false;
                                result.ReasonForFailure = "Record Not found";
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    result.Data.Add(Bid.Create(reader, false));
                                    Application.DoEvents();
                                }
                            }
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
        /// Ids of Bids marked Deleted as a comma-separated string; null when the lookup fails or
        /// finds none.
        /// </summary>
        public Result<string> SelectAllOfflineDeletedBidIds()
        {
            var result = new Result<string>
            {
                Data = null,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Bids", (int)ChangeFlags.Deleted);
                if (ids.IsSuccessful)
                {
                    result.Data =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Same pattern for Payments joined to their customer. A payment whose CustomerID matches
        /// no customer is left out, and Customers.IfExpress is exposed as Express for
        /// Payment.Create.
        /// </summary>
        public CollectionResult<Payment> SelectAllOfflinePayments(int flag)
        {
            var result = new CollectionResult<Payment>
            {
                Data = new System.Collections.ObjectModel.Collection<Payment>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Payments", flag);
                if (ids.IsSuccessful)
                {
                    string strIds =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });

                    string sql =
                        string.Format(
                            "SELECT [Payments.PaymentID] AS Id, [Payments.CustomerID] AS CustomerID, [Payments.Method] AS Method, [Payments.InvoiceNumber] AS InvoiceNumber, [Payments.Amount] AS Amount, [Customers.PaddleNumber] AS PaddleNumber, [Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName, [Customers.IfExpress] AS Express FROM Customers INNER JOIN Payments ON Customers.CustomerID = Payments.CustomerID WHERE Payments.PaymentId In ({0})",
                            strIds);

                    using (var repository = new Repository(AppSettings.Mdb))
                    {
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sql))
                        {
                            if (!reader.HasRows)
                            {
                                result.Data.Clear();
                                result.IsSuccessful = false;
                                result.ReasonForFailure = "Record Not found";
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    result.Data.Add(Payment.Create(reader));
                                    Application.DoEvents();
                                }
                            }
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
        /// Ids of Payments marked Deleted as a comma-separated string; null when the lookup fails
        /// or finds none.
        /// </summary>
        public Result<string> SelectAllOfflineDeletedPaymentsIds()
        {
            var result = new Result<string>
            {
                Data = null,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Payments", (int)ChangeFlags.Deleted);
                if (ids.IsSuccessful)
                {
                    result.Data =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Same pattern on Receipts alone, matched on its Id column with no join. Each marked id
        /// that still exists in Receipts comes back once.
        /// </summary>
        public CollectionResult<Receipt> SelectAllOfflineReceipts(int flag)
        {
            var result = new CollectionResult<Receipt>
            {
                Data = new System.Collections.ObjectModel.Collection<Receipt>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Receipts", flag);
                if (ids.IsSuccessful)
                {
                    string strIds =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });

                    string sql =
                        string.Format(
                            "SELECT * FROM Receipts WHERE Id In ({0})",
                            strIds);

                    using (var repository = new Repository(AppSettings.Mdb))
                    {
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sql))
                        {
                            if (!reader.HasRows)
                            {
                                result.Data.Clear();
                                result.IsSuccessful = false;
                                result.ReasonForFailure = "Record Not found";
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    result.Data.Add(Receipt.Create(reader));
                                    Application.DoEvents();
                                }
                            }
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
        /// Ids of Receipts marked Deleted as a comma-separated string; null when the lookup fails
        /// or finds none.
        /// </summary>
        public Result<string> SelectAllOfflineDeletedReceiptIds()
        {
            var result = new Result<string>
            {
                Data = null,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("Receipts", (int)ChangeFlags.Deleted);
                if (ids.IsSuccessful)
                {
                    result.Data =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Same pattern for the NonCatalog table. The join matches on PaddleNumber rather than on a
        /// customer id. A row whose paddle number has no customer is dropped, and one whose paddle
        /// number is shared by several customers appears once per customer.
        /// </summary>
        public CollectionResult<OtherBid> SelectAllOfflineOtherbids(int flag)
        {
            var result = new CollectionResult<OtherBid>
            {
                Data = new System.Collections.ObjectModel.Collection<OtherBid>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("NonCatalog", flag);
                if (ids.IsSuccessful)
                {
                    string strIds =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                    string sql =
                    string.Format(
                        @"SELECT [NonCatalog.NonCatalogID] AS Id, [NonCatalog.PaddleNumber] AS PaddleNumber, [NonCatalog.Amount] AS Amount, [NonCatalog.ItemName] AS ItemName, [NonCatalog.InvoiceValue] AS InvoiceValue, [Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName FROM NonCatalog INNER JOIN Customers ON Customers.PaddleNumber = NonCatalog.PaddleNumber WHERE NonCatalogId In ({0})",
                            strIds);

                    using (var repository = new Repository(AppSettings.Mdb))
                    {
                        using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sql))
                        {
                            if (!reader.HasRows)
                            {
                                result.Data.Clear();
                                result.IsSuccessful = false;
                                result.ReasonForFailure = "Record Not found";
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    result.Data.Add(OtherBid.Create(reader));
                                    Application.DoEvents();
                                }
                            }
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
        /// Ids of NonCatalog rows marked Deleted as a comma-separated string; null when the lookup
        /// fails or finds none.
        /// </summary>
        public Result<string> SelectAllOfflineDeletedOtherbidIds()
        {
            var result = new Result<string>
            {
                Data = null,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                CollectionResult<long> ids = SelectAllOfflineIdsByTable("NonCatalog", (int)ChangeFlags.Deleted);
                if (ids.IsSuccessful)
                {
                    result.Data =
                        ids.Data.Aggregate(string.Empty, (current, id) => current + (id + ",")).TrimEnd(
                            new[] { ',' });
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns the ChangedId values of markers for one table and flag, read from OfflineMdb
        /// rather than the Mdb the marker writes above use. changeFlag defaults to 0. No matching
        /// marker yields IsSuccessful false with "Record Not found", and that failure is what makes
        /// every caller above skip its record query.
        /// </summary>
        public CollectionResult<long> SelectAllOfflineIdsByTable(string tableName, int changeFlag = 0)
        {
            var result = new CollectionResult<long>
                {
                    Data = new System.Collections.ObjectModel.Collection<long>(),
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };
                // Two values are bound in placeholder order, TableName then ChangeFlag, so the
                // array order must follow the WHERE clause.
                OleDbParameter[] parameters =
                   Repository.GetCachedParameters(
                       "SELECT ChangedId FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangeFlag = @ChangeFlag");
                if (parameters == null)
                {
                    parameters = new[]
                    {
                        Repository.CreateParameter("@TableName", OleDbType.VarChar, 100),
                        Repository.CreateParameter("@ChangeFlag", OleDbType.BigInt, 4),                  
                    };
                    Repository.CacheParameters(
                        "SELECT ChangedId FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangeFlag = @ChangeFlag", parameters);
                }
                parameters[0].Value = tableName;
                parameters[1].Value = changeFlag;

            try
            {
                using (var repository = new Repository(AppSettings.OfflineMdb))
                {
                    using (
                        OleDbDataReader reader = repository.ExecuteQueryReturnDR("SELECT ChangedId FROM OFFLINE_CHANGES WHERE TableName = @TableName AND ChangeFlag = @ChangeFlag", parameters))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read())
                            {
                                // The ordinal is looked up on every row. A null ChangedId becomes
                                // 0, which then appears in the callers' IN lists as id 0. Values
                                // are read with GetInt32 and widened to long when added to the
                                // collection.
                                int iId = reader.GetOrdinal("ChangedId");
                                int id = reader.IsDBNull(iId) ? 0 : reader.GetInt32(iId);

                                result.Data.Add(id);
                                Application.DoEvents();
                            }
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
        /// Lookup list from the Classification column of every Classifications row. With no ORDER
        /// BY, the order is whatever the provider returns. A null cell is added as null, and an
        /// empty table is reported as a failure.
        /// </summary>
        public CollectionResult<string> SelectAllClassifications()
        {
            var result = new CollectionResult<string>
            {
                Data = new System.Collections.ObjectModel.Collection<string>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR("SELECT * FROM Classifications"))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read())
                            {

                                int i = reader.GetOrdinal("Classification");
                                string classification = reader.IsDBNull(i) ? null : reader.GetString(i);

                                result.Data.Add(classification);
                                Application.DoEvents();
                            }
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
        /// Lookup list from the Type column of every Types row, with the same null, empty-table and
        /// ordering behaviour as SelectAllClassifications.
        /// </summary>
        public CollectionResult<string> SelectAllTypes()
        {
            var result = new CollectionResult<string>
            {
                Data = new System.Collections.ObjectModel.Collection<string>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR("SELECT * FROM Types"))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read())
                            {

                                int i = reader.GetOrdinal("Type");
                                string type = reader.IsDBNull(i) ? null : reader.GetString(i);

                                result.Data.Add(type);
                                Application.DoEvents();
                            }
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
        /// Lookup list from the Category column of every Categories row, with the same null,
        /// empty-table and ordering behaviour as the two lists above.
        /// </summary>
        public CollectionResult<string> SelectAllCategories()
        {
            var result = new CollectionResult<string>
            {
                Data = new System.Collections.ObjectModel.Collection<string>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR("SELECT * FROM Categories"))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read())
                            {

                                int i = reader.GetOrdinal("Category");
                                string category = reader.IsDBNull(i) ? null : reader.GetString(i);

                                result.Data.Add(category);
                                Application.DoEvents();
                            }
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
        /// Reads every CustomFields row with ModuleId renamed to ID, plus ModuleName and the four
        /// CustomField columns, and builds one CustomField from each row through
        /// CustomField.Create.
        /// </summary>
        public CollectionResult<CustomField> SelectAllCustomFields()
        {
            var result = new CollectionResult<CustomField>
                {
                    Data = new System.Collections.ObjectModel.Collection<CustomField>(),
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR("SELECT [ModuleId] AS ID, [ModuleName], [CustomField1], [CustomField2], [CustomField3], [CustomField4] FROM CustomFields"))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read())
                            {
                                result.Data.Add(CustomField.Create(reader));
                                Application.DoEvents();
                            }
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

        #endregion

        #region Private Methods

        private static OleDbParameter[] CreateTableNameParameters(string tableName)
        {
            OleDbParameter parameter = Repository.CreateParameter("@TableName", OleDbType.VarChar, 100);
            parameter.Value = (object)tableName ?? DBNull.Value;
            return new[] { parameter };
        }

        #endregion
    }
}
