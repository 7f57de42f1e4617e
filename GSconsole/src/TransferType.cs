/*
 * Defines four transfer kinds; manual is 0, so an unset field holds manual.
 */
namespace GSconsole
{
public enum TransferType
    {
        manual,
        email,
        ftp,
        fileshare
    }
}
