/*
 * Manages the DbUser table: creating accounts, listing and reading users, checking logins,
 * changing passwords, and setting profile data and privileges. Passwords pass through the shared
 * Encryption101 instance's EncryptString before they are stored or compared, so Create,
 * ChangePassword and Login must all go through it for a login to match. Each method builds one SQL
 * statement, escaping user text with SqlEscape, and runs it through Datasource1.
 */
using System;
using System.Data;

namespace Lending1
{
   public class User
    {
        private Datasource1 datasource;
        Encryption101 enc = new Encryption101();

        public User(Datasource1 d)
        {
            datasource = d;
        }//End constructor

        private static string SqlEscape(string s)
        {
            return s == null ? string.Empty : s.Replace("'", "''");
        }

        /// <summary>
        /// A new account starts with the password its creator gives, passed through the same
        /// EncryptString that Login uses, so the hashes compare equal.
        /// </summary>
        public int Create(string uname, string pw)
        {
            string hashedPw = enc.EncryptString(pw);
            string sql1 = "INSERT INTO DbUser(uname, dbpass) VALUES('" + SqlEscape(uname) +
                "', '" + hashedPw +"');";

            return datasource.ExecSql(sql1);

        }//End Create

        /// <summary>
        /// With isLogin, users whose isDisable is not 0 are left out.
        /// </summary>
        public DataTable Read(bool isLogin)
        {
            string sql1 = "SELECT id, uname FROM DbUser";
            if (isLogin) sql1 += " WHERE isDisable = 0";
            sql1 += " ORDER BY uname ASC;";
            return datasource.GetData( sql1);
        }

        public DataTable Read(int uid)
        {
            string sql1 = "SELECT uname, isAdmin, isDisable, firstname, middlename, lastname, address1, address2,  "+ 
                          "contactNumber, email, notee FROM DbUser WHERE id=" + uid.ToString() + ";";
            return datasource.GetData(sql1);
        }

        /// <summary>
        /// Returns the user's id, or 0 if ExecScalar yields null.
        /// </summary>
        public  int UserExist(string uname)
        {
            string sql1 = "SELECT id FROM DbUser WHERE uname='" + SqlEscape(uname) + "';";
            return Convert.ToInt32(datasource.ExecScalar( sql1));
        }//End UserExist


        /// <summary>
        /// Returns a row only when both the id and the password hash match; an empty table means
        /// the login failed.
        /// </summary>
        public DataTable Login(int uid, string pw)
        {
            string hashedPw = enc.EncryptString(pw);
            string sql1 = "SELECT id, isAdmin FROM DbUser WHERE dbPass='" + SqlEscape(hashedPw) +
                "' AND id=" + uid.ToString();
            return datasource.GetData( sql1);
        }//End Login


        public bool ChangePassword(int uid, string pw)
        {
            string hashedPw = enc.EncryptString(pw);
            string sql1 = "UPDATE DbUser SET dbpass='" + SqlEscape(hashedPw) + "' WHERE id=" + uid.ToString();

            return Convert.ToBoolean(datasource.ExecSql( sql1));
        }/////End ChangePassword


        /// <summary>
        /// data must hold at least eight values, in order firstname, middlename, lastname,
        /// address1, address2, contactNumber, email and notee; fewer throw
        /// IndexOutOfRangeException.
        /// </summary>
        public bool SetUserInfo(int uid, string[] data)
        {
            string sql1 = "UPDATE DbUser SET firstname='" + SqlEscape(data[0]) +
                    "', middlename='" + SqlEscape(data[1]) + "', lastname='" +
                    SqlEscape(data[2]) + "', address1='" + SqlEscape(data[3]) + "', address2='" + SqlEscape(data[4]) +
                    "', contactNumber='" + SqlEscape(data[5]) + "', email='" + SqlEscape(data[6]) + "', notee='" +
                    SqlEscape(data[7]) + "' WHERE id=" + uid.ToString() + ";";

            return Convert.ToBoolean(datasource.ExecSql(sql1));
        }//End SetUserInfo()


        /// <summary>
        /// isAdmin is written through bool.ToString as True or False, while isDisable is written as
        /// 1 or 0, the form Read(true) compares against.
        /// </summary>
        public bool SetPriv(int uid, bool isAdmin, bool isDisable)
        {

            int disable = Convert.ToInt32(isDisable);
            string sql1 = "UPDATE DbUser SET isAdmin=" + isAdmin.ToString() +
                ", isDisable=" + disable.ToString() +
                " WHERE id= " + uid.ToString() + ";";

            return Convert.ToBoolean(datasource.ExecSql( sql1));
        }//End SetPriv()


        public DataTable Employees()
        {
            string sql1 = "SELECT uname, id FROM DbUser ORDER BY uname;";
            return datasource.GetData( sql1);
        }//End Employees

        //*************************
        //return true if user is
        //admin
        public bool IsUserAdmin(int uid)
        {
            bool output = false;
            string sql1 = "SELECT isAdmin FROM DbUser WHERE id="+ uid.ToString()+ ";";
            // Any exception, or a null result, gives false.
            try
            {
                output = Convert.ToBoolean(datasource.ExecScalar(sql1));
            }
            catch
            {
             }

            return output;
        }//End IsUserAdmin
    }//end User class
}//end Lending namespace
