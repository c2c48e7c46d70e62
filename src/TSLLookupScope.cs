/*
 * Lists the scopes a lookup can use, with explicit values starting at zero.
 */
namespace DotNetPluginCommon
{
    public enum TSLLookupScope
    {
        TSLL_Current = 0,
        TSLL_Account = 1,
        TSLL_Payroll = 2,
        TSLL_Sys = 3,
        TSLL_Data = 4
    }
}
