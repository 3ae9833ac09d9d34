/*
 * Keeps the signed-in user's name, password and login flag as static values shared across the
 * whole process.
 */
namespace StickTops
{
    public static class Vars
    {
        private static string username;
        public static string UserName
        {
            get
            {
                return username;
            }
            // Setting UserName or PassWord also copies the value into the application settings,
            // but only in memory, since nothing here calls Save on them. The getters read the
            // field, which is null until first set.
            set
            {
                username = value;
                Properties.Settings.Default.Username = value;
            }
        }

        private static string password;
        public static string PassWord
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                Properties.Settings.Default.Password = value;
            }
        }

        private static bool loggedin;
        public static bool LoggedIn
        {
            get
            {
                return loggedin;
            }
            set
            {
                loggedin = value;
            }
        }

    }
}
