/*
 * Gives callers narrative table setup and versioned upgrades by delegating both to
 * NarrativeDataAccess. Any failure is rewrapped as an SDTException that carries the original
 * message together with a class label and a method label.
 */
using System;


namespace UltraWave_Suite.Narration
{
    #region NarrativeBL

    public class NarrativeBusinessLogic
    {
        /// <summary>
        /// Instance-level data access used by InitializeNarrative; the static VersionUpdate cannot
        /// reach it.
        /// </summary>
        private NarrativeDataAccess _DataAccess = new NarrativeDataAccess();

        /// <summary>
        /// Default constructor declaration
        /// </summary>
        public NarrativeBusinessLogic()
        {
        }
        #region Configuration related business logics

        /// <summary>
        /// Manage the database upon version
        /// </summary>
        public void InitializeNarrative()
        {
            try
            {
                // Runs on every call, recreating the narrative table and inserting the default
                // messages each time.
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "NarrativeBusinessLogic", "InitializeNarrative()");
            }
        }

        /// <summary>
        /// Update the specified version
        /// </summary>
        /// <param name="CurrentVersion"></param>
        /// <returns></returns>
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // A new data access object is created per call, because this static method has no
                // instance field to use.
                NarrativeDataAccess NarDataAccess = new NarrativeDataAccess();
                return NarDataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }


        #endregion

    }
    #endregion
}
