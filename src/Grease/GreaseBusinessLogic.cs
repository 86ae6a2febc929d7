/*
 * Keeps one static list of greases for lookups by id or exact name, and sends saves, updates,
 * deletes and reference checks to GreaseDataAccess. The list changes only when
 * RefreshGreaseListCache runs, so it does not show saves, updates or deletes made since then. The
 * FindGrease overloads and RestoreGreases depend on that refresh: a grease saved after it is not
 * found by name and would be saved again. Every database call rethrows its exception as an
 * SDTException that carries only the message, the class name and the method name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Grease
{
    /// <summary>
    /// The lubricants: a cached list for the dialogs, and saving, updating, deleting and
    /// restoring them.
    /// </summary>
    public partial class GreaseBusinessLogic
    {
        /// <summary>
        /// Instance methods use this field; the static methods create their own GreaseDataAccess,
        /// because they cannot reach it.
        /// </summary>
        private GreaseDataAccess _DataAccess = new GreaseDataAccess();

        /// <summary>
        /// Static cache shared by all instances, filled by RefreshGreaseListCache.
        /// </summary>
        static private List<Grease> _GreaseList = new List<Grease>();
        /// <summary>
        /// Returns the cached list object itself, so a caller that adds or removes items changes it
        /// for every instance.
        /// </summary>
        public static List<Grease> GreaseList
        {
            get { return _GreaseList; }
        }

        public static void RefreshGreaseListCache()
        {
            // The field is replaced only after the read succeeds, so if RetrieveGrease throws, the
            // previous list is kept.
            _GreaseList = RetrieveGrease();
        }

        public static List<Grease> RetrieveGrease()
        {
            try
            {
                return new GreaseDataAccess().GetGreaseList();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "RetrieveGrease()");
            }
        }

        /// <summary>
        /// The greases of the database registered now (e.g. the handheld's), not the cache.
        /// </summary>
        public List<Grease> RetrieveGreaseNonCached()
        {
            try
            {
                return _DataAccess.GetGreaseList();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "RetrieveGreaseNonCached()");
            }
        }

        /// <summary>
        /// Searches the cache; null when no grease has this id.
        /// </summary>
        public static Grease FindGrease(int greaseID)
        {
            // An int is compared with an int?, so a grease whose GreaseID is null never matches;
            // when two match, the first in grease_order, grease_id order is returned.
            return _GreaseList.Find(grease => grease.GreaseID == greaseID);
        }

        /// <summary>
        /// Searches the cache by exact name; null when none matches.
        /// </summary>
        public static Grease FindGrease(string greaseType)
        {
            // The == comparison is ordinal and case-sensitive, so "EP2" and "ep2" are different
            // greases here.
            return _GreaseList.Find(grease => grease.GreaseType == greaseType);
        }

        public int? SaveGrease(Grease grease)
        {
            try
            {
                // The data access also writes the new id onto the grease; the cache stays as it
                // was until a refresh.
                return _DataAccess.SaveGrease(grease);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "SaveGrease(Grease grease)");
            }
        }

        public bool SaveGrease(Grease grease, bool preserveId)
        {
            try
            {
                // With preserveId the row takes grease.GreaseID as its key; without it the
                // database assigns one that is neither returned nor set on the grease.
                return _DataAccess.SaveGrease(grease, preserveId);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "SaveGrease(Grease grease, bool preserveId)");
            }
        }

        public bool UpdateGrease(int greaseID, string greaseType, int greaseOrder)
        {
            try
            {
                return _DataAccess.UpdateGrease(greaseID, greaseType, greaseOrder);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "UpdateGrease()");
            }
        }

        public bool DeleteGrease(int greaseID)
        {
            try
            {
                // DeleteGrease does not check references itself; IsGreaseReferenced is a separate
                // call.
                return _DataAccess.DeleteGrease(greaseID);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "DeleteGrease(int greaseID)");
            }
        }

        public bool IsGreaseReferenced(int greaseID)
        {
            try
            {
                // True as soon as any row of tbl_mast_categorydetail holds this grease_id.
                return _DataAccess.IsGreaseReferenced(greaseID);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseBusinessLogic", "IsGreaseReferenced(int greaseID)");
            }
        }
    }
}
