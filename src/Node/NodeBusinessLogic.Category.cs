/*
 * Each public save and update overload folds its long parameter list into one fresh CategoryDetail
 * through Detail, then hands that object to a private overload that makes the single data-access
 * call. Overloads taking no interval pass a null interval with Hour as the type. The private
 * overloads, RetrieveCategory and UpdateCategoryIntervels wrap their work in try blocks that
 * rethrow any exception as SDTException, carrying the message plus the class and method names.
 * Callers get back either the point as stored or the bool the data layer reports.
 */
using System;
using System.Collections.Generic;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Measurement points: read one, save a new one under a node, update it, and set the reading
    /// interval of several at once.
    /// </summary>
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The measurement point with its settings and attached alarms, or null when the node is
        /// no measurement point.
        /// </summary>
        public MeasurementNode RetrieveCategory(int CategoryID)
        {
            try
            {
                return _DataAccess.RetrieveCategory(CategoryID);
            }
            catch (Exception ex)
            {
                // Only the original exception's message is carried into SDTException, alongside
                // the class and method names that locate where it was raised.
                throw new SDTException(ex.Message, "NodeBusinessLogic", "RetrieveCategory(int CategoryID)");
            }
        }

        /// <summary>
        /// Saves a new measurement point without a reading interval and returns it as stored.
        /// </summary>
        public MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID, string SoftID, int? Samplerate, int? Filter, int? Mixer,
            double? Emissivity, int? Recordtime, int? Sensivity, int? Volume, int? GreaseID, int? BearingID, int? BearingRotatingSpeed,
            int? Replenishment, int? MaxGreaseQty, int? MaxGreaseShot, int? NbShotStep1, int? NbShotStep2, int? NbShotOtherStep,
            int? ChurningTime, int? GreaseGunID)
        {
            // Hour only fills IntervelType, which cannot be null; the null Intervel is what leaves
            // the new point without a reading interval.
            CategoryDetail detail = Detail(SoftID, null, NodeBusinessLogic.CategoryIntervels.Hour, Samplerate, Filter, Mixer, Emissivity, Recordtime,
                Sensivity, Volume, GreaseID, BearingID, BearingRotatingSpeed, Replenishment, MaxGreaseQty, MaxGreaseShot, NbShotStep1, NbShotStep2,
                NbShotOtherStep, ChurningTime, GreaseGunID);
            return SaveAndRetrieveCategory(CategoryName, ParentID, detail);
        }

        /// <summary>
        /// Saves a new measurement point read every Intervel IntervelType and returns it as stored.
        /// </summary>
        public MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID, string SoftID, int Intervel, CategoryIntervels IntervelType,
            int? Samplerate, int? Filter, int? Mixer, double? Emissivity, int? Recordtime, int? Sensivity, int? Volume, int? GreaseID,
            int? BearingID, int? BearingRotatingSpeed, int? Replenishment, int? MaxGreaseQty, int? MaxGreaseShot, int? NbShotStep1,
            int? NbShotStep2, int? NbShotOtherStep, int? ChurningTime, int? GreaseGunID)
        {
            // Intervel and IntervelType arrive non-null here, so the point is stored with them,
            // e.g. 8 with Hour for a reading every eight hours.
            CategoryDetail detail = Detail(SoftID, Intervel, IntervelType, Samplerate, Filter, Mixer, Emissivity, Recordtime, Sensivity, Volume,
                GreaseID, BearingID, BearingRotatingSpeed, Replenishment, MaxGreaseQty, MaxGreaseShot, NbShotStep1, NbShotStep2,
                NbShotOtherStep, ChurningTime, GreaseGunID);
            return SaveAndRetrieveCategory(CategoryName, ParentID, detail);
        }

        /// <summary>
        /// Both public save overloads end here, so saving and rereading happen in one place whether
        /// or not an interval was given.
        /// </summary>
        private MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID, CategoryDetail Detail)
        {
            try
            {
                int categoryID = _DataAccess.SaveCategory(CategoryName, ParentID, Detail);
                // The point is read back by the new id rather than returning Detail, so the caller
                // gets what the data layer actually stored, including the generated ids.
                return _DataAccess.RetrieveCategory(categoryID);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "NodeBusinessLogic", "SaveAndRetrieveCategory()");
            }
        }

        /// <summary>
        /// Updates the measurement point; its reading interval is cleared.
        /// </summary>
        public bool UpdateCategory(Guid UID, int CategoryID, string CategoryName, int ParentID, string SoftID, int CategoryOrder, int? Samplerate,
            int? Filter, int? Mixer, double? Emissivity, int? Recordtime, int? Sensivity, int? Volume, int? GreaseID, int? BearingID,
            int? BearingRotatingSpeed, int? Replenishment, int? MaxGreaseQty, int? MaxGreaseShot, int? NbShotStep1, int? NbShotStep2,
            int? NbShotOtherStep, int? ChurningTime, int? GreaseGunID)
        {
            // As in the save overload, a null interval with the Hour placeholder means this update
            // leaves the point with no reading interval, even if it had one before.
            CategoryDetail detail = Detail(SoftID, null, NodeBusinessLogic.CategoryIntervels.Hour, Samplerate, Filter, Mixer, Emissivity, Recordtime,
                Sensivity, Volume, GreaseID, BearingID, BearingRotatingSpeed, Replenishment, MaxGreaseQty, MaxGreaseShot, NbShotStep1, NbShotStep2,
                NbShotOtherStep, ChurningTime, GreaseGunID);
            return UpdateCategory(CategoryID, CategoryName, ParentID, CategoryOrder, detail);
        }

        /// <summary>
        /// Updates the measurement point, read every Intervel IntervelType.
        /// </summary>
        public bool UpdateCategory(Guid UID, int CategoryID, string CategoryName, int ParentID, string SoftID, int Intervel, CategoryIntervels IntervelType,
            int CategoryOrder, int? Samplerate, int? Filter, int? Mixer, double? Emissivity, int? Recordtime, int? Sensivity, int? Volume,
            int? GreaseID, int? BearingID, int? BearingRotatingSpeed, int? Replenishment, int? MaxGreaseQty, int? MaxGreaseShot,
            int? NbShotStep1, int? NbShotStep2, int? NbShotOtherStep, int? ChurningTime, int? GreaseGunID)
        {
            CategoryDetail detail = Detail(SoftID, Intervel, IntervelType, Samplerate, Filter, Mixer, Emissivity, Recordtime, Sensivity, Volume,
                GreaseID, BearingID, BearingRotatingSpeed, Replenishment, MaxGreaseQty, MaxGreaseShot, NbShotStep1, NbShotStep2,
                NbShotOtherStep, ChurningTime, GreaseGunID);
            return UpdateCategory(CategoryID, CategoryName, ParentID, CategoryOrder, detail);
        }

        /// <summary>
        /// Both public update overloads end here; it returns whatever bool the data layer gives for
        /// the update.
        /// </summary>
        private bool UpdateCategory(int CategoryID, string CategoryName, int ParentID, int CategoryOrder, CategoryDetail Detail)
        {
            try
            {
                // Detail leaves CategoryID null, and the data layer receives the point's id only
                // through it, so it must be set before the update call.
                Detail.CategoryID = CategoryID;
                return _DataAccess.UpdateCategory(CategoryName, ParentID, CategoryOrder, Detail);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "NodeBusinessLogic", "UpdateCategory()");
            }
        }

        /// <summary>
        /// Sets one reading interval on every given measurement point.
        /// </summary>
        public bool UpdateCategoryIntervels(int Intervel, CategoryIntervels IntervelType, List<string> CategoryIDs)
        {
            try
            {
                // The text ids are converted first, e.g. {"12", "40"} becomes [12, 40]; a
                // non-numeric id throws inside the try, so it surfaces as SDTException before the
                // data layer is called.
                return _DataAccess.UpdateCategoryIntervels(Intervel, IntervelType, CategoryIDs.ConvertAll(id => Convert.ToInt32(id)));
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "NodeBusinessLogic", "UpdateCategoryIntervels()");
            }
        }

        /// <summary>
        /// Builds a new CategoryDetail on every call, so no two saves or updates share one object;
        /// DetailID and CategoryID stay null here.
        /// </summary>
        private static CategoryDetail Detail(string SoftID, int? Intervel, CategoryIntervels IntervelType, int? Samplerate, int? Filter, int? Mixer,
            double? Emissivity, int? Recordtime, int? Sensivity, int? Volume, int? GreaseID, int? BearingID, int? BearingRotatingSpeed,
            int? Replenishment, int? MaxGreaseQty, int? MaxGreaseShot, int? NbShotStep1, int? NbShotStep2, int? NbShotOtherStep,
            int? ChurningTime, int? GreaseGunID)
        {
            CategoryDetail detail = new CategoryDetail();
            // Only SoftID is filled in; this Sensor is not looked up, so its other members keep
            // their default values when it reaches the data layer.
            detail.CategorySensor = new Sensor.Sensor { SoftID = SoftID };
            detail.CategoryIntervel = Intervel;
            detail.IntervelType = IntervelType;
            detail.Samplerate = Samplerate;
            // The point's output band and mixer hold for either handheld.
            detail.Filter_mk1 = detail.Filter_mk2 = Filter;
            detail.Mixer_mk1 = detail.Mixer_mk2 = Mixer;
            detail.Emissivity = Emissivity;
            detail.Recordtime = Recordtime;
            detail.Sensivity = Sensivity;
            detail.Volume = Volume;
            detail.GreaseId = GreaseID;
            detail.BearingID = BearingID;
            detail.BearingRotatingSpeed = BearingRotatingSpeed;
            detail.Replenishment = Replenishment;
            detail.MaxGreaseQty = MaxGreaseQty;
            detail.MaxGreaseShot = MaxGreaseShot;
            detail.NbShotStep1 = NbShotStep1;
            detail.NbShotStep2 = NbShotStep2;
            detail.NbShotOtherStep = NbShotOtherStep;
            detail.ChurningTime = ChurningTime;
            // GreaseGunID is the last parameter but fills GreaseGunId, so callers must keep the
            // positional order of the public overloads when passing it.
            detail.GreaseGunId = GreaseGunID;
            return detail;
        }
    }
}
