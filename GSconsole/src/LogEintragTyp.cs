/*
 * Defines eight log entry kinds; Blank is 0, so an unset field holds Blank.
 */
namespace GSconsole
{
    public enum LogEintragTyp
    {
        Blank,
        Error,
        Warning,
        Information,
        DirectoryData,
        ProcessData,
        Summery,
        Ultimate
    }
}
