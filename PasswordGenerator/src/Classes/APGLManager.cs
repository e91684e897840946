/*
 * Gives the base LManager fixed product ID strings for the full editions and for the upgrade
 * editions, plus a release date, all set once in the constructor.
 */
using System;

namespace PasswordGenerator.Classes
{
    public class APGLManager : Decryption.LManager
    {
        public APGLManager()
        {
            this.FullIdInfo.PID_LifeTime = "111";
            this.FullIdInfo.PID_Standard = "000000000";
            this.FullIdInfo.PID_Professional = "1111";
            this.FullIdInfo.PID_Enterprise = "11111";

            this.UpgradeIdInfo.PID_Standard = "4000";
            this.UpgradeIdInfo.PID_Professional = "5000";
            this.UpgradeIdInfo.PID_Enterprise = "6000";

            this.ReleaseDate = new DateTime(2015, 12, 17);
        }
    }
}
