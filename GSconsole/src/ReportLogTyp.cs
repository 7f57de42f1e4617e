/*
 * Defines three report log values; NULL is 0, so an unset field holds NULL.
 */
namespace GSconsole
{
    public enum ReportLogTyp
    {
        NULL,
        Error,
        Summery
    }
}
