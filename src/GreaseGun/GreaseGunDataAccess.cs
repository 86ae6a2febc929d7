/*
 * Keeps the grease gun table and its id sequence on the module's database: it creates them,
 * upgrades them step by step, and inserts, reads, updates and deletes grease gun rows. Schema work
 * is built as one SQL string of several statements. VersionUpdate gets that string from the step
 * for the given version and sends it to the base class in one call. Most record methods get a
 * command and a connection from `_Database`, run a single statement, and map each row onto a
 * GreaseGun object. The integer status column is read back by casting to GreaseGunStatusEnum, and
 * a missing status becomes gsUser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.GreaseGun
{
    public class GreaseGunDataAccess : DataAccess
    {
        #region Private Member variables

        /// <summary>
        /// Holds the SQL text built by the overload of SaveGreaseGun that takes preserveId, and
        /// nothing else uses it. Since it is instance state, calls running at the same time on one
        /// instance share it.
        /// </summary>
        private string _sSQL = string.Empty;
        #endregion

        #region private Functions

        #region Create and Drop Database objectss

        /// <summary>
        /// Create Sql Script for the all the tables and Insert Statements needed by this Module
        /// </summary>
        /// <returns></returns>
        private string CreateGreaseGun()
        {
            #region Drop Existing Objects

            // The script drops the table before the sequence, and drops both first, so running it
            // again replaces the objects and discards any rows they held.
            string sAllQueries = "DROP TABLE IF EXISTS tbl_mast_greasegun;";
            sAllQueries = sAllQueries + "DROP SEQUENCE IF EXISTS seq_greasegun;";

            #endregion Drop Existing Objects

            #region Create Objects

            // The sequence must come before the table, because the table's greasegun_id default
            // calls nextval on it.
            sAllQueries = sAllQueries + "CREATE SEQUENCE seq_greasegun "
                              + "  INCREMENT 1"
                              + "  MINVALUE 1"
                              + "  MAXVALUE 9223372036854775807"
                              + "  START 1"
                              + "  CACHE 1;"
                              + "ALTER TABLE seq_greasegun OWNER TO postgres;";

            // greasegun_name allows only five characters, so longer names are refused on insert.
            // 'G001' and 'AUTO', used further down, both fit.
            sAllQueries = sAllQueries + "CREATE TABLE tbl_mast_greasegun ("
                                + "greasegun_id integer NOT NULL DEFAULT nextval('seq_greasegun'::regclass), "
                                + " greasegun_name varchar(5) NOT NULL, "
                                + "greasegun_order integer, "
                                + "amount_of_grease_half_stroke float, "
                                + "greasegun_status integer, "
                                + "CONSTRAINT pk_greasegun PRIMARY KEY (greasegun_id))"
                                + "WITH (OIDS=FALSE); "
                                + "ALTER TABLE tbl_mast_greasegun OWNER TO postgres;";

            #endregion Create Objects

            return sAllQueries;
        }

      

        /// <summary>
        /// Creates the Greasegun related table with its related sequence.
        /// </summary>
        /// <returns></returns>
        public bool CreateDatabaseObjects()
        {
            // Returns true or throws, so callers never see false.
            try
            {
                // The drop and create statements go out in one ExecuteSQL call, in the order they
                // were built.
                string createSql = this.CreateGreaseGun();
                this.ExecuteSQL(createSql);
                return true;
            }
            catch (Exception ch)
            {
                throw ch;
            }
        }
        #endregion

        #region Version based Database Update Events

        /// <summary>
        /// Create Grease gun Table
        /// </summary>
        private string Apply_LubeExpert_Changes_2018January15()
        {
            // Returns SQL for the caller to run and executes none itself. If the table is already
            // there, only the seed insert may be returned, or an empty string.
            IDataReader pRdr = null;
            try
            {
                string sAll_Queries = string.Empty;

                bool bTableExists = false;

                #region check whether the table exists or not - for backward compatibility

                // Single quotes in the schema name are doubled so the name stays inside its string
                // literal. The query checks only the session schema, so a table of the same name
                // in another schema does not count.
                sAll_Queries = "SELECT table_name FROM information_schema.tables where table_schema='" + DAShared.SessionSchema.Replace("'", "''") + "' and table_name='tbl_mast_greasegun';";

                pRdr = ExecuteReader(sAll_Queries);

                if (pRdr.Read())
                {
                    bTableExists = true;
                }

                // The reader is closed here because the create script runs later, outside this
                // method.
                pRdr.Close();
                #endregion check whether the table exists or not - for backward compatibility
                
                sAll_Queries = string.Empty;

                if (!bTableExists)
                {
                    // The create script also holds DROP statements. These only run when the table
                    // was found missing.
                    sAll_Queries += CreateGreaseGun();
                }

                // fill the initial greasegun amount using the available records on the sensor db

                
                double? halfStrokeGreaseAmount = SensorBusinessLogic.AmountGreaseHalfStroke();

                // When the sensor data gives no amount, no row is seeded and the table can stay
                // empty. Otherwise the first gun is named 'G001', its order is 0 and its amount
                // comes from the sensor data.
                if (halfStrokeGreaseAmount != null)
                    sAll_Queries += "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke) values " +
                        "('G001', 0, " + halfStrokeGreaseAmount + ");";

                return sAll_Queries;

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }
        }

        /// <summary>
        /// Add the greasegun_status column to the Greasegun table.
        /// Also, add the 'Auto' grease gun type.
        /// </summary>
        /// <returns></returns>
        private string Apply_LubeExpert_Changes_2019May7()
        {
            // Builds the SQL for the status column and the 'AUTO' gun. The query at 180 reads
            // tbl_mast_greasegun directly, so the table must already exist before this method
            // runs.
            IDataReader pRdr = null;
            try
            {
                string sAll_Queries = string.Empty;

                bool bTableExists = false;

                #region add new column to existing table

                pRdr = ExecuteReader("SELECT column_name FROM information_schema.columns " +
                    "where table_name='tbl_mast_greasegun' and table_schema='" + DAShared.SessionSchema.Replace("'", "''") + "' and column_name='greasegun_status';");

                if (pRdr.Read())
                {
                    bTableExists = true; // here check if THE column exists
                }

                pRdr.Close();

                // The flag here means the status column was found. If it was not, the column is
                // added with default 0, and existing rows take that value.
                if (!bTableExists)
                {
                    sAll_Queries += "ALTER TABLE tbl_mast_greasegun ADD COLUMN greasegun_status integer DEFAULT 0;";
                }
                #endregion add new column to existing table

                #region Add 'Auto' Grease Gun

                // The flag is reset so that it can now record whether an 'AUTO' row with order 0
                // exists.
                bTableExists = false;

                pRdr = ExecuteReader("SELECT greasegun_id FROM tbl_mast_greasegun " +  
                    "WHERE greasegun_name='AUTO' AND greasegun_order=0;");

                if (pRdr.Read())
                {
                    bTableExists = true;
                }

                if (!bTableExists)
                {
                    // Every existing order moves up by one to free order 0 for the new 'AUTO' gun.
                    // For example, guns at orders 0 and 1 move to 1 and 2, and 'AUTO' then takes
                    // 0. Both statements are left out when that row already exists, so a second
                    // run neither shifts nor duplicates anything.
                    sAll_Queries += "UPDATE tbl_mast_greasegun SET greasegun_order = greasegun_order + 1;";
                    // The 'AUTO' row gets amount 1 and status 1, while user-added guns are read
                    // back with status gsUser.
                    sAll_Queries += "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status) values ('AUTO', 0, 1, 1);";
                }
                #endregion Add 'Auto' Grease Gun

                return sAll_Queries;

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }
        }

        /// <summary>
        /// Automatically update the versions on demand
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            // Returns true only when the given version has a step here and that step produced SQL.
            // Versions with no case and steps with nothing to do return false.
            try
            {
                bool bRetVal = false;
                string sAll_Queries = string.Empty;

                switch (CurrentVersion)
                {
                    case global::UltraWave_Suite.Base_Classes.BLShared.UASVersions.Apply_LubeExpert_Changes_2018January15:
                        sAll_Queries = this.Apply_LubeExpert_Changes_2018January15();
                        break;
                    case global::UltraWave_Suite.Base_Classes.BLShared.UASVersions.Apply_LubeExpert_Changes_2019May7:
                        sAll_Queries = this.Apply_LubeExpert_Changes_2019May7();
                        break;
                    default:
                        break;
                }

                

                if (sAll_Queries != string.Empty)
                {
                    // All statements from the step go to the base class as one string.
                    base.AttachAndExecuteSQL(sAll_Queries);

                    bRetVal = true;
                }

                return bRetVal;
            }
            catch (Exception exc)
            {
                // Any failure, including one from the step's queries, is rethrown as an
                // SDTException that carries only the message.
                throw (new SDTException(exc.Message, "GreaseDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)"));
            }

        }

        #endregion Version based Database Update Events

        #endregion

        #region public functions

        #region Add - Insert Records

        /// <summary>
        /// Saves the grease gun in the database.
        /// </summary>
        /// <param name="greaseGun">Grease gun to be saved in the database.</param>
        /// <returns></returns>
        public int? SaveGreaseGun(GreaseGun greaseGun)
        {
            // Inserts one row with parameters and returns the new id, or null if the command
            // returns no row. The id is also stored on the passed object. The method opens its own
            // connection and closes it in the finally block.
            int? retVal = null;
            IDataReader pRdr = null;

            IDbCommand cmd = this._Database.GetCommand();

            // The statement that reads back the id from seq_greasegun is appended to the insert,
            // so the single command both inserts and returns the new id as the first column of its
            // first row.
            cmd.CommandText = "Insert into tbl_mast_greasegun "
                + "(greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status)"
                + " values ("
                + this._Database.FormatParameterName("greasegun_name") + ","
                + this._Database.FormatParameterName("greasegun_order") + ","
                + this._Database.FormatParameterName("amount_of_grease_half_stroke") + ","
                + this._Database.FormatParameterName("greasegun_status") + ");" + this._Database.LastInsertID("seq_greasegun");

            cmd.Connection = this._Database.GetConnection();

            this._Database.OpenConnection();

            try
            {

                IDataParameter pGreaseGunName = this._Database.GetParameter();
                pGreaseGunName.ParameterName = this._Database.FormatParameterName("greasegun_name");
                pGreaseGunName.Value = greaseGun.GreaseGunName;

                IDataParameter pGreaseGunOrder = this._Database.GetParameter();
                pGreaseGunOrder.ParameterName = this._Database.FormatParameterName("greasegun_order");
                pGreaseGunOrder.Value = greaseGun.GreaseGunOrder;

                IDataParameter pAmountOfGreaseApplied = this._Database.GetParameter();
                pAmountOfGreaseApplied.ParameterName = this._Database.FormatParameterName("amount_of_grease_half_stroke");
                pAmountOfGreaseApplied.Value = greaseGun.AmountOfGreaseHalfStroke;

                IDataParameter pGreaseGunStatus = this._Database.GetParameter();
                pGreaseGunStatus.ParameterName = this._Database.FormatParameterName("greasegun_status");
                // The status is written as the enum's GetHashCode value, and the read methods cast
                // the stored integer back to GreaseGunStatusEnum.
                pGreaseGunStatus.Value = greaseGun.GreaseGunStatus.GetHashCode();

                cmd.Parameters.Add(pGreaseGunName);
                cmd.Parameters.Add(pGreaseGunOrder);
                cmd.Parameters.Add(pAmountOfGreaseApplied);
                cmd.Parameters.Add(pGreaseGunStatus);

                pRdr = cmd.ExecuteReader();

                if (pRdr.Read())
                {
                    // The id is read as text and parsed, so a value that is not an integer throws,
                    // and the catch block wraps that exception.
                    retVal = Convert.ToInt32(pRdr[0].ToString());
                }

                pRdr.Close();

                // The object's id is only set when a row came back, so a failed read-back leaves
                // the old id unchanged.
                if (retVal != null)
                    greaseGun.GreaseGunID = retVal;

                return retVal;
            }
            catch (Exception exc)
            {
                throw (new Exception("Error Occured while trying to Save GreaseGun into the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }

                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Saves the grease gun in the database.
        /// </summary>
        /// <param name="greaseGun">Grease gun to be saved in the database.</param>
        /// <param name="Trans">Transaction object in which this operation will be tagged</param>
        ///
        public int? SaveGreaseGun(GreaseGun greaseGun, IDbTransaction Trans)
        {
            // Does the same work as the overload above but inside the caller's transaction. It
            // neither opens nor closes the connection, so the caller owns the connection and the
            // transaction, including commit or rollback.
            int? retVal = null;

            IDataReader pRdr = null;

            IDbCommand cmd = this._Database.GetCommand();

            cmd.CommandText = "Insert into tbl_mast_greasegun "
                + "(greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status)"
                + " values ("
                + this._Database.FormatParameterName("greasegun_name") + ","
                + this._Database.FormatParameterName("greasegun_order") + ","
                + this._Database.FormatParameterName("amount_of_grease_half_stroke") + ","
                + this._Database.FormatParameterName("greasegun_status") + ");" + _Database.LastInsertID("");

            cmd.Connection = this._Database.GetConnection();
            cmd.Transaction = Trans;
            try
            {
                IDataParameter pGreaseGunName = this._Database.GetParameter();
                pGreaseGunName.ParameterName = this._Database.FormatParameterName("greasegun_name");
                pGreaseGunName.Value = greaseGun.GreaseGunName;

                IDataParameter pGreaseGunOrder = this._Database.GetParameter();
                pGreaseGunOrder.ParameterName = this._Database.FormatParameterName("greasegun_order");
                pGreaseGunOrder.Value = greaseGun.GreaseGunOrder;

                IDataParameter pAmountOfGreaseApplied = this._Database.GetParameter();
                pAmountOfGreaseApplied.ParameterName = this._Database.FormatParameterName("amount_of_grease_half_stroke");
                pAmountOfGreaseApplied.Value = greaseGun.AmountOfGreaseHalfStroke;

                IDataParameter pGreaseGunStatus = this._Database.GetParameter();
                pGreaseGunStatus.ParameterName = this._Database.FormatParameterName("greasegun_status");
                pGreaseGunStatus.Value = greaseGun.GreaseGunStatus.GetHashCode();

                cmd.Parameters.Add(pGreaseGunName);
                cmd.Parameters.Add(pGreaseGunOrder);
                cmd.Parameters.Add(pAmountOfGreaseApplied);
                cmd.Parameters.Add(pGreaseGunStatus);

                pRdr = cmd.ExecuteReader();

                if (pRdr.Read())
                {
                    retVal = Convert.ToInt32(pRdr[0].ToString());
                }

                pRdr.Close();

                if(retVal != null)
                    greaseGun.GreaseGunID = retVal;

                return retVal;
            }
            catch (Exception exc)
            {
                throw (new Exception("Error Occured while trying to Save GreaseGun into the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }
        }

        /// <summary>
        /// Save GreaseGun to the second database (i.e. download)
        /// </summary>
        /// <param name="greaseGun"></param>
        /// <param name="preserveId">Include GreaseGun_id in the insert</param>
        /// <returns></returns>
        public bool SaveGreaseGun(GreaseGun greaseGun, bool preserveId)
        {
            // Returns true or throws. With preserveId set, the object's GreaseGunID is written
            // into greasegun_id, so the copy keeps its id instead of taking the next value from
            // the sequence.
            if (preserveId)
            {
                // Values are formatted into the SQL text. Only the name has its single quotes
                // doubled. The numbers and the status value are written in the invariant culture.
                this._sSQL = string.Format(CultureInfo.InvariantCulture, "Insert into tbl_mast_greasegun (greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status) values ({0},'{1}', {2}, {3}, {4});"
                    , greaseGun.GreaseGunID, greaseGun.GreaseGunName.Replace("'", "''"), greaseGun.GreaseGunOrder, greaseGun.AmountOfGreaseHalfStroke, greaseGun.GreaseGunStatus.GetHashCode());
            }
            else
            {
                // Without preserveId, the id column is left to its sequence default, and the
                // object's GreaseGunID is not updated here.
                this._sSQL = string.Format(CultureInfo.InvariantCulture, "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status) values ('{0}', {1}, {2}, {3});"
                    , greaseGun.GreaseGunName.Replace("'","''"), greaseGun.GreaseGunOrder, greaseGun.AmountOfGreaseHalfStroke, greaseGun.GreaseGunStatus.GetHashCode());
            }
            try
            {
                // The statement goes through ExecuteSQL from the base class. The catch block only
                // rethrows, so the caller sees the original exception.
                this.ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion

        #region Read - Select Records

        /// <summary>
        /// Is Grease gun referenced by other objects in the system.
        /// This function is used to enable the related buttons in the header section or along with the Module.
        /// </summary>
        /// <param name="greaseGunID"> A valid Grease gun ID</param>
        /// <returns>True if the Grease gun is referenced by any other objects in the system</returns>
        public bool IsGreaseGunReferenced(int greaseGunID)
        {
            // A gun counts as referenced when at least one tbl_mast_categorydetail row holds its
            // id, and the first joined row is enough.
            bool bReferenced = false;

            StringBuilder sSQL = new StringBuilder();
            IDataReader pRdr = null;

            // The id is an int, so putting it straight into the SQL text cannot break the quoting.
            sSQL.Append(@"select A.greasegun_id
                         from tbl_mast_greasegun A
                         INNER JOIN tbl_mast_categorydetail B ON A.greasegun_id = B.greasegun_id
                         where A.greasegun_id = " + greaseGunID + "; ");

            try
            {
                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sSQL.ToString();

                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                pRdr = cmd.ExecuteReader();

                // Only whether a row exists matters here, and the value in the row is never read.
                if (pRdr.Read())
                {
                    bReferenced = true;
                }

                pRdr.Close();

                return bReferenced;
            }
            catch (Exception exc)
            {
                throw (new Exception("Error Occured while trying to Delete the Grease from the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }

        }

        /// <summary>
        /// Return a grease gun instance for the given grease gun id
        /// </summary>
        /// <param name="greaseGunID">An existing grease gun id</param>
        /// <returns>The grease gun, or null if not found</returns>
        public GreaseGun GetGreaseGun(int greaseGunID)
        {
            // Returns null when no row has this id.
            GreaseGun greaseGun = null;

            StringBuilder sSQL = new StringBuilder();
            IDataReader pRdr = null;

            sSQL.Append(@"Select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status from tbl_mast_greasegun where greasegun_id = "
                + greaseGunID + ";");

            try
            {
                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sSQL.ToString();

                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                pRdr = cmd.ExecuteReader();

                // Only the first row is read. The id column is the primary key, so at most one row
                // can match.
                if (pRdr.Read())
                {
                    greaseGun = new GreaseGun();

                    greaseGun.GreaseGunID = Convert.ToInt32(pRdr["greasegun_id"].ToString());

                    // An empty name, as a NULL converted to text, leaves GreaseGunName at whatever
                    // a new GreaseGun holds.
                    if (pRdr["greasegun_name"].ToString() != string.Empty)
                        greaseGun.GreaseGunName = pRdr["greasegun_name"].ToString();

                    // Order and amount are parsed from text, so a NULL in either column gives an
                    // empty string that Convert rejects, and the catch block wraps that exception.
                    greaseGun.GreaseGunOrder = Convert.ToInt32(pRdr["greasegun_order"].ToString());

                    greaseGun.AmountOfGreaseHalfStroke = Convert.ToDouble(pRdr["amount_of_grease_half_stroke"].ToString());

                    // A NULL status, from rows that were added before the column existed, becomes
                    // gsUser. Any other value is cast to the enum without being checked against
                    // its members.
                    if (pRdr["greasegun_status"].ToString() == string.Empty)
                        greaseGun.GreaseGunStatus = GreaseGun.GreaseGunStatusEnum.gsUser;
                    else
                        greaseGun.GreaseGunStatus = (GreaseGun.GreaseGunStatusEnum)Convert.ToInt32(pRdr["greasegun_status"].ToString());
                }

                pRdr.Close();

                return greaseGun;
            }
            catch (Exception exc)
            {  
                throw (new Exception("Error Occured while trying to Read a Perticular grease gun from the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }
        }

        /// <summary>
        /// Return a grease gun instance for the given grease gun name
        /// </summary>
        /// <param name="greaseGunName">An existing grease gun name</param>
        /// <returns>The grease gun, or null if not found</returns>
        public GreaseGun GetGreaseGun(string greaseGunName)
        {
            // Looks the gun up by name with LIKE. % and _ in the argument act as wildcards, and
            // when several rows match only the first one read is returned. Returns null when
            // nothing matches.
            GreaseGun greaseGun = null;

            StringBuilder sSQL = new StringBuilder();
            IDataReader pRdr = null;

            // Quotes are doubled only when the name is not null. A null name adds nothing to the
            // text, which leaves the pattern as ''.
            sSQL.Append(@"Select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status from tbl_mast_greasegun " +
                "where greasegun_name like '" + (greaseGunName == null ? greaseGunName : greaseGunName.Replace("'", "''")) + "';");

            
            try
            {
                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sSQL.ToString();

                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                pRdr = cmd.ExecuteReader();

                // The row is mapped the same way as in GetGreaseGun by id, including the gsUser
                // fallback for a NULL status.
                if (pRdr.Read())
                {
                    greaseGun = new GreaseGun();

                    greaseGun.GreaseGunID = Convert.ToInt32(pRdr["greasegun_id"].ToString());

                    if (pRdr["greasegun_name"].ToString() != string.Empty)
                        greaseGun.GreaseGunName = pRdr["greasegun_name"].ToString();

                    greaseGun.GreaseGunOrder = Convert.ToInt32(pRdr["greasegun_order"].ToString());

                    greaseGun.AmountOfGreaseHalfStroke = Convert.ToDouble(pRdr["amount_of_grease_half_stroke"].ToString());

                    if (pRdr["greasegun_status"].ToString() == string.Empty)
                        greaseGun.GreaseGunStatus = GreaseGun.GreaseGunStatusEnum.gsUser;
                    else
                        greaseGun.GreaseGunStatus = (GreaseGun.GreaseGunStatusEnum)Convert.ToInt32(pRdr["greasegun_status"].ToString());
                }

                pRdr.Close();

                return greaseGun;
            }
            catch (Exception exc)
            {
                throw (new Exception("Error Occured while trying to Read a Perticular grease gun from the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }
        }

        #endregion

        #region Update 
        /// <summary>
        /// Update the grease gun.
        /// </summary>
        /// <param name="greaseGunId">The id of the grease gun which needs to be updated onto the database</param>
        /// <returns>true if done else throws an Exception</returns>
        public bool UpdateGreaseGun(int greaseGunId, string greaseGunName, int greaseGunOrder, double amountOfGreaseHalfStroke)
        {
            // Changes name, order and amount but leaves greasegun_status alone. Returns true or
            // throws.
            bool bUpdated = false;

            StringBuilder sSQL = new StringBuilder();
            IDataReader pRdr = null;

            // The name must not be null. Replace runs before the try block, so that exception is
            // not wrapped. The amount is written in the invariant culture, so 2.5 stays "2.5"
            // under any locale setting.
            sSQL.Append("update tbl_mast_greasegun set greasegun_name = '" + greaseGunName.Replace("'", "''") + "', " +
                    "greasegun_order = " + greaseGunOrder + ", " +
                    "amount_of_grease_half_stroke = " + amountOfGreaseHalfStroke.ToString(CultureInfo.InvariantCulture) + " " +
                    "where greasegun_id = " + greaseGunId + ";");
            try
            {
                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sSQL.ToString();

                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                // The update is run through ExecuteReader, and the reader is closed right away. An
                // id with no matching row still returns true.
                pRdr = cmd.ExecuteReader();
                pRdr.Close();

                bUpdated = true;
            }
            catch (Exception exc)
            {
                throw (new Exception("Error Occured while trying to update the GreaseGun from the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }

            return bUpdated;
        }
        #endregion Update

        #region Delete

        /// <summary>
        /// Delete the grease gun from the database.
        /// </summary>
        /// <param name="greaseGunID">A valid grease gun id</param>
        /// <returns>true for Successful execution</returns>
        public bool DeleteGreaseGun(int greaseGunID)
        {
            // The delete does not check for references. Callers use IsGreaseGunReferenced to find
            // out whether category details still point at this gun.
            string sSQL = "Delete from tbl_mast_greasegun where greasegun_id=" + greaseGunID + ";";

            try
            {
                // Runs the delete through the base class's AttachAndExecuteSQL, the same call
                // VersionUpdate uses. A missing id still returns true.
                this.AttachAndExecuteSQL(sSQL);
                return true;

            }
            catch (Exception exc)
            {
                throw (new Exception("Error Occured while trying to Delete the GreaseGun from the Database", exc));
            }

        }

        #endregion Delete

        #region Misc Data fetching functions

        /// <summary>
        /// Return a list of grease gun that are available in the database.
        /// </summary>
        /// <returns>A List of grease guns</returns>
        public List<GreaseGun> GetGreaseGunList()
        {
            // Returns every gun sorted by greasegun_order, or an empty list when the table has no
            // rows.
            List<GreaseGun> lstGreaseGun = new List<GreaseGun>();

            StringBuilder sSQL = new StringBuilder();
            IDataReader pRdr = null;

            // SQLite changed to version 3.15: can return empty string
            bool useStatus = true;

            // On SQLite the status column is only selected when the device database reports a
            // SQLiteVersion of 15 or more. Other database types always select it.
            if (this._Database.DbType == DAShared.DbTypes.SQLite)
            {
                if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 15)
                {
                    sSQL.Append("select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status from tbl_mast_greasegun order by greasegun_order;");
                }
                else
                {
                    // Without version information, or with an older version, status is not read,
                    // and every gun gets gsUser.
                    sSQL.Append("select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke from tbl_mast_greasegun order by greasegun_order;");
                    useStatus = false;
                }
                
            }
            else
            {
                sSQL.Append("select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status from tbl_mast_greasegun order by greasegun_order;");
            }

            try
            {
                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sSQL.ToString();

                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                pRdr = cmd.ExecuteReader();
                while (pRdr.Read())
                {
                    GreaseGun greaseGun = new GreaseGun();

                    // Each row is mapped with the same rules as GetGreaseGun: an empty name is
                    // skipped, order and amount are parsed, and a NULL status becomes gsUser.
                    greaseGun.GreaseGunID = Convert.ToInt32(pRdr["greasegun_id"].ToString());

                    if (pRdr["greasegun_name"].ToString() != string.Empty)
                        greaseGun.GreaseGunName = pRdr["greasegun_name"].ToString();

                    greaseGun.GreaseGunOrder = Convert.ToInt32(pRdr["greasegun_order"].ToString());

                    greaseGun.AmountOfGreaseHalfStroke = Convert.ToDouble(pRdr["amount_of_grease_half_stroke"].ToString());

                    if (useStatus)
                    {
                        if (pRdr["greasegun_status"].ToString() == string.Empty)
                            greaseGun.GreaseGunStatus = GreaseGun.GreaseGunStatusEnum.gsUser;
                        else
                            greaseGun.GreaseGunStatus = (GreaseGun.GreaseGunStatusEnum)Convert.ToInt32(pRdr["greasegun_status"].ToString());
                    }
                    else
                    {
                        greaseGun.GreaseGunStatus = GreaseGun.GreaseGunStatusEnum.gsUser;
                    }
                    

                    lstGreaseGun.Add(greaseGun);
                }

                pRdr.Close();

                return lstGreaseGun;
            }
            catch (Exception exc)
            {
                // The message is logged at error level before the wrapped exception is thrown.
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                throw (new Exception("Error Occured while trying to get Grease gun list from the Database", exc));
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }

        }

        #endregion

        #region Assist functions

        /// <summary>
        /// Retrieve the next Grease Gun order number.
        /// </summary>
        /// <returns></returns>
        public int GetNextGreaseGunOrderNumber()
        {
            StringBuilder sSQL = new StringBuilder();
            IDataReader pRdr = null;
            // Returns one more than the largest order, or 0 for an empty table. For example,
            // orders 0, 1 and 4 give 5, since gaps are not filled.
            int nextGreaseGunOrderNo = 0;

            // max() over no rows is NULL, and the CASE turns that into 0, so the value always
            // parses.
            sSQL.Append("select case when max(greasegun_order) is null then 0 else max(greasegun_order)+1 end as next_order from tbl_mast_greasegun;");

            try
            {
                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sSQL.ToString();

                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                pRdr = cmd.ExecuteReader();
                if (pRdr.Read())
                {
                    nextGreaseGunOrderNo = Convert.ToInt32(pRdr["next_order"].ToString());
                }

                pRdr.Close();

                // The result is logged at verbose level before it is returned.
                Log.Instance.LogMsg("retrieve next Grease gun order number ; next order no = " + nextGreaseGunOrderNo.ToString(), Log.Level.Verbose);

                return nextGreaseGunOrderNo;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (pRdr != null)
                {
                    pRdr.Close();
                }
            }      
        }
        #endregion Assist functions
        #endregion public functions

    }
}
