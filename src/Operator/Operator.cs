namespace UltraWave_Suite.Operator
{
    /// <summary>
    /// A person who takes readings with the handheld (tbl_mast_operators).
    /// </summary>
    public class Operator
    {
        public int? OperatorID { get; set; }
        public string OperatorName { get; set; }

        public override string ToString()
        {
            return OperatorName;
        }
    }
}
