/*
 * Defines a view contract whose only member returns a key string.
 */
namespace PasswordGenerator.UserControls
{
    public interface IRegisterKeyPageView
    {
        string GetKey();
    }
}
