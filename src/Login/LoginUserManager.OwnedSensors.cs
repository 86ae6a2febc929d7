using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Login
{
    /// <summary>
    /// The sensors a user owns (tbl_mast_userownedsensors), basic and extended, in the user's
    /// order: the sensor lists show them first.
    /// </summary>
    public partial class LoginUserManager
    {
        /// <summary>
        /// True once the user has chosen the sensors he owns.
        /// </summary>
        public bool IsUserOwnedSoftIDsExists(int UserID)
        {
            return ExecuteScalar("select count(*) from tbl_mast_userownedsensors where user_id=@user_id;", Parameter("user_id", UserID)) is object count
                && Convert.ToInt32(count) > 0;
        }

        public List<string> UserOwnedBasicSensorSoftIDs(int UserID)
        {
            return UserOwnedSoftIDs(UserID, false);
        }

        public List<string> UserOwnedExtendedSensorSoftIDs(int UserID)
        {
            return UserOwnedSoftIDs(UserID, true);
        }

        private List<string> UserOwnedSoftIDs(int UserID, bool Extended)
        {
            List<string> softIDs = new List<string>();
            foreach (DataRow row in ExecuteTable("select soft_id from tbl_mast_userownedsensors where user_id=@user_id and is_extended=@is_extended order by sensor_order;",
                Parameter("user_id", UserID), Parameter("is_extended", Extended)).Rows)
                softIDs.Add(row["soft_id"].ToString());
            return softIDs;
        }

        /// <summary>
        /// Replaces the user's owned sensors by the given ones, in the given order.
        /// </summary>
        public bool SaveUserOwnedSoftIDs(int UserID, List<string> BasicSoftIDs, List<string> ExtendedSoftIDs)
        {
            List<IDataParameter> parameters = new List<IDataParameter> { Parameter("user_id", UserID) };
            string sql = "delete from tbl_mast_userownedsensors where user_id=@user_id;";
            List<string> softIDs = new List<string>(BasicSoftIDs);
            softIDs.AddRange(ExtendedSoftIDs);
            for (int i = 0; i < softIDs.Count; i++)
            {
                bool extended = i >= BasicSoftIDs.Count;
                sql += string.Format("insert into tbl_mast_userownedsensors (user_id, soft_id, is_extended, sensor_order) values (@user_id, @s{0}, @e{0}, @o{0});", i);
                parameters.Add(Parameter("s" + i, softIDs[i]));
                parameters.Add(Parameter("e" + i, extended));
                parameters.Add(Parameter("o" + i, extended ? i - BasicSoftIDs.Count : i));
            }
            return ExecuteSQL(sql, parameters.ToArray());
        }
    }
}
