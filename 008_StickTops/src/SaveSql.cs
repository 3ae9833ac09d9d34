/*
 * Stores and loads a user's notes in a MySQL users table through one shared connection, turning
 * them to and from a single string with the inherited FormsToString and StringToForms. LogIn
 * checks the username, then the password hash, and only then rebuilds notes from the stored
 * string. Save writes the current notes back, and CreateUser adds a row with a fixed starting
 * string. Each call opens the connection if needed, closes it in its finally block, records its
 * outcome in State and sets Message on most failures.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using MySql.Data.MySqlClient;

namespace StickTops
{
    public class SaveSql : BaseSave
    {
        /// <summary>
        /// Created once per instance from the NotesServer setting and reused by every call, so a
        /// second call started while one is running would share and close the same connection.
        /// </summary>
        private MySqlConnection Conn;
        private string message = "";
        /// <summary>
        /// Starts as Working and is only overwritten by later calls, so it can still hold an
        /// earlier result; Save returning false for an empty notes string leaves it unchanged.
        /// </summary>
        private LogInState state = LogInState.Working;

        public SaveSql()
            : base()
        {
            Conn = new MySqlConnection(Properties.Settings.Default.NotesServer);
        }

        public string Message
        {
            get
            {
                return message;
            }
        }

        public LogInState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// Returns true once the UPDATE has run; the affected-row count is ignored, so a username
        /// with no row still gives true and Success. A null username is sent as an empty string.
        /// </summary>
        public bool Save(string username)
        {
            string SQLQuery;
        string Stick;
            
                try
                {
            Stick = FormsToString();
                    // An empty string is FormsToString's failure; writing it would erase the saved notes.
                    if (Stick == "")
                        return false;
                    SQLQuery = "UPDATE users SET sticktop=@sticktop WHERE username=@username";

                    if (Conn.State != System.Data.ConnectionState.Open)
                        Conn.Open();

                    MySqlCommand MyCommand = new MySqlCommand(SQLQuery, Conn);
                    MyCommand.Parameters.AddWithValue("@sticktop", Stick);
                    MyCommand.Parameters.AddWithValue("@username", username ?? string.Empty);

                    MyCommand.ExecuteNonQuery();
                    // The finally block only closes a connection that is still Open, which covers
                    // exceptions thrown between Open and here.
                    Conn.Close();
                    state = LogInState.Success;
                    
                }
                catch (MySqlException e)
                {
                    log.Error("SqlSave-MySqlException: " + e.Message);
                    message = "Connection problem";
                    state = LogInState.ConnError;
                    return false;
                }
                catch (Exception e)
                {
                    log.Error("SqlSave-Exception: " + e.Message);
                    message = e.Message;
                    state = LogInState.OtherError;
                    return false;
                }
                finally
                {
                    if (Conn.State == System.Data.ConnectionState.Open)
                        Conn.Close();
                }
            
            return true;
        }

        /// <summary>
        /// Two lookups keep the failures apart: no row for the username gives WrongUserName, and no
        /// row matching both id and hash gives WrongPass. The password is hashed first so it
        /// compares against the stored md5 column.
        /// </summary>
        public bool LogIn(string username, string password)
        {
            bool success = false;
            uint UserID = 0;
            string StickData="";
            Object ObjReturn;
            string SqlQuery;
            string MD5;
            
                try
                {
                    MD5 = EncodePassword(password);

                    if (Conn.State != System.Data.ConnectionState.Open)
                        Conn.Open();

                    MySqlCommand MyCommand = new MySqlCommand("SELECT id FROM users WHERE username=@username", Conn);
                    MyCommand.Parameters.AddWithValue("@username", username ?? string.Empty);

                    ObjReturn = MyCommand.ExecuteScalar();

                    if (ObjReturn == null)
                    {
                        Conn.Close();
                        state = LogInState.WrongUserName;
                        message = "Wrong Username";
                        return false;
                    }

                    // Going through ToString and UInt32.Parse accepts whatever numeric type the id
                    // column returns, but a negative or non-numeric id throws and ends as
                    // OtherError.
                    UserID = UInt32.Parse(ObjReturn.ToString());
                    ObjReturn = null;

                    SqlQuery = "SELECT sticktop FROM users WHERE id=@id AND md5=@md5";

                    MySqlCommand MyCommand2 = new MySqlCommand(SqlQuery, Conn);
                    MyCommand2.Parameters.AddWithValue("@id", UserID.ToString());
                    MyCommand2.Parameters.AddWithValue("@md5", MD5);

                    // ExecuteScalar returns null when no row matches, but DBNull.Value for a row
                    // with a NULL sticktop; that passes the check below, and its ToString hands an
                    // empty string to StringToForms.
                    ObjReturn = MyCommand2.ExecuteScalar();

                    if (ObjReturn == null)
                    {
                        Conn.Close();
                        state = LogInState.WrongPass;
                        message = "Wrong Password";
                        return false;
                    }

                    Conn.Close();

                    StickData = ObjReturn.ToString();
                    success = StringToForms(StickData);

                    // A stored string that StringToForms rejects gives CorruptString and false,
                    // while Message keeps whatever an earlier call left in it.
                    if (success)
                        state = LogInState.Success;
                    else
                    {
                        state = LogInState.CorruptString;
                        
                    }
                }
                catch (MySqlException e)
                {
                    log.Error("LogIn-MySqlException: " + e.Message);
                    state = LogInState.ConnError;
                    message = "Could not connect to server";
                    
                    return false;
                }
                catch (Exception e)
                {
                    log.Error("LogIn-Exception: " + e.Message);
                    state = LogInState.OtherError;
                    message = e.Message;
                    return false;
                }
                finally
                {
                    Conn.Close();
                }
            return success;
        }

        /// <summary>
        /// Checks for the username first, so a duplicate returns UserExists. Both the password and
        /// md5 columns receive the same EncodePassword hash, which lets LogIn's md5 match find the
        /// new row.
        /// </summary>
        public bool CreateUser(String username, String password)
        {
            string md5;
            object ObjReturn;
                try
                {
                    md5 = EncodePassword(password);

                    if (Conn.State != System.Data.ConnectionState.Open)
                        Conn.Open();

                    MySqlCommand MyCommand = new MySqlCommand("SELECT id FROM users WHERE username=@username", Conn);
                    MyCommand.Parameters.AddWithValue("@username", username ?? string.Empty);
                    
                    ObjReturn = MyCommand.ExecuteScalar();

                    if (ObjReturn != null)
                    {
                        state = LogInState.UserExists;
                        message = "The User does already exist";
                        Conn.Close();
                        return false;
                    }

                   // The new row's sticktop starts as a fixed literal, which a following LogIn
                   // passes to StringToForms.
                   MySqlCommand MyCommand2 = new MySqlCommand("INSERT INTO users (username,password,md5,sticktop) VALUES (@username,@password,@md5,'<START><1>endl1995360,240,500,300<NEXT><END>')", Conn);
                    MyCommand2.Parameters.AddWithValue("@username", username ?? string.Empty);
                    MyCommand2.Parameters.AddWithValue("@password", md5);
                    MyCommand2.Parameters.AddWithValue("@md5", md5);
                    MyCommand2.ExecuteNonQuery();

                    Conn.Close();
                    MyCommand2.Dispose();
                    md5 = null;
                    state = LogInState.Success;
                }
                catch (MySqlException e)
                {
                    log.Error("CreateUser-MySQLException: " + e.Message);
                    message = e.Message;
                    state = LogInState.ConnError;
                    return false;
                }
                catch (Exception e)
                {
                    log.Error("CreateUser-Exception: " + e.Message);
                    message = e.Message;
                    state = LogInState.OtherError; 
                    return false;
                }
                finally
                {
                    Conn.Close();
                }
            
            return true;
        }
        
        /// <summary>
        /// CorruptString is set only by LogIn and UserExists only by CreateUser; Working is only
        /// the starting value.
        /// </summary>
        public enum LogInState { Success, WrongPass, WrongUserName, ConnError, OtherError, Working, CorruptString, UserExists};
        
        /// <summary>
        /// A null password makes GetBytes throw, which the calling method catches as OtherError.
        /// </summary>
        public string EncodePassword(string originalPassword)
        {
            MD5 md5;
            Byte[] originalBytes;
            Byte[] encodedBytes;
            md5 = new MD5CryptoServiceProvider();
            // ASCIIEncoding.Default is the inherited Encoding.Default, so the bytes follow the
            // platform's default encoding rather than ASCII.
            originalBytes = ASCIIEncoding.Default.GetBytes(originalPassword);
            encodedBytes = md5.ComputeHash(originalBytes);
            // MD5 gives 16 bytes, which BitConverter writes as 47 characters with dashes. Removing
            // the dashes leaves 32 uppercase hex digits, so the cut below always applies and keeps
            // 20 digits, the first 10 bytes.
            String StringResult = BitConverter.ToString(encodedBytes);
            StringResult = StringResult.Replace("-", string.Empty);
            
            if (StringResult.Length > 20)
                StringResult = StringResult.Substring(0, 20);
            
            encodedBytes = null;
            originalBytes = null;
            md5.Clear();
            md5 = null;
            return StringResult;
        }
    }
}
