/*
 * Defines five file log values; NULL is 0, so an unset field holds NULL.
 */
namespace GSconsole
{
    public enum FileLogTyp
    {
        NULL,
        Basic,
        Advanced,
        Expert,
        Support
    }
}
