using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Grease
{
    public partial class GreaseBusinessLogic
    {
        /// <summary>
        /// Restores the greases of a handheld or backup: one of the same name is used as it is,
        /// any other is saved at the end of the list inside the caller's transaction. GreaseIDs
        /// maps each restored id to the local one.
        /// </summary>
        public bool RestoreGreases(List<Grease> Greases, Hashtable GreaseIDs, IDbTransaction Trans, Base_Classes.Statistics Counter)
        {
            foreach (Grease grease in Greases)
            {
                int? fromId = grease.GreaseID;
                int? toId;
                Grease existing = FindGrease(grease.GreaseType);
                if (existing != null)
                    toId = existing.GreaseID;
                else
                {
                    grease.GreaseOrder = _DataAccess.GetNextGreaseOrderNumber();
                    toId = _DataAccess.SaveGrease(grease, Trans);
                    if (Counter != null)
                        Counter.NewGreaseTypes++;
                }
                GreaseIDs.Add(fromId, toId);
            }
            return true;
        }
    }
}
