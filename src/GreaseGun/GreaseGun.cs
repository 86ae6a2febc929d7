namespace UltraWave_Suite.GreaseGun
{
    /// <summary>
    /// One grease gun of tbl_mast_greasegun: its name, place in the list and the grease amount
    /// (in grams) that one half stroke delivers.
    /// </summary>
    public class GreaseGun
    {
        /// <summary>
        /// gsDefault is the bundled AUTO gun; the guns the user adds are gsUser.
        /// </summary>
        public enum GreaseGunStatusEnum
        {
            gsUser = 0,
            gsDefault = 1
        }

        public GreaseGun()
        {
            GreaseGunName = string.Empty;
        }

        public GreaseGun(int? GreaseGunID, string GreaseGunName, int GreaseGunOrder, double? AmountOfGreaseHalfStroke)
        {
            this.GreaseGunID = GreaseGunID;
            this.GreaseGunName = GreaseGunName;
            this.GreaseGunOrder = GreaseGunOrder;
            this.AmountOfGreaseHalfStroke = AmountOfGreaseHalfStroke;
        }

        public int? GreaseGunID { get; set; }
        public string GreaseGunName { get; set; }
        public int GreaseGunOrder { get; set; }
        public double? AmountOfGreaseHalfStroke { get; set; }
        public GreaseGunStatusEnum GreaseGunStatus { get; set; }

        public override string ToString()
        {
            return GreaseGunName;
        }
    }
}
