/*
 * Reads and updates the status table over MySQL, opening a new connection for each call from the
 * configured connection string. OpenCollection loads every row into Status objects. Save writes
 * back only VersionNumber, and it finds the row by code, TimeYear and TimeDore.
 */
using System.Collections.Generic;
using System.Configuration;
using MySqlConnector;

namespace TosifiClasses
{
	/// <summary>
	/// One row of RprSystemStatus_Telvalix.
	/// </summary>
	public class Status
	{
		public int StatusCode;
		public int TimeYear;
		public int TimeDore;
		public string VersionNumber;
	}

	public class StatusCollection : List<Status>
	{
	}

	public static class StatusContainer
	{
		private static MySqlConnection Open()
		{
			// Throws if the named connection string is missing from configuration, because the
			// indexer then yields null.
			var connection = new MySqlConnection( ConfigurationManager.ConnectionStrings["Tosifi"].ConnectionString );
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Reads all rows; VersionNumber only where that column exists.
		/// </summary>
		public static StatusCollection OpenCollection()
		{
			var rows = new StatusCollection();
			using ( var connection = Open() )
			using ( var command = new MySqlCommand( "select * from RprSystemStatus_Telvalix", connection ) )
			using ( var reader = command.ExecuteReader() )
			{
				while ( reader.Read() )
				{
					var row = new Status
					{
						StatusCode = reader.GetInt32( reader.GetOrdinal( "status_Code" ) ),
						TimeYear = reader.GetInt32( reader.GetOrdinal( "TimeYear" ) ),
						TimeDore = reader.GetInt32( reader.GetOrdinal( "TimeDore" ) )
					};
					// VersionNumber is optional and is found by name. A table without that column,
					// or a NULL value, leaves it null instead of throwing as GetOrdinal would.
					for ( int i = 0; i < reader.FieldCount; i++ )
						if ( reader.GetName( i ) == "VersionNumber" && !reader.IsDBNull( i ) )
							row.VersionNumber = reader.GetString( i );
					rows.Add( row );
				}
			}
			return rows;
		}

		/// <summary>
		/// Writes the row's VersionNumber.
		/// </summary>
		public static void Save( Status status )
		{
			// When no row matches the key, nothing changes and no error is raised; the
			// affected-row count is discarded.
			using ( var connection = Open() )
			using ( var command = new MySqlCommand( "update RprSystemStatus_Telvalix set VersionNumber = @version where status_Code = @code and TimeYear = @year and TimeDore = @dore", connection ) )
			{
				command.Parameters.AddWithValue( "@version", status.VersionNumber );
				command.Parameters.AddWithValue( "@code", status.StatusCode );
				command.Parameters.AddWithValue( "@year", status.TimeYear );
				command.Parameters.AddWithValue( "@dore", status.TimeDore );
				command.ExecuteNonQuery();
			}
		}
	}
}
