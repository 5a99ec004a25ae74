/*
 * Describes a session (role, client IP, user name, session id, connect time, authentication and
 * secure-connection flags) and persists it as an XML ticket file. SaveSimpleSessionTicket writes
 * the instance with XmlSerializer, and GetSimpleSessionInfo reads it back. The static helpers test
 * for the file and delete it by path. The session data lives in public fields, which XmlSerializer
 * writes as elements.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Security.Principal;
using System.IO;

namespace Belvelio.DataTypes
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class SimpleSessionInfo : GeneralData
    {
        #region Fields

        public int RoleId;
        public string ClientIPAddress = string.Empty;
        public string User_Name = string.Empty;
        public string Session_Id = string.Empty;
        public DateTime? Connected_From = null;

        #endregion

        public SimpleSessionInfo()
        { }

        /// <summary>
        /// Fills in a session for the running process: the user name of the current Windows
        /// identity, the given id and the current local time. Authentication starts as false.
        /// </summary>
        public SimpleSessionInfo(string Id):this()
        {
            User_Name = "";
            Session_Id = "";
            isAuthenticated = false;
            Connected_From = null;
            ClientIPAddress = "";
            User_Name = WindowsIdentity.GetCurrent().Name;
            Session_Id = Id;
            Connected_From = DateTime.Now;
        }

        public static SimpleSessionInfo GetSimpleSessionInfo(string fileName)
        {
            try
            {
                XmlSerializer xmlser = new XmlSerializer(typeof(SimpleSessionInfo));
                XmlTextReader reader = new XmlTextReader(fileName);
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched.
                reader.XmlResolver = null;
                // Any failure, such as a missing file or XML that does not match this type, is
                // caught and returned as null.
                SimpleSessionInfo ti = xmlser.Deserialize(reader) as SimpleSessionInfo;
                reader.Close();
                return ti;
                
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool isSessionTicketExists(string fileName)
        {
            if (File.Exists(fileName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void DeleteSessionTicket(string fileName)
        {
            File.Delete(fileName);
        }

        /// <summary>
        /// XmlTextWriter creates or overwrites the file at the given path. Failures in writing or
        /// serializing return false instead of throwing.
        /// </summary>
        public Boolean SaveSimpleSessionTicket(string fileName)
        {
            try
            {
                XmlSerializer xmlser = new XmlSerializer(typeof(SimpleSessionInfo));
                XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                xmlser.Serialize(writer, this);
                writer.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        
        public bool isAuthenticated;

        public bool IsSecureConnection;
    }
}
