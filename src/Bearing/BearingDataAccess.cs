/*
 * Reads and writes bearing records in tbl_mast_bearing and builds that table with its id sequence,
 * using PostgreSQL syntax. Setup runs through CreateDatabaseObjects or VersionUpdate. Both run the
 * drop-and-create script from CreateBearing, then call InsertDefaultData, which parses an embedded
 * semicolon-separated resource and saves each new row through the transactional SaveBearing
 * overload. The _insertDefaultValue field links the version step to VersionUpdate, so the defaults
 * are still imported when the table already exists. The remaining methods are single-statement
 * reads and writes, mostly through commands built from the inherited _Database helper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using System.Globalization;

namespace UltraWave_Suite.Bearing
{
  /// <summary>
  /// Data-access layer for bearings. It relies on the inherited _Database, ExecuteSQL,
  /// ExecuteReader and AttachAndExecuteSQL members for connections, parameters and execution.
  /// </summary>
  public class BearingDataAccess : DataAccess
  {
    #region File Class Variable Declaration

    /// <summary>
    /// Holds the SQL text built by the SaveBearing overload that takes preserveId, which is the
    /// only method that writes it.
    /// </summary>
    private string _sSQL = string.Empty;
    /// <summary>
    /// Set by the version step and cleared only when InsertDefaultData finishes without throwing. A
    /// failed import leaves it true, so a later VersionUpdate call retries the import.
    /// </summary>
    private bool _insertDefaultValue;

    #endregion


    /// <summary>
    /// Returns the drop statements followed by the create statements as one script and executes
    /// nothing itself. Running the script removes any existing table and sequence and all their
    /// rows before recreating them empty.
    /// </summary>
    private string CreateBearing()
    {
      // The table and sequence are dropped first so the CREATE statements below cannot fail on
      // objects that already exist.
      string deletetbl = "DROP TABLE IF EXISTS tbl_mast_bearing;" +
                   "DROP SEQUENCE IF EXISTS seq_bearing;";

      // The sequence must exist before the table, because bearing_id takes its default from
      // nextval on seq_bearing. ALTER TABLE is accepted for sequences in PostgreSQL, which is why
      // it sets the sequence owner here.
      string tabledefinition = "CREATE SEQUENCE seq_bearing " +
                           "  INCREMENT 1 " +
                           "  MINVALUE 1 " +
                           "  MAXVALUE 9223372036854775807 " +
                           "  START 1 " +
                           "  CACHE 1; " +
                           "ALTER TABLE seq_bearing " +
                           "  OWNER TO postgres;" +
                             "CREATE TABLE tbl_mast_bearing( " +
                             "  bearing_id integer NOT NULL DEFAULT nextval('seq_bearing'::regclass), " +
                             "  bearing_name VARCHAR(45) NOT NULL, " +
                             "  bearing_description VARCHAR(255), " +
                             "  bearing_order INTEGER, " +
                             "  bearing_outer_diameter FLOAT, " +
                             "  bearing_inner_diameter FLOAT, " +
                             "  bearing_width FLOAT, " +
                             "  bearing_status INTEGER, " +
                             "  CONSTRAINT pk_bearing PRIMARY KEY (bearing_id))" +
                           "WITH (OIDS=FALSE); " +
                           "ALTER TABLE tbl_mast_bearing OWNER TO postgres;";

      return deletetbl + tabledefinition;
    }

    /// <summary>
    /// Rebuilds the bearing table from scratch and fills it with the default bearings. It returns
    /// true on success, and any failure propagates to the caller.
    /// </summary>
    public bool CreateDatabaseObjects()
    {
      try
      {
        string createBearing = CreateBearing();

        // The script must run before InsertDefaultData, because the import inserts into the table
        // this script creates.
        ExecuteSQL(createBearing);
        InsertDefaultData();
        return true;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Upgrade step that returns the CREATE script only when the bearing table is missing from the
    /// session schema, and an empty string otherwise. In both cases it sets _insertDefaultValue so
    /// that VersionUpdate imports the default bearings.
    /// </summary>
    private string Apply_LubeExpert_Changes_2019May7()
    {
      IDataReader reader = null;
      try
      {
        string result = string.Empty;

        bool bearingTableExists = false;

        // Any returned row means the table exists. The schema name comes from
        // DAShared.SessionSchema and is placed directly in the query text.
        reader = ExecuteReader(@"SELECT table_name FROM information_schema.tables where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_bearing';");
        if (reader.Read())
        {
          bearingTableExists = true;
        }
        reader.Close();

        // When the table already exists, no script is produced, so its rows are kept rather than
        // dropped.
        if (!bearingTableExists)
        {
          result += CreateBearing();
        }

        // Set whether or not the table existed. VersionUpdate uses this flag to run the import on
        // the path where no script is returned.
        _insertDefaultValue = true;

        return result;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        if (reader != null)
        {
          reader.Close();
        }
      }
    }

    /// <summary>
    /// Imports the default bearings from the embedded resource as UTF-8 text. The first non-empty
    /// line is a header, and each later line must hold at least five semicolon-separated fields:
    /// name, inner diameter, outer diameter, width and description.
    /// </summary>
    private void InsertDefaultData()
    {
      try
      {
        // Splitting on both CR and LF while dropping empty entries handles both LF and CRLF line
        // endings. A CRLF pair would otherwise produce an empty line between every record.
        string[] lines = System.Text.Encoding.UTF8.GetString(Properties.Resources.bearing_database).Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        bool first = false;
        foreach (string line in lines)
        {
          // Skips only the first non-empty line, which is treated as a header.
          if (!first)
          {
            first = true;
            continue;
          }
          string[] split = line.Split(new char[] { ';' });
          // Lines with fewer than five fields are skipped without error. Fields beyond the fifth
          // are ignored.
          if (split.Length < 5)
            continue;
          // Skips a name that already matches a row in tbl_mast_bearing. This keeps repeated
          // imports from adding duplicates. The match uses LIKE, so % and _ in a name act as
          // patterns.
          if (IsBearingReferenced(split[0]))
            continue;

          Bearing bearing = new Bearing();
          bearing.BearingName = split[0];
          // Invariant culture makes a dot the decimal separator on every machine. For example, the
          // line "X1;20;47.5;14;desc" gives inner 20, outer 47.5 and width 14. An unparsable
          // number throws FormatException and ends the import, but lines before it have already
          // been saved.
          bearing.BearingInnerDiameter = Convert.ToDouble(split[1], CultureInfo.InvariantCulture);
          bearing.BearingOuterDiameter = Convert.ToDouble(split[2], CultureInfo.InvariantCulture);
          bearing.BearingWidth = Convert.ToDouble(split[3], CultureInfo.InvariantCulture);
          bearing.BearingDescription = split[4];
          bearing.BearingStatus = Bearing.BearingStatusEnum.bsInternal;

          // Uses the transaction currently held by _Database, so the inserts join whatever
          // transaction the caller has open.
          this.SaveBearing(bearing, this._Database.CurrentTransaction);
        }
        // Cleared only after every line has been processed, so a failed import keeps the flag set.
        _insertDefaultValue = false;
      }
      catch (Exception ex)
      {
        // Rewraps any failure as SDTException, carrying only the message and the tag
        // ImportDefaultBearings.
        throw new SDTException(ex.Message, "BearingDataAccess", "ImportDefaultBearings");
      }
    }

    /// <summary>
    /// Runs the bearing upgrade for the given version and returns true only when a CREATE script
    /// was executed. When the table already existed, the defaults are still imported but the method
    /// returns false.
    /// </summary>
    public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
    {
      try
      {
        bool result = false;
        string versionCmd = string.Empty;
        if (CurrentVersion == BLShared.UASVersions.Apply_LubeExpert_Changes_2019May7)
        {
          versionCmd = Apply_LubeExpert_Changes_2019May7();
        }

        // A non-empty script means the table was missing. The script is executed first so the
        // import has a table to insert into. Otherwise, the pending flag alone triggers the
        // import.
        if (versionCmd != string.Empty)
        {
          this.AttachAndExecuteSQL(versionCmd);
          this.InsertDefaultData();
          result = true;
        }
        else if (this._insertDefaultValue)
          this.InsertDefaultData();

        return result;
      }
      catch (Exception ex)
      {
        throw new SDTException(ex.Message, "BearingDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
      }

    }


    /// <summary>
    /// Inserts a bearing on its own connection and returns the new id. It also writes the id back
    /// to bearing.BearingID. If no id row comes back, it returns null and leaves BearingID
    /// unchanged.
    /// </summary>
    public int? SaveBearing(Bearing bearing)
    {
      int? bearingId = null;
      IDataReader reader = null;
      IDbCommand cmdExecute;
      cmdExecute = this._Database.GetCommand();
      // All values travel as parameters. The LastInsertID text for seq_bearing is appended to the
      // same command, so executing it as a reader returns the generated id in the first column of
      // the first row.
      cmdExecute.CommandText = "Insert into tbl_mast_bearing (" +
        "bearing_name, " +
        "bearing_order, " +
        "bearing_outer_diameter, " +
        "bearing_inner_diameter, " +
        "bearing_width, " +
        "bearing_description, " +
        "bearing_status" +
        ") values (" +
        this._Database.FormatParameterName("bearing_name") + "," +
        this._Database.FormatParameterName("bearing_order") + "," +
        this._Database.FormatParameterName("bearing_outer_diameter") + ", " +
        this._Database.FormatParameterName("bearing_inner_diameter") + ", " +
        this._Database.FormatParameterName("bearing_width") + ", " +
        this._Database.FormatParameterName("bearing_description") + ", " +
        this._Database.FormatParameterName("bearing_status") + ");" +
        this._Database.LastInsertID("seq_bearing");
      cmdExecute.Connection = this._Database.GetConnection();
      // This overload opens the connection itself and closes it in the finally block, unlike the
      // transactional overload below.
      this._Database.OpenConnection();
      try
      {
        IDataParameter parameter;

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_name");
        parameter.Value = bearing.BearingName;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_order");
        parameter.Value = bearing.BearingOrder;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_outer_diameter");
        parameter.Value = bearing.BearingOuterDiameter;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_inner_diameter");
        parameter.Value = bearing.BearingInnerDiameter;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_width");
        parameter.Value = bearing.BearingWidth;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_description");
        parameter.Value = bearing.BearingDescription;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_status");
        // Status is stored as the value of GetHashCode on the enum. GetBearingList and GetBearing
        // read the column back by casting the stored integer to BearingStatusEnum.
        parameter.Value = bearing.BearingStatus.GetHashCode();
        cmdExecute.Parameters.Add(parameter);

        reader = cmdExecute.ExecuteReader();
        if (reader.Read())
        {
          // The id is read as text and converted, so any numeric type the provider returns is
          // accepted.
          bearingId = Convert.ToInt32(reader[0].ToString());
        }
        reader.Close();
        if (bearingId.HasValue)
          bearing.BearingID = bearingId;
        return bearingId;
      }
      catch (Exception cpex)
      {
        throw new Exception("Error Occured while trying to Save Bearing into the Database", cpex);
      }
      finally
      {
        if (reader != null)
          reader.Close();
        this._Database.CloseConnection();
      }
    }

    /// <summary>
    /// Same insert and id write-back as the overload above, but enlisted in the given transaction.
    /// It neither opens nor closes the connection, which leaves that to whoever owns the
    /// transaction. InsertDefaultData saves each imported bearing through this overload.
    /// </summary>
    public int? SaveBearing(Bearing bearing, IDbTransaction Trans)
    {
      int? bearingId = null;
      IDataReader reader = null;
      IDbCommand cmdExecute;
      cmdExecute = this._Database.GetCommand();

      cmdExecute.CommandText = "insert into tbl_mast_bearing(bearing_name, bearing_order, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_description, bearing_status)" +
          " values(" + this._Database.FormatParameterName("bearing_name") + ", " + this._Database.FormatParameterName("bearing_order") + ", " + this._Database.FormatParameterName("bearing_outer_diameter") + ", " + this._Database.FormatParameterName("bearing_inner_diameter") + ", " + this._Database.FormatParameterName("bearing_width") + ", " + this._Database.FormatParameterName("bearing_description") + ", " + this._Database.FormatParameterName("bearing_status") + ");" + this._Database.LastInsertID("");
      cmdExecute.Connection = this._Database.GetConnection();
      // Binding the command to the caller's transaction lets the imported rows commit or roll back
      // together with the rest of that transaction.
      cmdExecute.Transaction = Trans;
      try
      {
        IDataParameter parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_name");
        parameter.Value = bearing.BearingName;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_order");
        parameter.Value = bearing.BearingOrder;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_outer_diameter");
        parameter.Value = bearing.BearingOuterDiameter;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_inner_diameter");
        parameter.Value = bearing.BearingInnerDiameter;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_width");
        parameter.Value = bearing.BearingWidth;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_description");
        parameter.Value = bearing.BearingDescription;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_status");
        parameter.Value = bearing.BearingStatus.GetHashCode();
        cmdExecute.Parameters.Add(parameter);

        reader = cmdExecute.ExecuteReader();
        if (reader.Read())
        {
          bearingId = Convert.ToInt32(reader[0].ToString());
        }
        reader.Close();
        if (bearingId.HasValue)
          bearing.BearingID = bearingId;
        return bearingId;
      }
      catch (Exception cpex)
      {
        throw new Exception("Error Occured while trying to Save Bearing into the Database", cpex);
      }
      finally
      {
        if (reader != null)
          reader.Close();
      }
    }

    /// <summary>
    /// Inserts by executing a literal SQL string through ExecuteSQL and returns true when no
    /// exception occurs. No id is read back. BearingName or BearingDescription being null throws
    /// NullReferenceException from Replace before the try block is reached.
    /// </summary>
    public bool SaveBearing(Bearing bearing, bool preserveId)
    {
      // With preserveId, the row keeps the caller's BearingID. That explicit id bypasses the
      // column default, so seq_bearing is not advanced by this insert.
      if (preserveId)
      {
        // Single quotes in text are doubled, so a name such as O'Ring is written as 'O''Ring'.
        // Invariant culture formats the diameters and width with a dot decimal separator.
        _sSQL = string.Format(CultureInfo.InvariantCulture, "insert into tbl_mast_bearing(bearing_id, bearing_name, bearing_order, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_description, bearing_status) values ({0},'{1}', {2}, {3}, {4}, {5}, '{6}', {7});",
         bearing.BearingID, bearing.BearingName.Replace("'", "''"), bearing.BearingOrder, bearing.BearingOuterDiameter, bearing.BearingInnerDiameter, bearing.BearingWidth, bearing.BearingDescription.Replace("'", "''"), bearing.BearingStatus.GetHashCode());
      }
      else
      {
        _sSQL = string.Format(CultureInfo.InvariantCulture, "insert into tbl_mast_bearing(bearing_name, bearing_order, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_description, bearing_status) values ('{0}', {1}, {2}, {3}, {4}, '{5}', {6});",
         bearing.BearingName.Replace("'", "''"), bearing.BearingOrder, bearing.BearingOuterDiameter, bearing.BearingInnerDiameter, bearing.BearingWidth, bearing.BearingDescription.Replace("'", "''"), bearing.BearingStatus.GetHashCode());
      }

      try
      {
        ExecuteSQL(_sSQL);
        return true;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Returns true only when the bearing exists and at least one tbl_mast_categorydetail row
    /// carries its id. The inner join drops bearings that have no category detail.
    /// </summary>
    public bool IsBearingReferenced(int bearingID)
    {
      bool result = false;
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;
      _sbSQLCommand.Append(@"select A.bearing_id
                         from tbl_mast_bearing A
                         INNER JOIN tbl_mast_categorydetail B ON A.bearing_id = B.bearing_id
                         where A.bearing_id = " + bearingID + @"; ");
      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        if (Result.Read())
        {
          result = true;
        }
        Result.Close();
        return result;
      }
      catch (Exception ecex)
      {
        throw new Exception("Error Occured while trying to check the Bearing reference from the Database", ecex);
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }

    }

    /// <summary>
    /// Despite the name, this only checks whether tbl_mast_bearing already holds a row whose name
    /// matches by LIKE. No other table is consulted. InsertDefaultData uses it to skip existing
    /// names.
    /// </summary>
    public bool IsBearingReferenced(string bearingName)
    {
      bool result = false;
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;
      _sbSQLCommand.Append(@"select bearing_id from tbl_mast_bearing where bearing_name like " + this._Database.FormatParameterName("bearing_name") + ";");
      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();
        IDataParameter parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_name");
        // A null name is sent as an empty string rather than as a database null.
        parameter.Value = bearingName ?? string.Empty;
        cmdExecute.Parameters.Add(parameter);
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        if (Result.Read())
        {
          result = true;
        }
        Result.Close();
        return result;
      }
      catch (Exception ecex)
      {
        throw new Exception("Error Occured while trying to check the Bearing reference from the Database", ecex);
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }

    }

    /// <summary>
    /// Updates every column except status for the given id. It returns true whenever no exception
    /// occurs, including when no row has that id.
    /// </summary>
    public bool UpdateBearing(int bearingId, string bearingName, int bearingOrder, double bearingOuterDiameter, double bearingInnerDiameter, double bearingWidth, string bearingDescription)
    {
      bool result = false;
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;
      // Order and id are placed in the SQL text as integer literals. The text values and doubles
      // go through parameters, so their formatting is left to the provider.
      _sbSQLCommand.Append("update tbl_mast_bearing set bearing_name = " + this._Database.FormatParameterName("bearing_name") + ", bearing_order = " + bearingOrder + ", bearing_outer_diameter = " +
        this._Database.FormatParameterName("bearing_outer_diameter") + ", bearing_inner_diameter = " + this._Database.FormatParameterName("bearing_inner_diameter") + ", \r\n                    bearing_width = " + this._Database.FormatParameterName("bearing_width") + ", bearing_description = " +
        this._Database.FormatParameterName("bearing_description") + " where bearing_id = " + bearingId + ";");

      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();

        IDataParameter parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_name");
        parameter.Value = bearingName;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_outer_diameter");
        parameter.Value = bearingOuterDiameter;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_inner_diameter");
        parameter.Value = bearingInnerDiameter;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_width");
        parameter.Value = bearingWidth;
        cmdExecute.Parameters.Add(parameter);

        parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_description");
        parameter.Value = bearingDescription;
        cmdExecute.Parameters.Add(parameter);

        // The update is run through ExecuteReader, and the reader is closed at once because an
        // update returns no rows.
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        Result.Close();
        result = true;
        return result;
      }
      catch (Exception ecex)
      {
        throw new Exception("Error Occured while trying to update the Bearing from the Database", ecex);
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }

    }

    /// <summary>
    /// Deletes by id through AttachAndExecuteSQL and returns true unless that call throws. The
    /// number of affected rows is not checked here.
    /// </summary>
    public bool DeleteBearing(int bearingID)
    {
      string sCmd = @"Delete from tbl_mast_bearing where bearing_id=" + bearingID + ";";
      try
      {
        AttachAndExecuteSQL(sCmd);
        return true;
      }
      catch (Exception ex)
      {
        throw new Exception("Error Occured while trying to Delete the Bearing from the Database", ex);
      }
    }

    /// <summary>
    /// Returns every bearing ordered by bearing_order, or an empty list when the table has no rows.
    /// PostgreSQL sorts rows with a null order after all others in ascending order.
    /// </summary>
    public List<Bearing> GetBearingList()
    {
      List<Bearing> bearingList = new List<Bearing>();
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;

      _sbSQLCommand.Append(@"select bearing_id, bearing_name, bearing_order, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_description, bearing_status from tbl_mast_bearing order by bearing_order;");


      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        while (Result.Read())
        {
          Bearing bearing = new Bearing();
          // A null column converts to an empty string through ToString. Each check below therefore
          // leaves a null field at the Bearing default instead of throwing.
          bearing.BearingID = Convert.ToInt32(Result["bearing_id"].ToString());
          if (Result["bearing_name"].ToString() != string.Empty)
            bearing.BearingName = Result["bearing_name"].ToString();
          if (Result["bearing_order"].ToString() != string.Empty)
            bearing.BearingOrder = Convert.ToInt32(Result["bearing_order"].ToString());
          if (Result["bearing_outer_diameter"].ToString() != string.Empty)
            bearing.BearingOuterDiameter = Convert.ToDouble(Result["bearing_outer_diameter"].ToString());
          if (Result["bearing_inner_diameter"].ToString() != string.Empty)
            bearing.BearingInnerDiameter = Convert.ToDouble(Result["bearing_inner_diameter"].ToString());
          if (Result["bearing_width"].ToString() != string.Empty)
            bearing.BearingWidth = Convert.ToDouble(Result["bearing_width"].ToString());
          if (Result["bearing_description"].ToString() != string.Empty)
            bearing.BearingDescription = Result["bearing_description"].ToString();
          if (Result["bearing_status"].ToString() != string.Empty)
            bearing.BearingStatus = (Bearing.BearingStatusEnum)Convert.ToInt32(Result["bearing_status"].ToString());

          bearingList.Add(bearing);
        }

        Result.Close();
        return bearingList;
      }
      catch (Exception ecex)
      {
        throw new Exception("Error Occured while trying to get Bearing list from the Database", ecex);
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }
    }

    /// <summary>
    /// Returns the bearing with the given id, or null when no row matches.
    /// </summary>
    public Bearing GetBearing(int bearingID)
    {
      // Stays null unless a row is read, which is how the caller detects a missing id.
      Bearing bearing = null;
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;
      _sbSQLCommand.Append("Select bearing_id, bearing_name, bearing_order, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_description, bearing_status from tbl_mast_bearing where bearing_id = " + bearingID + ";");
      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        if (Result.Read())
        {
          bearing = new Bearing();
          bearing.BearingID = Convert.ToInt32(Result["bearing_id"].ToString());
          if (Result["bearing_name"].ToString() != string.Empty)
            bearing.BearingName = Result["bearing_name"].ToString();
          // A null order is read as no order. Unlike GetBearingList, a null diameter or width
          // reaches Convert as an empty string and throws FormatException, which is rethrown
          // wrapped in an Exception.
          if (Result["bearing_order"].ToString() != string.Empty)
            bearing.BearingOrder = Convert.ToInt32(Result["bearing_order"].ToString());
          bearing.BearingOuterDiameter = Convert.ToDouble(Result["bearing_outer_diameter"].ToString());
          bearing.BearingInnerDiameter = Convert.ToDouble(Result["bearing_inner_diameter"].ToString());
          bearing.BearingWidth = Convert.ToDouble(Result["bearing_width"].ToString());
          if (Result["bearing_description"].ToString() != string.Empty)
            bearing.BearingDescription = Result["bearing_description"].ToString();
          if (Result["bearing_status"].ToString() != string.Empty)
            bearing.BearingStatus = (Bearing.BearingStatusEnum)Convert.ToInt32(Result["bearing_status"].ToString());
        }
        Result.Close();
        return bearing;
      }
      catch (Exception ecex)
      {
        throw new Exception("Error Occured while trying to Read a Perticular bearing from the Database", ecex);
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }
    }

    /// <summary>
    /// Looks a bearing up by name using LIKE and returns null when nothing matches. When several
    /// rows match, the first one read is returned, and the query gives no ordering that decides
    /// which one that is.
    /// </summary>
    public Bearing GetBearing(string bearingName)
    {
      Bearing bearing = null;
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;
      // The name is bound as a parameter, but it is still a LIKE pattern, so % and _ in it match
      // any text.
      _sbSQLCommand.Append("Select bearing_id, bearing_name, bearing_order, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_description, bearing_status from tbl_mast_bearing where bearing_name like " + this._Database.FormatParameterName("bearing_name") + ";");
      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();
        IDataParameter parameter = this._Database.GetParameter();
        parameter.ParameterName = this._Database.FormatParameterName("bearing_name");
        parameter.Value = bearingName ?? string.Empty;
        cmdExecute.Parameters.Add(parameter);
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        // Null diameter and width values throw here the same way as in the id-based GetBearing.
        if (Result.Read())
        {
          bearing = new Bearing();
          bearing.BearingID = Convert.ToInt32(Result["bearing_id"].ToString());
          if (Result["bearing_name"].ToString() != string.Empty)
            bearing.BearingName = Result["bearing_name"].ToString();
          if (Result["bearing_order"].ToString() != string.Empty)
            bearing.BearingOrder = Convert.ToInt32(Result["bearing_order"].ToString());
          bearing.BearingOuterDiameter = Convert.ToDouble(Result["bearing_outer_diameter"].ToString());
          bearing.BearingInnerDiameter = Convert.ToDouble(Result["bearing_inner_diameter"].ToString());
          bearing.BearingWidth = Convert.ToDouble(Result["bearing_width"].ToString());
          if (Result["bearing_description"].ToString() != string.Empty)
            bearing.BearingDescription = Result["bearing_description"].ToString();
          if (Result["bearing_status"].ToString() != string.Empty)
            bearing.BearingStatus = (Bearing.BearingStatusEnum)Convert.ToInt32(Result["bearing_status"].ToString());
        }
        Result.Close();
        return bearing;
      }
      catch (Exception ecex)
      {
        throw new Exception("Error Occured while trying to Read a Perticular bearing from the Database", ecex);
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }
    }
    /// <summary>
    /// Returns one more than the highest bearing_order, or 0 when no row has an order. For example,
    /// orders 0, 3 and 4 give 5, and an empty table gives 0.
    /// </summary>
    public int GetNextBearingOrderNumber()
    {
      StringBuilder _sbSQLCommand = new StringBuilder();
      IDataReader Result = null;
      int ordernumber = 0;

      // The CASE turns the null from max on an empty table, or on a table where every order is
      // null, into 0, so the reader always yields a value.
      _sbSQLCommand.Append("select case when max(bearing_order) is null then 0 else max(bearing_order)+1 end as next_order from tbl_mast_bearing;");

      try
      {
        IDbCommand cmdExecute = this._Database.GetCommand();
        cmdExecute.CommandText = _sbSQLCommand.ToString();
        cmdExecute.Connection = this._Database.GetConnection();
        this._Database.OpenConnection();
        Result = cmdExecute.ExecuteReader();
        if (Result.Read())
        {
          // The number is only read, not reserved. Two calls with no insert between them return
          // the same value.
          ordernumber = Convert.ToInt32(Result["next_order"].ToString());
        }
        Result.Close();
        // Logged at verbose level, so it appears only when verbose logging is enabled.
        Log.Instance.LogMsg("retrieve next Bearing order number ; next order no = " + ordernumber.ToString(), Log.Level.Verbose);
        return ordernumber;
      }
      catch (Exception ecex)
      {
        throw ecex;
      }
      finally
      {
        if (Result != null)
          Result.Close();
      }
    }
  }
}
