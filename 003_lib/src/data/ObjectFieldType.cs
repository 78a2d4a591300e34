/*
 * Kinds getObjFieldType reports for a ParameterRow value; Null means null or absent.
 */
namespace lib.data
{
    public enum ObjectFieldType
    {
        Null,
        String,
        Int,
        Decimal,
        DateTime,
        Object
    }
}
