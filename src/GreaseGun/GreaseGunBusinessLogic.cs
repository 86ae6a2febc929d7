/*
 * Keeps one static list of grease guns for lookups by id or exact name, and sends saves, updates,
 * deletes and reference checks to GreaseGunDataAccess. The list changes only when
 * RefreshGreaseGunListCache runs, so it does not show changes made since then. RestoreGreaseGuns
 * matches names against this list, so it should be refreshed before a restore, or guns already
 * stored may be saved again. Every database call rethrows its exception as an SDTException that
 * carries only the message, the class name and the method name, not the original exception.
 */
using System;
using System.Collections.Generic;

namespace UltraWave_Suite.GreaseGun
{
    /// <summary>
    /// The grease guns: a cached list for the dialogs, and saving, updating, deleting and
    /// restoring them through GreaseGunDataAccess.
    /// </summary>
    public partial class GreaseGunBusinessLogic
    {
        /// <summary>
        /// Instance methods use this field; the static methods create their own
        /// GreaseGunDataAccess, because they cannot reach it.
        /// </summary>
        private GreaseGunDataAccess _DataAccess = new GreaseGunDataAccess();

        /// <summary>
        /// Static cache shared by all instances, filled by RefreshGreaseGunListCache.
        /// </summary>
        static private List<GreaseGun> _GreaseGunList = new List<GreaseGun>();
        /// <summary>
        /// The cached list object itself is returned, not a copy, so a caller that changes it
        /// changes the shared cache.
        /// </summary>
        public static List<GreaseGun> GreaseGunList
        {
            get { return _GreaseGunList; }
        }

        public static void RefreshGreaseGunListCache()
        {
            // The field is replaced only after a successful read; if RetrieveGreaseGun throws, the
            // previous list stays.
            _GreaseGunList = RetrieveGreaseGun();
        }

        public static List<GreaseGun> RetrieveGreaseGun()
        {
            try
            {
                // A new data-access object is created on every call because this method is static.
                return new GreaseGunDataAccess().GetGreaseGunList();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "RetrieveGreaseGun()");
            }
        }

        /// <summary>
        /// The guns of the database registered now (e.g. the handheld's), not the cache.
        /// </summary>
        public List<GreaseGun> RetrieveGreaseGunNonCached()
        {
            try
            {
                // Reads straight from the database on each call and leaves the cache unchanged.
                return _DataAccess.GetGreaseGunList();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "RetrieveGreaseGunNonCached()");
            }
        }

        /// <summary>
        /// Searches the cache; null when no gun has this id.
        /// </summary>
        public static GreaseGun FindGreaseGun(int greaseGunID)
        {
            // A gun whose GreaseGunID is null never equals an int, so it is never found by id;
            // Find returns the first match.
            return _GreaseGunList.Find(gun => gun.GreaseGunID == greaseGunID);
        }

        /// <summary>
        /// Searches the cache by exact name; null when none matches.
        /// </summary>
        public static GreaseGun FindGreaseGun(string greaseGunName)
        {
            // The comparison is exact and case-sensitive: "Gun A" and "gun a" do not match.
            return _GreaseGunList.Find(gun => gun.GreaseGunName == greaseGunName);
        }

        public int? SaveGreaseGun(GreaseGun greaseGun)
        {
            try
            {
                // The cache is not updated; call RefreshGreaseGunListCache to make the new gun
                // visible to the Find methods.
                return _DataAccess.SaveGreaseGun(greaseGun);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "SaveGreaseGun(GreaseGun greaseGun)");
            }
        }

        public bool SaveGreaseGun(GreaseGun greaseGun, bool preserveId)
        {
            try
            {
                return _DataAccess.SaveGreaseGun(greaseGun, preserveId);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "SaveGreaseGun(GreaseGun greaseGun, bool preserveId)");
            }
        }

        public bool UpdateGreaseGun(int greaseGunId, string greaseGunName, int greaseGunOrder, double amountOfGreaseHalfStroke)
        {
            try
            {
                // The amount is a non-null double here, while the property on GreaseGun is
                // double?; callers convert before calling.
                return _DataAccess.UpdateGreaseGun(greaseGunId, greaseGunName, greaseGunOrder, amountOfGreaseHalfStroke);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "UpdateGreaseGun()");
            }
        }

        public bool DeleteGreaseGun(int greaseGunID)
        {
            try
            {
                // No reference check is done here; IsGreaseGunReferenced is a separate call.
                return _DataAccess.DeleteGreaseGun(greaseGunID);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "DeleteGreaseGun(int greaseGunID)");
            }
        }

        public bool IsGreaseGunReferenced(int greaseGunID)
        {
            try
            {
                return _DataAccess.IsGreaseGunReferenced(greaseGunID);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GreaseGunBusinessLogic", "IsGreaseGunReferenced(int greaseGunID)");
            }
        }
    }
}
