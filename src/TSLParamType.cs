/*
 * Enumerates parameter kinds: a field or parameter value, or a column count, sum, average, minimum
 * or maximum.
 */
namespace DotNetPluginCommon
{
    public enum TSLParamType
    {
        TSLP_FieldValue = 0,
        TSLP_ParamValue = 1,
        TSLP_ColumnValueCount = 2,
        TSLP_ColumnValueSum = 3,
        TSLP_ColumnValueAvg = 4,
        TSLP_ColumnValueMin = 5,
        TSLP_ColumnValueMax = 6
    }
}
