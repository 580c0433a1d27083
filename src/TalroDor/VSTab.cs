/*
 * Tab names for a view with one Welcome tab.
 */
namespace TalroDor
{
    public enum VSTab
    {
        Welcome
    };
}
