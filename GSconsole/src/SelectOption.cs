/*
 * Defines two selection options; objects is 0, so an unset field holds objects.
 */
namespace GSconsole
{
    public enum SelectOption
    {
        objects,
        groupmembership
    }
}
