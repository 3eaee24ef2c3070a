/*
 * Single shared MyApplication instance, used to read the assembly version.
 */
namespace ContactsSortOrder.My
{
    internal static class MyProject
    {
        internal static global::ContactsSortOrder.My.MyApplication Application { get; } = new global::ContactsSortOrder.My.MyApplication();
    }
}
