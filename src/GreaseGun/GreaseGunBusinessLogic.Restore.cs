using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.GreaseGun
{
    public partial class GreaseGunBusinessLogic
    {
        /// <summary>
        /// Restores the grease guns of a handheld or backup: one of the same name is used as it
        /// is, any other is saved at the end of the list inside the caller's transaction.
        /// GreaseGunIDs maps each restored id to the local one.
        /// </summary>
        public bool RestoreGreaseGuns(List<GreaseGun> GreaseGuns, Hashtable GreaseGunIDs, IDbTransaction Trans, Base_Classes.Statistics Counter)
        {
            foreach (GreaseGun greaseGun in GreaseGuns)
            {
                int? fromId = greaseGun.GreaseGunID;
                int? toId;
                GreaseGun existing = FindGreaseGun(greaseGun.GreaseGunName);
                if (existing != null)
                    toId = existing.GreaseGunID;
                else
                {
                    greaseGun.GreaseGunOrder = _DataAccess.GetNextGreaseGunOrderNumber();
                    toId = _DataAccess.SaveGreaseGun(greaseGun, Trans);
                    if (Counter != null)
                        Counter.NewGreaseGunTypes++;
                }
                GreaseGunIDs.Add(fromId, toId);
            }
            return true;
        }
    }
}
