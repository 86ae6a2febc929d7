using System;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Login
{
    /// <summary>
    /// Logs users in against tbl_mast_users and checks what they may do.
    /// </summary>
    public partial class LoginUserManager : DataAccess
    {
        /// <summary>
        /// Rights as flags: a user with Write may also read.
        /// </summary>
        [Flags]
        public enum UserRights
        {
            None = 0,
            Read = 1,
            Write = 2
        }

        /// <summary>
        /// The user with this name and password, or null when none matches.
        /// </summary>
        public User.User Login(string UserName, string Password)
        {
            DataTable table = ExecuteTable("select user_id, user_name, user_rights from tbl_mast_users where user_name=@user_name and user_password=@user_password;",
                Parameter("user_name", UserName), Parameter("user_password", Password));
            if (table.Rows.Count == 0)
                return null;
            return new User.User
            {
                UserID = Convert.ToInt32(table.Rows[0]["user_id"]),
                UserName = table.Rows[0]["user_name"].ToString(),
                Rights = (UserRights)Convert.ToInt32(table.Rows[0]["user_rights"])
            };
        }

        /// <summary>
        /// True when the user holds the right that the action needs; no user holds none.
        /// </summary>
        public static bool AllowToProceed(User.User CurrentUser, UserRights Right)
        {
            return CurrentUser != null && (CurrentUser.Rights & Right) == Right;
        }
    }
}
