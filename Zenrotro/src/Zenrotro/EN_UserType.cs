/*
 * User kinds, numbered NormalUser 0, Administrator 1, Superuser 2.
 */
namespace Zenrotro
{
    public enum EN_UserType
    {
        NormalUser = 0,
        Administrator,
        Superuser
    }
}
