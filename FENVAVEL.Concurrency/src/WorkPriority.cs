/*
 * Declared from low to high, so High has the largest underlying value.
 */
namespace FENVAVEL.Concurrency
{
    public enum WorkPriority
    {
        Low,
        Medium,
        High
    }
}
