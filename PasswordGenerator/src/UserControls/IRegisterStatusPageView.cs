/*
 * Defines a view contract that receives a ucRegisterStatusPageView.RegisterStatus status value.
 */
namespace PasswordGenerator.UserControls
{
	public interface IRegisterStatusPageView
	{
		void SetStatus(ucRegisterStatusPageView.RegisterStatus status);
	}
}
