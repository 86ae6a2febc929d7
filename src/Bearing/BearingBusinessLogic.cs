/*
 * Sits between callers and BearingDataAccess for bearings: it creates storage objects, runs
 * version updates, and saves, updates and deletes bearings, wrapping most failures in SDTException
 * with the method name. A static list caches all bearings, and RefreshBearingListCache reloads it
 * through a separate static data access object. The SaveBearing, UpdateBearing and DeleteBearing
 * methods reload it on success. Every lookup by ID or name, and every restore or save-or-update
 * decision, reads only this cache, so the cache must be current or those lookups return null.
 */
using System;
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Bearing
{
    public class BearingBusinessLogic
    {
        /// <summary>
        /// Instance data access used for every write. The static methods use their own objects
        /// instead.
        /// </summary>
        private BearingDataAccess _DataAccess = new BearingDataAccess();
        public BearingBusinessLogic()
        {
        }

        public void InitializeBearing()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();

            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "InitializeBearing()");

            }
        }

        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                BearingDataAccess _DataAccess = new BearingDataAccess();

                return _DataAccess.VersionUpdate(CurrentVersion);


            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");

            }

        }

        /// <summary>
        /// Starts empty, so FindBearing returns null for every key until RefreshBearingListCache
        /// has run once. A refresh replaces the field rather than refilling it, so callers holding
        /// the list from BearingList keep seeing the old contents.
        /// </summary>
        static private List<Bearing> _BearingList = new List<Bearing>();
        public static List<Bearing> BearingList
        {
            get { return _BearingList; }
        }




        static private BearingDataAccess _CachedDataAccess = new BearingDataAccess();

        /// <summary>
        /// If RetrieveBearing throws, the field is not assigned and the old list stays in place.
        /// </summary>
        public static void RefreshBearingListCache()
        {
            _BearingList = RetrieveBearing();
        }

        public static List<Bearing> RetrieveBearing()
        {
            try
            {
                //let our data access layer do the search
                return _CachedDataAccess.GetBearingList();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "RetrieveBearing()");

            }
        }

        /// <summary>
        /// Reads straight from storage through the instance data access and leaves the static cache
        /// untouched.
        /// </summary>
        public List<Bearing> RetrieveBearingNonCached()
        {
            try
            {
                return _DataAccess.GetBearingList();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "RetrieveBearingNonCached()");

            }
        }

        public Bearing RetrieveBearingNonCached(string bearingName)
        {
            try
            {
                return _DataAccess.GetBearing(bearingName);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "RetrieveBearingNonCached(string bearingName)");

            }
        }

        /// <summary>
        /// List.Find returns null when no entry matches. A cached bearing whose BearingID is null
        /// never equals any int.
        /// </summary>
        public static Bearing FindBearing(int bearingID)
        {
            try
            {
                return _BearingList.Find(
                   delegate(Bearing CurBearing)
                   {
                       return (CurBearing.BearingID == bearingID);
                   });

            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "FindBearing(int bearingID)");

            }
        }



        /// <summary>
        /// Names are compared with string ==, which is ordinal and case-sensitive, so "6204" and
        /// "6204 " count as different bearings. The first match in cache order wins.
        /// </summary>
        public static Bearing FindBearing(string bearingName)
        {
            try
            {
                return _BearingList.Find(
                    delegate(Bearing CurBearing)
                    {
                        return (CurBearing.BearingName == bearingName);
                    });

            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "BearingBusinessLogic", "FindBearing(string bearingName)");

            }
        }

        /// <summary>
        /// Maps each incoming bearing's old ID to its ID here, adding the pair to BearingIDs. A
        /// name already in the cache reuses that bearing's ID. Otherwise the bearing is saved
        /// inside Trans and Counter, if given, counts it as new. For example, incoming ID 7 whose
        /// name matches cached ID 3 adds the pair 7, 3. The cache is not refreshed here.
        /// BearingIDs.Add throws when an old ID is null or already a key. Data access failures
        /// propagate unwrapped.
        /// </summary>
        public bool RestoreBearings(List<Bearing> Bearings,
                                   System.Collections.Hashtable BearingIDs,
                                   System.Data.IDbTransaction Trans,
                                   UltraWave_Suite.Base_Classes.Statistics Counter)
        {
            int? fromId = null;
            int? toId = null;

            // We only restore bearing or use existing

            for (int i = 0; i < Bearings.Count; i++)
            {
                fromId = Bearings[i].BearingID;



                Bearing existingBearing = FindBearing(Bearings[i].BearingName);

                if (existingBearing != null)
                {
                    toId = existingBearing.BearingID;
                }
                else
                {
                    // The order is set before saving so that the stored row carries it. This
                    // overwrites the order on the caller's own object.
                    Bearings[i].BearingOrder = _DataAccess.GetNextBearingOrderNumber();
                    toId = _DataAccess.SaveBearing(Bearings[i], Trans);


                    if (Counter != null)
                        Counter.NewBearingTypes++;


                }

                BearingIDs.Add(fromId, toId);
            }

            return true;

        }



        /// <summary>
        /// This methid creates a new bearing on the list if the bearing does not exist
        /// the same bearing except for the bearing orden field
        /// </summary>
        public Bearing RestoreBearing(Bearing bearing)
        {
            // When the name is already cached, that cached bearing is returned unchanged and the
            // argument's dimensions are ignored.
            Bearing bearingToSave = FindBearing(bearing.BearingName);
            if (bearingToSave != null)
                return bearingToSave;

            //creates another bearing


            Bearing bearingCopy = new Bearing();

            // Only the name, both diameters and the width are copied. Description stays null,
            // status stays bsUser, and the ID comes from the save.
            bearingCopy.BearingOrder = _DataAccess.GetNextBearingOrderNumber();
            bearingCopy.BearingName = bearing.BearingName;
            bearingCopy.BearingOuterDiameter = bearing.BearingOuterDiameter;
            bearingCopy.BearingInnerDiameter = bearing.BearingInnerDiameter;
            bearingCopy.BearingWidth = bearing.BearingWidth;

            bearingCopy.BearingID = _DataAccess.SaveBearing(bearingCopy);

            // Reloads the cache so that later FindBearing calls see the new bearing.
            RefreshBearingListCache();


            return bearingCopy;
        }


        /// <summary>
        /// If the bearing doenot exist create it else update it
        /// </summary>
        /// <param name="bearing"></param>
        /// <returns></returns>
        public Bearing SaveOrUpdateBearing(Bearing bearing)
        {
            // The cached object itself is changed, so the cache shows the new dimensions without a
            // reload. Its ID and order are kept. Convert turns a null value into 0 for storage.
            Bearing bearingToSave = FindBearing(bearing.BearingName);
            if (bearingToSave != null)
            {

                bearingToSave.BearingOuterDiameter = bearing.BearingOuterDiameter;
                bearingToSave.BearingInnerDiameter = bearing.BearingInnerDiameter;
                bearingToSave.BearingWidth = bearing.BearingWidth;

                // The description written to storage is the argument's, but it is not copied onto
                // the cached object.
                _DataAccess.UpdateBearing(Convert.ToInt32(bearingToSave.BearingID),
                                              bearingToSave.BearingName,
                                              Convert.ToInt32(bearingToSave.BearingOrder),
                                              Convert.ToDouble(bearingToSave.BearingOuterDiameter),
                                              Convert.ToDouble(bearingToSave.BearingInnerDiameter),
                                              Convert.ToDouble(bearingToSave.BearingWidth),
                                              bearing.BearingDescription);

                return bearingToSave;

            }

            //creates another bearing


            Bearing bearingCopy = new Bearing();

            // This is the same new-bearing path as RestoreBearing. The argument's description is
            // not copied.
            bearingCopy.BearingOrder = _DataAccess.GetNextBearingOrderNumber();
            bearingCopy.BearingName = bearing.BearingName;
            bearingCopy.BearingOuterDiameter = bearing.BearingOuterDiameter;
            bearingCopy.BearingInnerDiameter = bearing.BearingInnerDiameter;
            bearingCopy.BearingWidth = bearing.BearingWidth;

            bearingCopy.BearingID = _DataAccess.SaveBearing(bearingCopy);

            RefreshBearingListCache();

            return bearingCopy;
        }

        /// <summary>
        /// preserveId is passed through to the data access layer. The cache is reloaded only when
        /// that layer reports success.
        /// </summary>
        public bool SaveBearing(Bearing bearing, bool preserveId)
        {
            if (_DataAccess.SaveBearing(bearing, preserveId))
            {
                RefreshBearingListCache();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the bearing
        /// </summary>
        public Nullable<int> SaveBearing(Bearing bearing)
        {
            Nullable<int> id = _DataAccess.SaveBearing(bearing);

            // A null ID is taken as a failed save, and the cache is left as it was.
            if (id.HasValue)
                RefreshBearingListCache();

            return id;
        }

        public Nullable<int> SaveBearingAndGetID(Bearing bearing, System.Data.IDbTransaction Trans)
        {
            // Same as SaveBearing(Bearing), except that the write joins Trans.
            Nullable<int> id = _DataAccess.SaveBearing(bearing, Trans);

            if (id.HasValue)
                RefreshBearingListCache();

            return id;
        }

        /// <summary>
        /// Updates the bearing by bearing id
        /// </summary>
        public bool UpdateBearing(int bearingId, string bearingName, int bearingOrder, double bearingOuterDiameter, double bearingInnerDiameter, double bearingWidth, string bearingDescription)
        {
            if (_DataAccess.UpdateBearing(bearingId, bearingName, bearingOrder, bearingOuterDiameter, bearingInnerDiameter, bearingWidth, bearingDescription))
            {
                RefreshBearingListCache();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the bearing by bearing id
        /// </summary>
        public bool DeleteBearing(int bearingId)
        {
            if (_DataAccess.DeleteBearing(bearingId))
            {
                RefreshBearingListCache();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks whether a bearing is being referenced so it can not be deleted.
        /// This check will be called from the UI
        /// </summary>
        public bool IsBearingReferenced(int bearingId)
        {
            // Only queries storage. DeleteBearing in this class does not call this check itself,
            // so callers must do so before deleting.
            return _DataAccess.IsBearingReferenced(bearingId);
        }
    }
}
