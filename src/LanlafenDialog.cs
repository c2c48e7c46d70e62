/*
 * Names one dialog resource identifier as an enum constant.
 */
namespace DotNetPluginCommon
{
    public enum LanlafenDialog
    {
        IDD_SP_FACTOR = 30733
    }
}
