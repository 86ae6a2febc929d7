/*
 * Creates, seeds and upgrades the event narrative table that stores the selectable narrative
 * messages. Fresh setup recreates the table through PersistenceFacade and then inserts the
 * nineteen default messages with display orders 1 to 19. VersionUpdate dispatches on a version
 * value. The 2009 step creates the table only when information_schema shows it is absent from the
 * session schema. The 2019 step drops the table with raw SQL and rebuilds it from the defaults. A
 * separate helper assembles a SQL batch without running it; the batch adds missing messages, adds
 * the nar_order column when absent, and sets each message's order.
 */
using UltraWave_Suite.Database;
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Narration
{
    #region NarrativeDA
    internal class NarrativeDataAccess : UltraWave_Suite.Database.DataAccess
    {
        /// <summary>
        /// Ids run from 1 to 19 in declaration order. InsertDefaultData depends on its list
        /// following this same order.
        /// </summary>
        public enum NarraEnumId
        {
            LubricationNeeded = 1,
            LubricationNOTNeeded,
            SafetyRisk,
            DefectiveFittingLline,
            OilLevel,
            OverGreased,
            AssetNotInOperation,
            AbnormalVibration,
            AbnormalTemperature,
            AbnormalNoise,
            ElectricalDefect,
            FixationDefect,
            BeltWear,
            CouplingWear,
            DefectiveOperation,
            Leakage,
            AirLeak,
            SteamLeak,
            VacuumLeak
        };

        private void InsertDefaultData()
        {
            try
            {
                // Each entry pairs a message with its enum id. Only the message text is copied to
                // the row; Item2 is never read.
                List<Tuple<string, int>> DefaultNarratives = new List<Tuple<string, int>>();
                DefaultNarratives.Add(Tuple.Create("Lubrication needed", (int)NarraEnumId.LubricationNeeded));
                DefaultNarratives.Add(Tuple.Create("Lubrication NOT needed", (int)NarraEnumId.LubricationNOTNeeded));
                DefaultNarratives.Add(Tuple.Create("Safety Risk", (int)NarraEnumId.SafetyRisk));
                DefaultNarratives.Add(Tuple.Create("Defective fitting/line", (int)NarraEnumId.DefectiveFittingLline));
                DefaultNarratives.Add(Tuple.Create("Oil level", (int)NarraEnumId.OilLevel));
                DefaultNarratives.Add(Tuple.Create("Over greased", (int)NarraEnumId.OverGreased));
                DefaultNarratives.Add(Tuple.Create("Asset not in operation", (int)NarraEnumId.AssetNotInOperation));
                DefaultNarratives.Add(Tuple.Create("Abnormal vibration", (int)NarraEnumId.AbnormalVibration));
                DefaultNarratives.Add(Tuple.Create("Abnormal temperature", (int)NarraEnumId.AbnormalTemperature));
                DefaultNarratives.Add(Tuple.Create("Abnormal noise", (int)NarraEnumId.AbnormalNoise));
                DefaultNarratives.Add(Tuple.Create("Electrical defect", (int)NarraEnumId.ElectricalDefect));
                DefaultNarratives.Add(Tuple.Create("Fixation defect", (int)NarraEnumId.FixationDefect));
                DefaultNarratives.Add(Tuple.Create("Belt wear", (int)NarraEnumId.BeltWear));
                DefaultNarratives.Add(Tuple.Create("Coupling wear", (int)NarraEnumId.CouplingWear));
                DefaultNarratives.Add(Tuple.Create("Defective operation", (int)NarraEnumId.DefectiveOperation));
                DefaultNarratives.Add(Tuple.Create("Leakage", (int)NarraEnumId.Leakage));
                DefaultNarratives.Add(Tuple.Create("Air leak", (int)NarraEnumId.AirLeak));
                DefaultNarratives.Add(Tuple.Create("Steam leak", (int)NarraEnumId.SteamLeak));
                DefaultNarratives.Add(Tuple.Create("Vacuum leak", (int)NarraEnumId.VacuumLeak));

                // Insert default data
                for (int i = 0; i < DefaultNarratives.Count; i++)
                {
                    Narrative lNarrative = new Narrative();
                    lNarrative.m_message = DefaultNarratives[i].Item1;
                    // Order comes from list position, so entry i gets i + 1, which equals its enum
                    // id only while the list keeps enum order. Inserting or moving an entry shifts
                    // the order of every later message.
                    lNarrative.m_order = i + 1;
                    // Each narrative is saved on its own through the shared PersistenceFacade
                    // instance.
                    PersistenceFacade.GetInstance.Set(lNarrative);
                }
            }
            catch (Exception e)
            {
				// The original exception reaches the caller only as its message, plus class and
				// method labels.
				throw new SDTException(e.Message, "NarrativeDataAccess", "InsertDefaultData()");
            }

        }

        /// <summary>
        /// Recreation runs before the inserts, so the defaults are written into the freshly created
        /// table. Returns true on success; any exception is rethrown unchanged.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                PersistenceFacade.GetInstance.RecreateTable(Narrative.className);
                InsertDefaultData();
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region Update Narrative table Database Upon Version
        /// <summary>
        /// Create or update database objects created in version 19.0 (Sept 2009)
        /// </summary>
        /// <returns></returns>
        private bool Create_Event_Narrative_2009Sept09()
        {
            bool lReturnValue = true;
            try
            {
                // Create 'tbl_mast_event_narratives'
                IDataReader lReader = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_event_narratives' and table_schema='" + DAShared.SessionSchema + "';");
                if (lReader.Read())
                {
                    lReturnValue = false;
                }
                // The reader is closed before CreateDatabaseObjects runs, so it is not left open
                // while the table is created.
                lReader.Close();
                if (lReturnValue)
                {   // Create the table 'tbl_mast_event_narratives'; insert default items
                    CreateDatabaseObjects();
                }

                // Returns true whether the table was just created or already existed.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Drop the Narrative table if exist
        /// </summary>
        private void DropTable()
        {
            // IF EXISTS makes the drop succeed quietly when the table is absent.
            ExecuteNonQuery("DROP TABLE IF EXISTS tbl_mast_event_narratives", true);
        }

        /// <summary>
        /// Insert the complementary messages in the narrative table
        /// </summary>
        /// <returns></returns>
        private string Insert_LubeNotNeededMessage_2019May07()
        {
            // Builds and returns the statements as one string for the caller to execute; nothing
            // here writes to the database. Each of four messages is looked up first and inserted
            // only when absent, with a new GUID as uid and active set to true. A message already
            // present adds no insert.
            IDataReader lReader = null;
            try
            {
                string lSQL_value = String.Empty;
                bool isDataExist = false;
                // The pattern contains no wildcard characters, so LIKE matches only this exact
                // text.
                lReader = ExecuteReader("SELECT nar_id FROM tbl_mast_event_narratives WHERE nar_message like 'Lubrication NOT needed';");
                if (lReader.Read())
                {
                    isDataExist = true;
                }
                lReader.Close();
                if (!isDataExist)
                {
                    lSQL_value = String.Format("INSERT INTO tbl_mast_event_narratives ( nar_message, uid, active) VALUES('Lubrication NOT needed', '{0}', True);", Guid.NewGuid());
                }
                isDataExist = false;
                lReader = ExecuteReader("SELECT nar_id FROM tbl_mast_event_narratives WHERE nar_message like 'Safety Risk';");
                if (lReader.Read())
                {
                    isDataExist = true;
                }
                lReader.Close();
                if (!isDataExist)
                {
                    lSQL_value += String.Format("INSERT INTO tbl_mast_event_narratives ( nar_message, uid, active) VALUES('Safety Risk', '{0}', True);", Guid.NewGuid());
                }
                isDataExist = false;
                lReader = ExecuteReader("SELECT nar_id FROM tbl_mast_event_narratives WHERE nar_message like 'Asset not in operation';");
                if (lReader.Read())
                {
                    isDataExist = true;
                }
                lReader.Close();
                if (!isDataExist)
                {
                    lSQL_value += String.Format("INSERT INTO tbl_mast_event_narratives ( nar_message, uid, active) VALUES('Asset not in operation', '{0}', True);", Guid.NewGuid());
                }
                isDataExist = false;
                lReader = ExecuteReader("SELECT nar_id FROM tbl_mast_event_narratives WHERE nar_message like 'Defective fitting/line';");
                if (lReader.Read())
                {
                    isDataExist = true;
                }
                lReader.Close();
                if (!isDataExist)
                {
                    lSQL_value += String.Format("INSERT INTO tbl_mast_event_narratives ( nar_message, uid, active) VALUES('Defective fitting/line', '{0}', True);", Guid.NewGuid());
                }
                //Update column of nar_order
                isDataExist = false;
                // Checks the session schema's column list so the ALTER is added only when
                // nar_order is missing, letting the batch run against tables with or without the
                // column.
                lReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_event_narratives' and table_schema='" + DAShared.SessionSchema + "' and column_name='nar_order';");
                if (lReader.Read())
                {
                    isDataExist = true;
                }
                lReader.Close();
                if (!isDataExist)
                {
                    lSQL_value += "ALTER TABLE tbl_mast_event_narratives ADD COLUMN nar_order integer DEFAULT NULL;";
                }
                isDataExist = false;
                //Insert default value
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  1 WHERE nar_message like 'Lubrication needed';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  2 WHERE nar_message like 'Lubrication NOT needed';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  3 WHERE nar_message like 'Safety Risk';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  4 WHERE nar_message like 'Asset not in operation';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  5 WHERE nar_message like 'Defective fitting/line';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  6 WHERE nar_message like 'Oil level';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  7 WHERE nar_message like 'Over greased';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  8 WHERE nar_message like 'Abnormal vibration';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order =  9 WHERE nar_message like 'Abnormal temperature';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 10 WHERE nar_message like 'Abnormal noise';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 11 WHERE nar_message like 'Electrical defect';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 12 WHERE nar_message like 'Fixation defect';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 13 WHERE nar_message like 'Belt wear';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 14 WHERE nar_message like 'Coupling wear';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 15 WHERE nar_message like 'Defective operation';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 16 WHERE nar_message like 'Leakage';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 17 WHERE nar_message like 'Air leak';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 18 WHERE nar_message like 'Steam leak';";
                lSQL_value += "UPDATE tbl_mast_event_narratives SET nar_order = 19 WHERE nar_message like 'Vacuum leak';";
                //Finallize
                return lSQL_value;
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "NarrativeDataAccess", "Insert_LubeNotNeededMessage_2019May07()");
            }
            finally
            {
                // Closes the most recently opened reader if an exception left it open.
                if (lReader != null)
                {
                    lReader.Close();
                }
            }
        }
        #endregion


        /// <summary>
        /// Update the specified version
        /// </summary>
        /// <param name="CurrentVersion"></param>
        /// <returns></returns>
public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
{
    try
    {
        bool lReturnValue = false;
        string SQL_value = String.Empty;
        // Each recognised version runs its own step; any other version leaves the result at false.
        switch (CurrentVersion)
        {
            case Base_Classes.BLShared.UASVersions.Create_Event_Narrative_2009Sept09:
                lReturnValue = Create_Event_Narrative_2009Sept09();
                break;
            // Update database for narrative messages for v2019.62.3
            case Base_Classes.BLShared.UASVersions.Apply_LubeExpert_Changes_2019May7:
                // This step discards the existing table and all its rows, then rebuilds it with
                // the default messages and their orders. If ExecuteSQL reports false, the method
                // returns false without recreating anything.
                if (ExecuteSQL("DROP TABLE IF EXISTS tbl_mast_event_narratives;"))
                {
                    return CreateDatabaseObjects();
                }

                return false;
        }
        // Apply the version change if everything is OK
        if (SQL_value != String.Empty)
        {
            AttachAndExecuteSQL(SQL_value);
            lReturnValue = true;
        }
        // True only when a version step has reported success.
        return lReturnValue;
    }
    catch (Exception e)
    {
        // Failures are rewrapped with the SysConfigDataAccess label and the method signature text.
        throw new SDTException(e.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
    }
}
    }
    #endregion
}
