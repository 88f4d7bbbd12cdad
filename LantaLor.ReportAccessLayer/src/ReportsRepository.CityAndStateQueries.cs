/*
 * Installs named Jet stored queries (procs) for company, city, state and classification data in
 * the database behind ConnectionString, one public method per proc, each taking no arguments and
 * returning nothing. Each method asks the OleDb schema for a view with the proc's name and closes
 * that probe connection. It then uses a Repository on the same connection string to drop the old
 * proc and create it from the SQL text embedded in the method. A failed drop is swallowed; a
 * create that fails with "already exists" leads to one more drop and create, while any other
 * failure reaches the caller. The methods share no state besides ConnectionString and none calls
 * another, so each can be run alone, in any order, and run again.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.ReportAccessLayer
{
	public partial class ReportsRepository : IDisposable
	{

		public void AttendeesCompanyDelete()
		{
			// This connection serves only the schema probe; it is closed again before any DDL
			// runs, and the using block disposes it on every exit path.
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					// If Open throws, the outer catch below rethrows before any drop or create is
					// tried, so the database is left as it was.
					__conn.Open();
					// The restriction array follows the Views rowset order of catalog, schema and
					// name; the two nulls leave catalog and schema unfiltered, so only the name
					// narrows the result.
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCompany_Delete\t" });
					// Closed here so the probe connection is not held open while the Repository
					// runs the DDL on its own.
					__conn.Close();

					// Built from the same ConnectionString, so the drop and create reach the
					// database the probe looked at; it is disposed when this block ends, including
					// when a create failure is rethrown.
					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							// The test is on the table reference, not on its row count, so a table
							// with zero rows still leads to the drop attempt; dropping a proc that
							// is not there then fails into the catch below.
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCompany_Delete	");
                            }
						}
						catch(Exception e)
						{
							// Every exception from the drop is swallowed: the message test leads
							// to an empty body, so control goes on to the create whatever the
							// message says.
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						// The create runs whether or not the drop worked; if the proc is still
						// there, the failure is matched by message below.
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesCompany_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM CompanyAttendees
WHERE
	[ID] = [@Id];
	 
");
						}
						catch (Exception e)
						{
							// Only an "already exists" message leads to the retry, and the match
							// ignores case. Other create failures are rethrown.
							if (e.Message.ToLower().Contains("already exists"))
							{
								// This retry is unguarded, so a failure of this drop or of the
								// second create passes to the outer catch, which closes the
								// connection and rethrows it.
								__repo.ExecuteQuery(@"drop proc AttendeesCompany_Delete");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCompany_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM CompanyAttendees
WHERE
	[ID] = [@Id];
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					// Reached when Open, GetSchema or a rethrown create fails; the bare throw
					// passes the same exception, with its stack trace, on to the caller.
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs ItemsCity_SelectAll, which returns City and ID for every CityItems row, wrapped
		/// in a derived table named Resultset; there is no WHERE, so no row is filtered out.
		/// </summary>
		public void ItemsCitySelectAll()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "ItemsCity_SelectAll\t" });
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc ItemsCity_SelectAll	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// The create text here and the retry text in the catch must stay
							// identical, since either one may be the definition left in place
							// after a run.
							__repo.ExecuteQuery(@" 
Create proc ItemsCity_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [City], [ID]
FROM CityItems) 
 AS Resultset;
 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc ItemsCity_SelectAll");
								__repo.ExecuteQuery(@" 
Create proc ItemsCity_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [City], [ID]
FROM CityItems) 
 AS Resultset;
 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs AttendeesCity_SelectAll, the CityAttendees counterpart of ItemsCity_SelectAll;
		/// [ID] is aliased as ID so the result column keeps that name.
		/// </summary>
		public void AttendeesCitySelectAll()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_SelectAll\t" });
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_SelectAll	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// Here too the subquery is only a wrapper; Resultset adds no column or
							// filter of its own.
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [City], [ID] as ID
FROM CityAttendees) 
 AS Resultset;
 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_SelectAll");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [City], [ID] as ID
FROM CityAttendees) 
 AS Resultset;
 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs ItemsCity_SelectCount, which returns one row with one column, ToTalRecord.
		/// COUNT([City]) skips rows whose City is null: with five CityItems rows, one of them null
		/// in City, ToTalRecord is 4.
		/// </summary>
		public void ItemsCitySelectCount()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "ItemsCity_SelectCount\t" });
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc ItemsCity_SelectCount	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// ToTalRecord is the alias a reader of this result must use; the proc
							// has no PARAMETERS line, so it takes no inputs.
							__repo.ExecuteQuery(@" 
Create proc ItemsCity_SelectCount
as
SELECT COUNT([City]) AS ToTalRecord
FROM CityItems;
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc ItemsCity_SelectCount");
								__repo.ExecuteQuery(@" 
Create proc ItemsCity_SelectCount
as
SELECT COUNT([City]) AS ToTalRecord
FROM CityItems;
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs AttendeesCity_SelectCount, the same count over CityAttendees; an empty table
		/// still gives one row, with ToTalRecord 0, because COUNT without GROUP BY always yields
		/// exactly one row.
		/// </summary>
		public void AttendeesCitySelectCount()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_SelectCount\t" });
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_SelectCount	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_SelectCount
as
SELECT COUNT([City]) AS ToTalRecord
FROM CityAttendees;
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_SelectCount");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_SelectCount
as
SELECT COUNT([City]) AS ToTalRecord
FROM CityAttendees;
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void ItemsCitySelect()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "ItemsCity_Select\t" });
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc ItemsCity_Select	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// The nested parentheses around the WHERE test only group it; the
							// filter is a plain ID = @Id comparison.
							__repo.ExecuteQuery(@" 
Create proc ItemsCity_Select
as
 PARAMETERS [@Id] Long;
SELECT [City], [ID]
FROM CityItems
WHERE
	(((ID) = [@Id]));
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc ItemsCity_Select");
								__repo.ExecuteQuery(@" 
Create proc ItemsCity_Select
as
 PARAMETERS [@Id] Long;
SELECT [City], [ID]
FROM CityItems
WHERE
	(((ID) = [@Id]));
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void ItemsCityDelete()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "ItemsCity_Delete"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc ItemsCity_Delete	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc ItemsCity_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM CityItems
WHERE
	[ID] = [@Id];
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc ItemsCity_Delete");
								__repo.ExecuteQuery(@" 
Create proc ItemsCity_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM CityItems
WHERE
	[ID] = [@Id];
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs ItemsCity_Insert, which adds one CityItems row per call with only City
		/// supplied; every other column, ID included, gets whatever the table definition gives it.
		/// </summary>
		public void ItemsCityInsert()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "ItemsCity_Insert"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc ItemsCity_Insert	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// @City is declared as Text of size 20, the only input the insert
							// takes; the VALUES list has one entry to match the single column
							// named in the column list.
							__repo.ExecuteQuery(@" 
Create proc ItemsCity_Insert
as
 PARAMETERS [@City] Text ( 20 ) = NULL;
INSERT INTO CityItems
(City)
VALUES
([@City]);
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc ItemsCity_Insert");
								__repo.ExecuteQuery(@" 
Create proc ItemsCity_Insert
as
 PARAMETERS [@City] Text ( 20 ) = NULL;
INSERT INTO CityItems
(City)
VALUES
([@City]);
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesCitySelect()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_Select"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Select	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Select
as
 PARAMETERS [@Id] Long;
SELECT [City], [ID] AS ID
FROM CityAttendees
WHERE
	(((ID) = [@Id]));
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Select");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Select
as
 PARAMETERS [@Id] Long;
SELECT [City], [ID] AS ID
FROM CityAttendees
WHERE
	(((ID) = [@Id]));
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesCityInsert()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_Insert"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Insert	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Insert
as
 PARAMETERS [@City] Text ( 20 ) = NULL;
INSERT INTO CityAttendees
(City)
VALUES
([@City]);
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Insert");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Insert
as
 PARAMETERS [@City] Text ( 20 ) = NULL;
INSERT INTO CityAttendees
(City)
VALUES
([@City]);
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesCitySelectIdentity()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_SelectIdentity"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_SelectIdentity	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// No PARAMETERS line: the proc takes no inputs and depends only on the
							// state of the connection it runs on.
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_SelectIdentity
as
SELECT @@IDENTITY AS NewId
FROM CityAttendees;
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_SelectIdentity");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_SelectIdentity
as
SELECT @@IDENTITY AS NewId
FROM CityAttendees;
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesCityUpdate()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_Update"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Update	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Update
as
 PARAMETERS [@City] Text ( 20 ) = NULL;
UPDATE CityAttendees
SET 
City = [@City]
WHERE ID = [@Id];
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Update");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Update
as
 PARAMETERS [@City] Text ( 20 ) = NULL;
UPDATE CityAttendees
SET 
City = [@City]
WHERE ID = [@Id];
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesCityDelete()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					// As in each method here, the probe result only decides whether the drop below
					// is attempted; the create afterwards runs regardless.
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesCity_Delete"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Delete	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM CityAttendees
WHERE
	[ID] = [@Id];
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesCity_Delete");
								__repo.ExecuteQuery(@" 
Create proc AttendeesCity_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM CityAttendees
WHERE
	[ID] = [@Id];
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs ItemsZipCode_SelectAll, which reads State and ID from StateItems; unlike the
		/// city lists, its inner query drops rows whose State is null.
		/// </summary>
		public void ItemsZipCodeSelectAll()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "ItemsZipCode_SelectAll"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc ItemsZipCode_SelectAll	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// The IS NOT NULL test sits inside the derived table, so Resultset
							// already lacks those rows.
							__repo.ExecuteQuery(@" 
Create proc ItemsZipCode_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [State], [ID]
FROM StateItems
WHERE State is not null) 
 AS Resultset;
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc ItemsZipCode_SelectAll");
								__repo.ExecuteQuery(@" 
Create proc ItemsZipCode_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [State], [ID]
FROM StateItems
WHERE State is not null) 
 AS Resultset;
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs AttendeesState_SelectAll, returning State and ID for every StateAttendees row
		/// through the same Resultset wrapper as the city lists, with null States kept.
		/// </summary>
		public void AttendeesStateSelectAll()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesState_SelectAll"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesState_SelectAll	");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesState_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [State],[ID] as ID
FROM StateAttendees) 
 AS Resultset;
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesState_SelectAll");
								__repo.ExecuteQuery(@" 
Create proc AttendeesState_SelectAll
as
 PARAMETERS [@PageSize] Short, [@PageNumber] Short;
 SELECT *
 FROM
 (
SELECT [State],[ID] as ID
FROM StateAttendees) 
 AS Resultset;
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesStateSelect()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesState_Select"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesState_Select");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesState_Select
as
 PARAMETERS [@Id] Long;
SELECT [State], [ID] AS ID
FROM StateAttendees
WHERE
	(((ID) = [@Id]));
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesState_Select");
								__repo.ExecuteQuery(@" 
Create proc AttendeesState_Select
as
 PARAMETERS [@Id] Long;
SELECT [State], [ID] AS ID
FROM StateAttendees
WHERE
	(((ID) = [@Id]));
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesStateInsert()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesState_Insert"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesState_Insert");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// A null @State value stores a row whose State is null, and
							// AttendeesState_SelectAll still lists such rows.
							__repo.ExecuteQuery(@" 
Create proc AttendeesState_Insert
as
 PARAMETERS [@State] Text ( 20 ) = NULL;
INSERT INTO StateAttendees
(State)
VALUES
([@State]);
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesState_Insert");
								__repo.ExecuteQuery(@" 
Create proc AttendeesState_Insert
as
 PARAMETERS [@State] Text ( 20 ) = NULL;
INSERT INTO StateAttendees
(State)
VALUES
([@State]);
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesStateSelectIdentity()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesState_SelectIdentity"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesState_SelectIdentity");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesState_SelectIdentity
as
SELECT @@IDENTITY AS NewId
FROM StateAttendees;
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesState_SelectIdentity");
								__repo.ExecuteQuery(@" 
Create proc AttendeesState_SelectIdentity
as
SELECT @@IDENTITY AS NewId
FROM StateAttendees;
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesStateUpdate()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesState_Update"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesState_Update");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesState_Update
as
 PARAMETERS [@State] Text ( 20 ) = NULL;
UPDATE StateAttendees
SET 
State = [@State]
WHERE ID = [@Id];
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesState_Update");
								__repo.ExecuteQuery(@" 
Create proc AttendeesState_Update
as
 PARAMETERS [@State] Text ( 20 ) = NULL;
UPDATE StateAttendees
SET 
State = [@State]
WHERE ID = [@Id];
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		public void AttendeesStateDelete()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesState_Delete"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesState_Delete");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							__repo.ExecuteQuery(@" 
Create proc AttendeesState_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM StateAttendees
WHERE
	[ID] = [@Id];
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesState_Delete");
								__repo.ExecuteQuery(@" 
Create proc AttendeesState_Delete
as
 PARAMETERS [@Id] Long;
DELETE *
FROM StateAttendees
WHERE
	[ID] = [@Id];
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					__conn.Close();
					throw;
				}
			}
		}

		/// <summary>
		/// Installs AttendeesClassification_SelectAll, a list of classification names drawn from
		/// Customers and from Classifications, each paired with the constant ID 0, so the name is
		/// the only field that tells rows apart.
		/// </summary>
		public void AttendeesClassificationSelectAll()
		{
			using (OleDbConnection __conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					__conn.Open();
					DataTable __view = __conn.GetSchema("Views", new string[] {null, null, "AttendeesClassification_SelectAll"});
					__conn.Close();

					using (Repository __repo = new Repository(ConnectionString))
					{
						try
						{
							if (__view != null)
                            {
								__repo.ExecuteQuery(@"drop proc AttendeesClassification_SelectAll");
                            }
						}
						catch(Exception e)
						{
							if (e.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}
						try
						{
							// UNION, unlike UNION ALL, removes duplicate rows across both halves,
							// and both halves drop null and empty names: with Customers holding
							// Gold, Gold and an empty string and Classifications holding Gold and
							// Silver, the result is Gold and Silver.
							__repo.ExecuteQuery(@" 
Create proc AttendeesClassification_SelectAll
as
SELECT  DISTINCT [Classification] AS Name,0 AS ID
FROM Customers
WHERE Classification IS NOT NULL AND LEN(Classification)>0

UNION

SELECT DISTINCT [Classification] AS Name,0 AS ID
FROM Classifications
WHERE Classifications.Classification not in (SELECT Classification FROM Customers where Customers.Classification <> null and Customers.Classification <> '') and Classifications.Classification Is Not Null AND Len(Classifications.Classification) > 0;
	 
");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("already exists"))
							{
								__repo.ExecuteQuery(@"drop proc AttendeesClassification_SelectAll");
								__repo.ExecuteQuery(@" 
Create proc AttendeesClassification_SelectAll
as
SELECT  DISTINCT [Classification] AS Name,0 AS ID
FROM Customers
WHERE Classification IS NOT NULL AND LEN(Classification)>0

UNION

SELECT DISTINCT [Classification] AS Name,0 AS ID
FROM Classifications
WHERE Classifications.Classification not in (SELECT Classification FROM Customers where Customers.Classification <> null and Customers.Classification <> '') and Classifications.Classification Is Not Null AND Len(Classifications.Classification) > 0;
	 
");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					// Any failure in the probe, the create or its retry ends here, and the
					// original exception reaches the caller after the close.
					__conn.Close();
					throw;
				}
			}
		}

	}
}
