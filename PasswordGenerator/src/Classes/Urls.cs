/*
 * Holds static address strings for the product's web pages. Order, EULA and Help are built from
 * prefixUrl when the type is initialized, so a later change to prefixUrl does not update them. The
 * fields are public and non-readonly, so any code can reassign them.
 */
namespace PasswordGenerator.Classes
{
    #region using Directives

    using System.Windows.Forms;

    using PasswordGenerator.Classes;

    using Newtonsoft.Json;
    #endregion
    #region Namespace-wide definitions
    #endregion

    public class Urls
    {
        private static string prefixUrl = "http://www.ixvidex-software.example/produkte/advanced-password-generator/";

        public static string Order = prefixUrl + "bestellen.aspx";

        public static string Product = prefixUrl;

        public static string Support = "http://ixvidex-software.example/kontakt-produktsupport.aspx";
        
        public static string EULA = prefixUrl + "download.aspx";

        public static string Help = prefixUrl + "online-hilfe.aspx";

        public static string OtherProducts = "http://ixvidex-software.example/produkte/uebersicht.aspx";
    }
}
