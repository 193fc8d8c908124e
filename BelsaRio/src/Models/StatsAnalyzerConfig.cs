/*
 * Keeps the application's settings as named values under a per-user registry subkey beneath
 * HKCU\SOFTWARE\Fenbedex Radar, and exposes each one as a static property whose getter falls back
 * to a default when the value is absent. Every read or write opens the subkey, touches one value
 * and closes it again, so no key handle is held between calls. Typed helper pairs decide the
 * stored form: integers as DWORDs, booleans as the CodeStrings true/false strings, dates as XML
 * round-trip strings and byte lists as binary. A one-time migration finds the newest user
 * configuration file under the local application data folder, copies its recognised settings into
 * these properties and then sets the ConfigurationMigrated flag, so later calls return at once.
 * GetHttpProxy reads the stored proxy values and builds a WebProxy from them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Xml;
using static BelsaRio.Core.HRLog;
using BelsaRio.StatsAnalyzer.Internationalization;
using Microsoft.Win32;

namespace BelsaRio.Models
{
    /// <summary>
    /// The settings themselves are static and live in the registry. An instance is needed only to
    /// call MigrateSettingsFromConfig and the instance helpers it uses.
    /// </summary>
    public class StatsAnalyzerConfig
    {
        /// <summary>
        /// Runs once, before the type is first used. Its body only enters the Log.InfoCall scope
        /// and leaves it again; it sets no state.
        /// </summary>
        static StatsAnalyzerConfig()
        {
            using (Log.InfoCall())
            {
            }
        }

        #region Load From old config file

        /// <summary>
        /// Reads an XML configuration file into a name-to-text dictionary taken from the children
        /// of the first node matching the XPath rootNode. LoadSettingsFromConfig uses it to pull
        /// the settings section out of a user config file.
        /// </summary>
        private Dictionary<string,string> LoadNodes(string configFile, string rootNode)
        {
            using (Log.InfoCall())
            {
                // Keys compare without case under the current culture. A second child whose name
                // attribute equals an earlier one apart from case makes Add throw.
                Dictionary<string, string> dicItems = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
                ConfigXmlDocument configDoc = new ConfigXmlDocument();
                configDoc.Load(configFile);

                // When the path matches nothing, an empty dictionary is returned.
                // LoadSettingsFromConfig relies on that Count of zero to try its fallback section.
                if (configDoc.SelectNodes(rootNode).Count == 0)
                {
                    return dicItems;
                }

                // Only the first matching node is read. Each child gives its name attribute as the
                // key and its whole inner text as the value.
                foreach (XmlNode configNode in configDoc.SelectNodes(rootNode)[0].ChildNodes)
                {
                    string sName = configNode.Attributes[CodeStrings.HARD_name].Value;
                    string sValue = configNode.InnerText;
                    // Children whose name attribute is empty are skipped, not stored.
                    if (!String.IsNullOrEmpty(sName))
                    {
                        dicItems.Add(sName, sValue);
                    }
                }
                return dicItems;
            }
        }

        /// <summary>
        /// Returns the path of the most recently written file matching the user-config pattern
        /// anywhere under LocalApplicationData\productHeader. Returns null when that folder does
        /// not exist.
        /// </summary>
        private string GetLatestUserConfig(string productHeader)
        {
            using (Log.InfoCall())
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productHeader);
                if (!Directory.Exists(path))
                {
                    return null;
                }

                // SearchOption.AllDirectories makes the search cover every nested subfolder under
                // the product folder, not only its top level.
                string[] settingFiles = Directory.GetFiles(path, CodeStrings.HARD_UserDotConfig, SearchOption.AllDirectories);
                string configPath = string.Empty;
                DateTime dateModified = DateTime.MinValue;
                // Keeps the file with the greatest LastWriteTime. For example, with files written
                // at 10:00 and 11:00 the 11:00 one wins. On equal times the file found first is
                // kept, because the test is strictly greater.
                foreach (string fileName in settingFiles)
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    if (fileInfo.LastWriteTime > dateModified)
                    {
                        configPath = fileName;
                        dateModified = fileInfo.LastWriteTime;
                    }
                }
                // When the folder exists but holds no matching file, this is string.Empty rather
                // than null. The caller treats both the same way.
                return configPath;
            }
        }

        /// <summary>
        /// Locates the newest user config and returns its settings dictionary. Returns null when no
        /// file is found, and an empty dictionary when neither known section holds any entries.
        /// </summary>
        private Dictionary<string, string> LoadSettingsFromConfig()
        {
            string latestConfig = GetLatestUserConfig("BelsaRio");
            if (string.IsNullOrEmpty(latestConfig))
            {
                return null;
            }

            Dictionary<string, string> dicSettings = null;

            // The section under the BelsaRio settings path is tried first. The WindowsApplication1
            // path below is used only if the first yields no entries.
            dicSettings = LoadNodes(latestConfig, "configuration/userSettings/BelsaRio.Properties.Settings");
            if (dicSettings.Count == 0)
            {
                dicSettings = LoadNodes(latestConfig, "configuration/userSettings/WindowsApplication1.Properties.Settings");
            }
            if (dicSettings.Count == 0)
            {
                // Only logs. The empty dictionary is still returned, so the migration finds
                // nothing to copy and still marks itself done.
                Log.Error("Configuration file problem.  Unable to proceed.");
            }
            return dicSettings;
        }

        #endregion

        /// <summary>
        /// Path relative to HKEY_CURRENT_USER; GetStatAnalyerKey opens or creates it there.
        /// </summary>
        private static string FenbedexRadarKeyName()
        {
            return @"SOFTWARE\Fenbedex Radar";
        }

        /// <summary>
        /// Opens, creating if needed, HKCU\SOFTWARE\Fenbedex Radar and the StatsAnalyzer subkey
        /// beneath it. The parent is closed here. The returned subkey is owned by the caller, which
        /// must close it.
        /// </summary>
        private static RegistryKey GetStatAnalyerKey()
        {
            string fenbedexradarkey = FenbedexRadarKeyName();
            RegistryKey HRKey = Registry.CurrentUser.CreateSubKey(fenbedexradarkey);
            //do not dispose
            RegistryKey sk = HRKey.CreateSubKey(CodeStrings.HARD_StatsAnalyzer);
            HRKey.Close();
            return sk;
        }

        /// <summary>
        /// Missing values yield defaultValue. Each call opens and closes its own subkey handle.
        /// </summary>
        private static string GetStringValue(string valueName, string defaultValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            string sVal = (string)HRKey.GetValue(valueName, defaultValue);
            HRKey.Close();
            return sVal;
        }

        private static void SetStringValue(string valueName, string sValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            HRKey.SetValue(valueName, sValue);
            HRKey.Close();
        }

        /// <summary>
        /// Integers are stored as registry DWORDs by SetIntValue. When the value is missing, the
        /// boxed default is returned, so the cast holds.
        /// </summary>
        public static int GetIntValue(string valueName, int defaultValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            int iVal = (int)HRKey.GetValue(valueName, defaultValue);
            HRKey.Close();
            return iVal;
        }

        private static void SetIntValue(string valueName, int iValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            HRKey.SetValue(valueName, iValue);
            HRKey.Close();
        }

        /// <summary>
        /// Reads a binary value into a new list of bytes. A missing value gives an empty list,
        /// never null.
        /// </summary>
        private static List<byte> GetDataValue(string valueName)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            byte[] value = (byte[])HRKey.GetValue(valueName);
            List<byte> bytes = new List<byte>();
            HRKey.Close();
            if (value == null)
            {
                return bytes;
            }
            for (int i = 0; i < value.Length; ++i)
            {
                bytes.Add(value[i]);
            }
            return bytes;
        }

        /// <summary>
        /// The list is written as a byte array, which the registry stores as a binary value.
        /// </summary>
        private static void SetDataValue(string valueName, List<byte> dValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            HRKey.SetValue(valueName, dValue.ToArray());
            HRKey.Close();
        }

        /// <summary>
        /// Dates are stored as strings. A missing or empty value returns defaultValue; otherwise
        /// the text is parsed in the form SetDateTimeValue writes.
        /// </summary>
        private static DateTime GetDateTimeValue(string valueName, DateTime defaultValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            DateTime retValue = DateTime.MinValue;
            string rawValue = (string)HRKey.GetValue(valueName, string.Empty);
            if (string.IsNullOrEmpty(rawValue))
            {
                retValue = defaultValue;
            }
            else
            {
                // RoundtripKind keeps DateTimeKind. A UTC value written with a trailing Z reads
                // back as UTC, and a local value written with its offset reads back as local time.
                retValue = XmlConvert.ToDateTime(rawValue, XmlDateTimeSerializationMode.RoundtripKind);
            }
            HRKey.Close();
            return retValue;
        }

        private static void SetDateTimeValue(string valueName, DateTime dtValue)
        {
            RegistryKey HRKey = GetStatAnalyerKey();
            // Same XmlConvert round-trip form that GetDateTimeValue parses, so a stored date and
            // its Kind survive the trip.
            string sValue = XmlConvert.ToString(dtValue, XmlDateTimeSerializationMode.RoundtripKind);
            HRKey.SetValue(valueName, sValue);
            HRKey.Close();
        }

        /// <summary>
        /// Booleans are kept as strings. The default is turned into the matching string first, so a
        /// missing value goes through the same comparison as a stored one.
        /// </summary>
        private static bool GetBoolStrValue(string valueName, bool defaultValue)
        {
            string defaultStr = CodeStrings.HARD_False;
            if (defaultValue)
            {
                defaultStr = CodeStrings.HARD_True;
            }
            else
            {
                defaultStr = CodeStrings.HARD_False;
            }
            // Only a stored string equal to HARD_False under a case-sensitive comparison gives
            // false. Any other text, including one that differs only in case, gives true.
            if (string.Compare(GetStringValue(valueName, defaultStr), CodeStrings.HARD_False) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the CodeStrings true or false text, not a DWORD. This is why GetHttpProxy
        /// converts the raw ProxyEnabled value instead of reading an integer.
        /// </summary>
        private static void SetBoolStrValue(string valueName, bool bValue)
        {
            if (bValue)
            {
                SetStringValue(valueName, CodeStrings.HARD_True);
            }
            else
            {
                SetStringValue(valueName, CodeStrings.HARD_False);
            }
        }

        /// <summary>
        /// Case-insensitive match against HARD_True; anything else, including null, is false.
        /// </summary>
        private bool StrToBoolean(string str)
        {
            return (string.Compare(str, CodeStrings.HARD_True, true) == 0);
        }

        /// <summary>
        /// Maps a legacy setting string to a Parity value. Matching is exact and case-sensitive,
        /// and a null str throws on the first Equals.
        /// </summary>
        private Parity StrToParity(string str)
        {
            if (str.Equals(CodeStrings.HARD_Even))
                return Parity.Even;

            if (str.Equals(CodeStrings.HARD_None))
                return Parity.None;

            if (str.Equals(CodeStrings.HARD_Odd))
                return Parity.Odd;

            if (str.Equals(CodeStrings.HARD_Mark))
                return Parity.Mark;

            if (str.Equals(CodeStrings.HARD_Space))
                return Parity.Space;

            // Text that matches no known name becomes Parity.None.
            return Parity.None;
        }

        /// <summary>
        /// Same exact matching as StrToParity; text that matches no known name becomes
        /// StopBits.None.
        /// </summary>
        private StopBits StrToStopBits(string str)
        {
            if (str.Equals(CodeStrings.HARD_None))
                return StopBits.None;

            if (str.Equals(CodeStrings.HARD_One))
                return StopBits.One;

            if (str.Equals(CodeStrings.HARD_OnePointFive))
                return StopBits.OnePointFive;

            if (str.Equals(CodeStrings.HARD_Two))
                return StopBits.Two;

            return StopBits.None;
        }

        /// <summary>
        /// Copies settings from the newest legacy user config into the registry properties, once
        /// per user. The static setters write each value as it is matched.
        /// </summary>
        public void MigrateSettingsFromConfig()
        {
            // Once the flag is set in the registry, every later call, in any run, returns here at
            // once.
            if (ConfigurationMigrated)
            {
                return;
            }
            Dictionary<string, string> dicSettings = LoadSettingsFromConfig();
            // With no config file to read, the flag is still set, so the search is not repeated.
            if (dicSettings == null)
            {
                ConfigurationMigrated = true;
                return;
            }

            foreach (KeyValuePair<string, string> setting in dicSettings)
            {
                // Matching uses the lower-cased key with exact Equals, so a CodeStrings constant
                // matches only if it equals that lower-cased form. Keys that match no branch are
                // ignored.
                string newKey = setting.Key.ToLower();
                if (newKey.Equals(CodeStrings.HARD_Portname))
                {
                    PortName = setting.Value;
                }
                else if (newKey.Equals(CodeStrings.HARD_Baudrate))
                {
                    // Convert.ToInt32 throws on text that is not a number. The loop then stops
                    // with ConfigurationMigrated still false, and settings copied before the throw
                    // stay written, so the next call repeats the migration.
                    BaudRate = Convert.ToInt32(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_Databits))
                {
                    DataBits = Convert.ToInt32(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_Parity))
                {
                    Parity = StrToParity(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_Stopbits))
                {
                    StopBits = StrToStopBits(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_ActivationKey))
                {
                    ActivationKey = setting.Value;
                }
                else if (newKey.Equals(CodeStrings.HARD_TrialStartDate))
                {
                    // Convert.ToDateTime parses with the current culture, so the text must be in
                    // that culture's date format.
                    TrialStartDate = Convert.ToDateTime(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_TrialStartDateSaved))
                {
                    TrialStartDateSaved = Convert.ToBoolean(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_TrialOverMsgShown))
                {
                    TrialOverMsgShown = Convert.ToBoolean(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_License))
                {
                    License = Convert.ToBoolean(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_UserBaud))
                {
                    UserBaud = Convert.ToInt32(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_UserBits))
                {
                    UserBits = Convert.ToInt32(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_UserParity))
                {
                    UserParity = StrToParity(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_UserConnectionFirst))
                {
                    UserConnectionFirst = Convert.ToBoolean(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_WirelessConnection))
                {
                    WirelessConnection = Convert.ToBoolean(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_PagesPerRead))
                {
                    PagesPerRead = Convert.ToInt32(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_CommTimeoutMs))
                {
                    CommTimeoutMs = Convert.ToInt32(setting.Value);
                }
                else if (newKey.Equals(CodeStrings.HARD_DBFolder))
                {
                    DBFolder = setting.Value;
                }
                else if (newKey.Equals(CodeStrings.HARD_ShowsPonSetup))
                {
                    ShowSPonSetup = Convert.ToBoolean(setting.Value);
                }
            }
            // Set only after every entry has been handled without an exception.
            ConfigurationMigrated = true;
        }

        /// <summary>
        /// Flag read and written by MigrateSettingsFromConfig; defaults to false on a fresh key.
        /// </summary>
        public static Boolean ConfigurationMigrated
        {
            get { return GetBoolStrValue(CodeStrings.HARD_ConfigurationMigrated, false); }
            set { SetBoolStrValue(CodeStrings.HARD_ConfigurationMigrated, value); }
        }
        public static string PortName
        {
            get { return GetStringValue(CodeStrings.HARD_PortName1, CodeStrings.HARD_COM1); }
            set { SetStringValue(CodeStrings.HARD_PortName1, value); }
        }
        public static int BaudRate
        {
            get { return GetIntValue(CodeStrings.HARD_BaudRate1, 115200); }
            set { SetIntValue(CodeStrings.HARD_BaudRate1, value); }
        }
        public static int DataBits
        {
            get { return GetIntValue(CodeStrings.HARD_DataBits1, 8); }
            set { SetIntValue(CodeStrings.HARD_DataBits1, value); }
        }
        /// <summary>
        /// Stored as the enum's integer. The default 0 is Parity.None.
        /// </summary>
        public static Parity Parity
        {
            get { return (Parity)GetIntValue(CodeStrings.HARD_Parity1, 0); }
            set { SetIntValue(CodeStrings.HARD_Parity1, (int)value); }
        }
        /// <summary>
        /// Default 1 is StopBits.One.
        /// </summary>
        public static StopBits StopBits
        {
            get { return (StopBits)GetIntValue(CodeStrings.HARD_StopBits1, 1); }
            set { SetIntValue(CodeStrings.HARD_StopBits1, (int)value); }
        }
        public static string ActivationKey
        {
            get { return GetStringValue(CodeStrings.HARD_ActivationKey1, string.Empty); }
            set { SetStringValue(CodeStrings.HARD_ActivationKey1, value); }
        }
        /// <summary>
        /// DateTime.MinValue is returned until a trial start date has been saved.
        /// </summary>
        public static DateTime TrialStartDate
        {
            get { return GetDateTimeValue(CodeStrings.HARD_TrialStartDate1, DateTime.MinValue); }
            set { SetDateTimeValue(CodeStrings.HARD_TrialStartDate1, value); }
        }
        public static bool TrialStartDateSaved
        {
            get { return GetBoolStrValue(CodeStrings.HARD_TrialStartDateSaved1, false); }
            set { SetBoolStrValue(CodeStrings.HARD_TrialStartDateSaved1, value); }
        }
        public static bool TrialOverMsgShown
        {
            get { return GetBoolStrValue(CodeStrings.HARD_TrialOverMsgShown1, false); }
            set { SetBoolStrValue(CodeStrings.HARD_TrialOverMsgShown1, value); }
        }
        public static bool License
        {
            get { return GetBoolStrValue(CodeStrings.HARD_License1, false); }
            set { SetBoolStrValue(CodeStrings.HARD_License1, value); }
        }
        public static int UserBaud
        {
            get { return GetIntValue(CodeStrings.HARD_UserBaud1, 115200); }
            set { SetIntValue(CodeStrings.HARD_UserBaud1, value); }
        }
        public static int UserBits
        {
            get { return GetIntValue(CodeStrings.HARD_UserBits1, 8); }
            set { SetIntValue(CodeStrings.HARD_UserBits1, value); }
        }
        public static Parity UserParity
        {
            get { return (Parity)GetIntValue(CodeStrings.HARD_UserParity1, 0); }
            set { SetIntValue(CodeStrings.HARD_UserParity1, (int)value); }
        }
        public static bool UserConnectionFirst
        {
            get { return GetBoolStrValue(CodeStrings.HARD_UserConnectionFirst1, false); }
            set { SetBoolStrValue(CodeStrings.HARD_UserConnectionFirst1, value); }
        }
        public static bool WirelessConnection
        {
            get { return GetBoolStrValue(CodeStrings.HARD_WirelessConnection1, false); }
            set { SetBoolStrValue(CodeStrings.HARD_WirelessConnection1, value); }
        }
        /// <summary>
        /// Default 10 when nothing is stored.
        /// </summary>
        public static int PagesPerRead
        {
            get { return GetIntValue(CodeStrings.HARD_PagesPerRead1, 10); }
            set { SetIntValue(CodeStrings.HARD_PagesPerRead1, value); }
        }
        /// <summary>
        /// Default 6000 when nothing is stored.
        /// </summary>
        public static int CommTimeoutMs
        {
            get { return GetIntValue(CodeStrings.HARD_CommTimeoutMs1, 6000); }
            set { SetIntValue(CodeStrings.HARD_CommTimeoutMs1, value); }
        }
        public static string DBFolder
        {
            get { return GetStringValue(CodeStrings.HARD_DBFolder1, string.Empty); }
            set { SetStringValue(CodeStrings.HARD_DBFolder1, value); }
        }
        public static bool ShowSPonSetup
        {
            get { return GetBoolStrValue(CodeStrings.HARD_ShowSPOnSetup1, false); }
            set { SetBoolStrValue(CodeStrings.HARD_ShowSPOnSetup1, value); }
        }
        /// <summary>
        /// Written as a string by SetBoolStrValue. GetHttpProxy reads the same registry value
        /// directly.
        /// </summary>
        public static bool ProxyEnabled
        {
            get { return GetBoolStrValue(CodeStrings.HARD_ProxyEnabled, false); }
            set { SetBoolStrValue(CodeStrings.HARD_ProxyEnabled, value); }
        }
        public static string ProxyAddress
        {
            get { return GetStringValue(CodeStrings.HARD_ProxyAddress, string.Empty); }
            set { SetStringValue(CodeStrings.HARD_ProxyAddress, value); }
        }
        /// <summary>
        /// Default 0 when nothing is stored; also the value GetHttpProxy gets for a missing port.
        /// </summary>
        public static int ProxyPort
        {
            get { return GetIntValue(CodeStrings.HARD_ProxyPort, 0); }
            set { SetIntValue(CodeStrings.HARD_ProxyPort, value); }
        }

        /// <summary>
        /// Returns a WebProxy built from the stored address and port using the current user's
        /// default credentials. Returns null when the proxy is disabled or the address and port
        /// cannot form a proxy.
        /// </summary>
        public static WebProxy GetHttpProxy()
        {
            using (Log.InfoCall())
            {
                WebProxy proxy = null;
                RegistryKey HRKey = GetStatAnalyerKey();
                // Reads the raw value rather than going through ProxyEnabled. Convert.ToBoolean
                // gives false for a missing value (null), and parses stored text such as "True"
                // without regard to case.
                if (Convert.ToBoolean(HRKey.GetValue(CodeStrings.HARD_ProxyEnabled)))
                {
                    string proxyAddress = Convert.ToString(HRKey.GetValue(CodeStrings.HARD_ProxyAddress));
                    // A missing address converts to an empty string and a missing port to 0.
                    int proxyPort = Convert.ToInt32(HRKey.GetValue(CodeStrings.HARD_ProxyPort));
                    try
                    {
                        // The constructor builds an http URI from address and port. If that
                        // throws, the error is logged and null is returned.
                        proxy = new WebProxy(proxyAddress, proxyPort);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                        proxy = null;
                        return proxy;
                    }
                    try
                    {
                        // A failure here is logged and the proxy is still returned, without
                        // credentials.
                        proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
                return proxy;
            }
        }

        /// <summary>
        /// Falls back to HARD_EnglishUS when no language has been chosen.
        /// </summary>
        public static string LanguageSelection
        {
            get { return GetStringValue(CodeStrings.HARD_LanguageSelection, CodeStrings.HARD_EnglishUS); }
            set { SetStringValue(CodeStrings.HARD_LanguageSelection, value); }
        }
        public static int TallyMinSpeedBin
        {
            get { return GetIntValue(CodeStrings.HARD_TallyMinSpeed, 30); }
            set { SetIntValue(CodeStrings.HARD_TallyMinSpeed, value); }
        }

        public static int ExcelSummarySpeedBins
        {
            get { return GetIntValue(CodeStrings.HARD_ExcelSpeedBins, 5); }
            set { SetIntValue(CodeStrings.HARD_ExcelSpeedBins, value); }
        }

        public static int ExcelSummaryMinBin
        {
            get { return GetIntValue(CodeStrings.HARD_ExcelMinBin, 15); }
            set { SetIntValue(CodeStrings.HARD_ExcelMinBin, value); }
        }

        public static int ExcelSummaryMaxBin
        {
            get { return GetIntValue(CodeStrings.HARD_ExcelMaxBin, 100); }
            set { SetIntValue(CodeStrings.HARD_ExcelMaxBin, value); }
        }

        public static int PeakTimeInterval
        {
            get { return GetIntValue(CodeStrings.HARD_PeakTimeInterval, 60); }
            set { SetIntValue(CodeStrings.HARD_PeakTimeInterval, value); }
        }

        public static int ExcelSummaryInterval
        {
            get { return GetIntValue(CodeStrings.HARD_ExcelSummaryInterval, 60); }
            set { SetIntValue(CodeStrings.HARD_ExcelSummaryInterval, value); }
        }

        public static int ExcelPacelSpeedInterval
        {
            get { return GetIntValue(CodeStrings.HARD_ExcelPacelSpeedInterval, 10); }
            set { SetIntValue(CodeStrings.HARD_ExcelPacelSpeedInterval, value); }
        }

        /// <summary>
        /// Defaults to true, unlike most flags here, which default to false.
        /// </summary>
        public static bool ExcelReportRebinEn
        {
            get { return GetBoolStrValue(CodeStrings.HARD_ExcelReportRebinEn, true); }
            set { SetBoolStrValue(CodeStrings.HARD_ExcelReportRebinEn, value); }
        }

        public static string DataDir
        {
            get { return GetStringValue(CodeStrings.HARD_DataDir, string.Empty); }
            set { SetStringValue(CodeStrings.HARD_DataDir, value); }
        }

        public static bool IncludeRawDataInExcelExport
        {
            get { return GetBoolStrValue(CodeStrings.HARD_IncludeRawDataInExcelExport, false); }
            set { SetBoolStrValue(CodeStrings.HARD_IncludeRawDataInExcelExport, value); }
        }

        public static bool RemoveStars
        {
            get { return GetBoolStrValue(CodeStrings.HARD_RemoveStars, false); }
            set { SetBoolStrValue(CodeStrings.HARD_RemoveStars, value); }
        }

        public static bool IncludeSequenceNumbersInRaw
        {
            get { return GetBoolStrValue(CodeStrings.HARD_SequenceNumbersInRaw, false); }
            set { SetBoolStrValue(CodeStrings.HARD_SequenceNumbersInRaw, value); }
        }

        public static bool IncludeTallyInExcelExport
        {
            get { return GetBoolStrValue(CodeStrings.HARD_IncludeTallyInExcelExport, false); }
            set { SetBoolStrValue(CodeStrings.HARD_IncludeTallyInExcelExport, value); }
        }

        /// <summary>
        /// Defaults to true when nothing is stored.
        /// </summary>
        public static bool CheckForUpdates
        {
            get { return GetBoolStrValue(CodeStrings.HARD_CheckForUpdates, true); }
            set { SetBoolStrValue(CodeStrings.HARD_CheckForUpdates, value); }
        }

        /// <summary>
        /// The getter returns null when the value is missing, so callers can tell "never set" apart
        /// from an empty string.
        /// </summary>
        public static string LibVLCFolder
        {
            get { return GetStringValue(CodeStrings.HARD_libvlcFolder, null); }
            set { SetStringValue(CodeStrings.HARD_libvlcFolder, value); }
        }

        /// <summary>
        /// Stored as plain strings with a null default, like the other form entries below.
        /// </summary>
        public static string PlotPeakForm_Radar0
        {
            get { return GetStringValue(CodeStrings.HARD_PeakPlotForm_Radar0, null); }
            set { SetStringValue(CodeStrings.HARD_PeakPlotForm_Radar0, value); }
        }

        public static string PlotPeakForm_Radar1
        {
            get { return GetStringValue(CodeStrings.HARD_PeakPlotForm_Radar1, null); }
            set { SetStringValue(CodeStrings.HARD_PeakPlotForm_Radar1, value); }
        }

        public static string RTGDebugForm_Radar0
        {
            get { return GetStringValue(CodeStrings.HARD_RTGDebugForm_Radar0, null); }
            set { SetStringValue(CodeStrings.HARD_RTGDebugForm_Radar0, value); }
        }

        public static string RTGDebugForm_Radar1
        {
            get { return GetStringValue(CodeStrings.HARD_RTGDebugForm_Radar1, null); }
            set { SetStringValue(CodeStrings.HARD_RTGDebugForm_Radar1, value); }
        }

        /// <summary>
        /// Kept under the HARD_CustomExportMacro value name; defaults to 0.
        /// </summary>
        public static int CustomExportOption
        {
            get { return GetIntValue(CodeStrings.HARD_CustomExportMacro, 0); }
            set { SetIntValue(CodeStrings.HARD_CustomExportMacro, value); }
        }

        /// <summary>
        /// Where the radar discovery request goes: a multicast group, asked on every network
        /// interface, or one host (such as 127.0.0.1), asked once.
        /// </summary>
        public static string DiscoveryAddress
        {
            get { return GetStringValue("DiscoveryAddress", BelsaRio.StatsAnalyzer.HRDiscover.HRDISC_MCADDR); }
            set { SetStringValue("DiscoveryAddress", value); }
        }

        /// <summary>
        /// Stored under the literal name "DiscoveryPort", and falls back to HRDiscover.HRDISC_PORT
        /// when nothing is stored.
        /// </summary>
        public static int DiscoveryPort
        {
            get { return GetIntValue("DiscoveryPort", BelsaRio.StatsAnalyzer.HRDiscover.HRDISC_PORT); }
            set { SetIntValue("DiscoveryPort", value); }
        }
    }
}
