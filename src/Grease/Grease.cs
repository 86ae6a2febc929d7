namespace UltraWave_Suite.Grease
{
    /// <summary>
    /// One lubricant of tbl_mast_grease: its type name and place in the list.
    /// </summary>
    public class Grease
    {
        public Grease()
        {
            GreaseType = string.Empty;
        }

        public Grease(int? GreaseID, string GreaseType, int GreaseOrder)
        {
            this.GreaseID = GreaseID;
            this.GreaseType = GreaseType;
            this.GreaseOrder = GreaseOrder;
        }

        public int? GreaseID { get; set; }
        public string GreaseType { get; set; }
        public int GreaseOrder { get; set; }

        public override string ToString()
        {
            return GreaseType;
        }
    }
}
