/*
 * Declares an empty internal class with no members or behaviour.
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
    class Template
    {


    }
}
