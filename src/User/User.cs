namespace UltraWave_Suite.User
{
    /// <summary>
    /// A user of the program as stored in tbl_mast_users, with the rights granted to it.
    /// </summary>
    public class User
    {
        public int? UserID { get; set; }
        public string UserName { get; set; }
        public Login.LoginUserManager.UserRights Rights { get; set; }
    }
}
