/*
 * Defines a view contract to set upgradable status and read an upgrade selection.
 */
namespace PasswordGenerator.UserControls
{
	using System.Windows.Forms;

	public interface IRegisterStartPageView
	{
		void SetUpgradableStatus(bool upgradable);
		bool GetUpgradeSelected();
	}
}
