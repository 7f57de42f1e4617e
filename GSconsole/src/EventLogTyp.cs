/*
 * Defines five event log values; NULL is 0, so an unset field holds NULL.
 */
namespace GSconsole
{
    public enum EventLogTyp
    {
        NULL,
        Low,
        Medium,
        High,
        Ultimate
    }
}
