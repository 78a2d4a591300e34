namespace lib.info
{
    /// <summary>
    /// The formulas of a screen: the fields of its data that a formula may name.
    /// </summary>
    public class FormulaCalcCommon
    {
        public readonly string path;
        public readonly string[] fields;

        public FormulaCalcCommon(string a_path, string a_fields)
        {
            path = a_path;
            fields = a_fields.Split(',');
        }
    }
}
