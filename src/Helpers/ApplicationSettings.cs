/*
 * Holds the tool's application settings and fills them in order when constructed: built-in
 * defaults first, then whatever LocalStorageController loads onto the instance, then lookup tables
 * built by scanning the assembly for types marked with TransactionDataAttribute,
 * ConnectorAttribute or ConStringAttribute, and finally the machine's IPv4 address. Each per-kind
 * dictionary maps an attribute's MappingName to that attribute. SpecialLoadDictionary maps the
 * same names to their types across all three kinds. Save hands the whole object back to
 * LocalStorageController for storage.
 */
using DataExtractionTool.Constants;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace DataExtractionTool.Helpers
{
    public class ApplicationSettings
    {

        public string IPAdress { get; set; }

        public string Name { get; set; }

        public string UniqueKey { get; set; }
        public string PathToDB { get; set; }

        public string Skin { get; set; }

        public int DBVersion { get; set; }

        [MailValidation(true, "Please fill in a host!")]
        public string Host { get; set; }
        [MailValidation(true, "Please fill in a host port!")]
        public int HostPort { get; set; }
        [MailValidation(true, "Please fill in an email address!")]
        public string EmailAddress { get; set; }
        [MailValidation(true, "Please fill in an email username!")]
        public string EmailUsername { get; set; }
        [MailValidation(true, "Please fill in an email password!")]
        public string EmailPassword { get; set; }
        public bool SSL { get; set; }
        public string MailTo { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public string PollingMailTo { get; set; }
        public string PollingSubject { get; set; }
        public string PollingBody { get; set; }

        public string PathSQLiteFiles { get; set; }

        public bool SendMailViaServer { get; set; }
        public string DbBackupLocation { get; set; }
        public string DownloadLocation { get; set; }
        public int RetryCountMail { get; set; }
        public string DatabaseDataLocation { get; set; }
        public string DatabaseLogLocation { get; set; }
        public TimeSpan TimeBetweenTasks { get; set; }
        public bool ExecuteAfterEachOther { get; set; }

        //Proxy stuff
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public bool ProxyAuth { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public bool PayrollEnabled { get; set; }

        public string FileBackupPath { get; set; }
        public string PayrollErrorPath { get; set; }
        /// <summary>
        /// Shared by all three attribute kinds, so a MappingName must be unique across transaction,
        /// connector and connection-string types, not only within one kind.
        /// </summary>
        [DatabaseIgnore]
        public Dictionary<string, Type> SpecialLoadDictionary { get; set;}

        [DatabaseIgnore]
        public Dictionary<string, TransactionDataAttribute> TransActionHandelers { get; set; }
        [DatabaseIgnore]
        public Dictionary<string, ConnectorAttribute> ConnectionsHandlers { get; set; }

        [DatabaseIgnore]
        public Dictionary<string, ConStringAttribute> ConnectionTypesHandlers { get; set; }


        /// <summary>
        /// The dictionaries are created first because GetAssemblyDic adds to them.
        /// </summary>
        public ApplicationSettings()
        {
            SpecialLoadDictionary = new Dictionary<string, Type>();
            TransActionHandelers = new Dictionary<string, TransactionDataAttribute>();
            ConnectionsHandlers = new Dictionary<string, ConnectorAttribute>();
            ConnectionTypesHandlers = new Dictionary<string, ConStringAttribute>();

            // These defaults are assigned before the load call, so any of them that the load sets
            // on this instance ends up with the loaded value.
            RetryCountMail = 5;
            Name = "Dev";
            TimeBetweenTasks = SettingsConstants.TimeBetweenExecutionTasks;
            ExecuteAfterEachOther = false;
            LocalStorageController.GetInstance().LoadApplicationSettings(this, true, 0);

            GetAssemblyDic();

            // Falls back to "?" when the host has no IPv4 address. When it has several, the loop
            // keeps overwriting, so the last one in AddressList wins.
            string IPAddress = "?";
            
            foreach (var IP in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
            {
                // AddressFamily.InterNetwork is IPv4, so IPv6 entries are skipped.
                if (IP.AddressFamily.ToString() == "InterNetwork")
                {
                    IPAddress = IP.ToString();
                }
            }
            IPAdress = IPAddress; 
        }

        /// <summary>
        /// Scans every type of the assembly returned by Assembly.GetCallingAssembly and registers
        /// those carrying one of the three attributes under the attribute's MappingName. The
        /// lookups pass inherit true, so a type that inherits the attribute from a base class can
        /// be registered as well.
        /// </summary>
        private void GetAssemblyDic()
        {
            foreach (Type type in Assembly.GetCallingAssembly().GetTypes())
            {

                bool isMappingClass = type.IsDefined(typeof(TransactionDataAttribute), true);
                bool isConnectionClass = type.IsDefined(typeof(ConnectorAttribute), true);
                bool isConnectionTypeClass = type.IsDefined(typeof(ConStringAttribute), true);

                // Because of the else-if chain, a type carrying more than one of the attributes is
                // registered only once: as a transaction mapping if it has that attribute,
                // otherwise as a connector.
                if (isMappingClass)
                {
                    TransactionDataAttribute attibute = (TransactionDataAttribute)type.GetCustomAttributes(typeof(TransactionDataAttribute), true).First();
                    // Dictionary.Add throws ArgumentException on a repeated key, which aborts the
                    // constructor; for example, two types both mapped as "Sql" stop construction.
                    SpecialLoadDictionary.Add(attibute.MappingName, type);
                    TransActionHandelers.Add(attibute.MappingName, attibute);
                }
                else if(isConnectionClass)
                {
                    ConnectorAttribute attibute = (ConnectorAttribute)type.GetCustomAttributes(typeof(ConnectorAttribute), true).First();
                    SpecialLoadDictionary.Add(attibute.MappingName, type);
                    ConnectionsHandlers.Add(attibute.MappingName, attibute);
                }
                else if (isConnectionTypeClass)
                {
                    ConStringAttribute attibute = (ConStringAttribute)type.GetCustomAttributes(typeof(ConStringAttribute), true).First();
                    SpecialLoadDictionary.Add(attibute.MappingName, type);
                    ConnectionTypesHandlers.Add(attibute.MappingName, attibute);
                }
            }
        }


        /// <summary>
        /// Persists the current property values through LocalStorageController; the constructor
        /// only loads, so changes are written only when this is called.
        /// </summary>
        public void Save()
        {
            LocalStorageController.GetInstance().SaveApplicationSettings(this);
        }

    }
}
