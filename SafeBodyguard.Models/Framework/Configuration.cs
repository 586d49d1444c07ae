/*
 * Supplies database connection strings and handles a name/value configuration section. Create
 * parses the section into shared static settings, while both connection-string members fall back
 * to a constant default when no usable value exists.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;
using SafeBodyguard.Models.Information;

namespace SafeBodyguard.Models.Framework
{
    public class Configuration : IConfigurationSectionHandler
    {
        private const string COMPANY_NAME = "Contoso Software";

        private static NameValueCollection _settings;
        private static string _diskRoot;
        private static string _connectionString;

        public static string DataAccessConnectionString
        {
            get
            {
                if (_connectionString != null && _connectionString != string.Empty)
                    return _connectionString;
                else
                    return CommonInformation.CONFIG_DEFAULT_DATAACCESS;
            }
        }

        /// <summary>
        /// The configuration system calls this when the section is read. The parsed pairs go to the
        /// static field, and any failure leaves that field null. The method always returns null, so
        /// callers asking for the section get null.
        /// </summary>
        public Object Create(object parent, object configContext, XmlNode section)
        {
            try
            {
                NameValueSectionHandler handler = new NameValueSectionHandler();
                _settings = (NameValueCollection)handler.Create(parent, configContext, section);
            }
            catch
            {
                _settings = null;
            }
            return null;
        }

        //获取连接字符串
        public static string GetDataConnectionString(string path)
        {
            try
            {
                // Reading DBString runs CommonInformation's static initializers; if they throw,
                // the default string is returned instead.
                return CommonInformation.DBString;
            }
            catch (Exception)
            {
                return CommonInformation.CONFIG_DEFAULT_DATAACCESS;
            }
        }
    }
}
