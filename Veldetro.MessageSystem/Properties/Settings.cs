/*
 * One per-user bool for each message key, all starting as true. Every value is read and written
 * through the ApplicationSettingsBase indexer under a string key, and each key must match its
 * property name exactly. A value set through a property lives in memory on the shared instance
 * until Save is called on it. Reset, from the base class, brings every stored value back to its
 * True default.
 */
using System.Configuration;

namespace Veldetro.MessageSystem.Properties
{
    /// <summary>
    /// The on/off switch of each message, on until the user ticks "don't show again". User
    /// settings, so Save keeps them in the user's own config file across restarts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the type is first used, and wrapped by Synchronized so that reads and
        /// writes from several threads take a lock on the instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// All callers share this single instance, so a value set through it is seen everywhere at
        /// once, even before Save.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default is the string "True", converted to bool when no stored value exists. User
        /// scope is what allows a changed value to be written back by Save.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DotFail { get { return (bool)this["DotFail"]; } set { this["DotFail"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool HighTemperature { get { return (bool)this["HighTemperature"]; } set { this["HighTemperature"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoComm { get { return (bool)this["NoComm"]; } set { this["NoComm"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoFoil { get { return (bool)this["NoFoil"]; } set { this["NoFoil"] = value; } }

        /// <summary>
        /// The X, Z and Y stops are three independent keys. Their order here has no effect on
        /// lookup, and switching one off leaves the other two on.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoXStop { get { return (bool)this["NoXStop"]; } set { this["NoXStop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoZStop { get { return (bool)this["NoZStop"]; } set { this["NoZStop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoYStop { get { return (bool)this["NoYStop"]; } set { this["NoYStop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoPressure { get { return (bool)this["NoPressure"]; } set { this["NoPressure"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PressureBeforeExpected { get { return (bool)this["PressureBeforeExpected"]; } set { this["PressureBeforeExpected"] = value; } }

        /// <summary>
        /// Motor1HighCrnt and Motor2HighCrnt are stored apart, so each motor's message can be
        /// turned off by itself.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Motor1HighCrnt { get { return (bool)this["Motor1HighCrnt"]; } set { this["Motor1HighCrnt"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Motor2HighCrnt { get { return (bool)this["Motor2HighCrnt"]; } set { this["Motor2HighCrnt"] = value; } }

        /// <summary>
        /// Each axis timeout has a key of its own. Turning off ETATimeoutX leaves ETATimeoutY and
        /// ETATimeoutZ as they are.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ETATimeoutX { get { return (bool)this["ETATimeoutX"]; } set { this["ETATimeoutX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ETATimeoutY { get { return (bool)this["ETATimeoutY"]; } set { this["ETATimeoutY"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ETATimeoutZ { get { return (bool)this["ETATimeoutZ"]; } set { this["ETATimeoutZ"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UnexpectedPressure { get { return (bool)this["UnexpectedPressure"]; } set { this["UnexpectedPressure"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UnexpectedTemperature { get { return (bool)this["UnexpectedTemperature"]; } set { this["UnexpectedTemperature"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool MaxPressureReached { get { return (bool)this["MaxPressureReached"]; } set { this["MaxPressureReached"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateFirmware { get { return (bool)this["UpdateFirmware"]; } set { this["UpdateFirmware"] = value; } }

        /// <summary>
        /// NewTemplate, like every key here, starts at true no matter what was set before, until a
        /// stored value replaces the default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NewTemplate { get { return (bool)this["NewTemplate"]; } set { this["NewTemplate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DesignPrint { get { return (bool)this["DesignPrint"]; } set { this["DesignPrint"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveTemplate { get { return (bool)this["SaveTemplate"]; } set { this["SaveTemplate"] = value; } }

        /// <summary>
        /// SaveNewTemplate is separate from SaveTemplate, and SaveNewDesign from SaveDesign.
        /// Ticking "don't show again" on one of a pair leaves the other shown.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveNewTemplate { get { return (bool)this["SaveNewTemplate"]; } set { this["SaveNewTemplate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveDesign { get { return (bool)this["SaveDesign"]; } set { this["SaveDesign"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveNewDesign { get { return (bool)this["SaveNewDesign"]; } set { this["SaveNewDesign"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DeleteTemplate { get { return (bool)this["DeleteTemplate"]; } set { this["DeleteTemplate"] = value; } }

        /// <summary>
        /// Delete and DeleteTemplate are different keys, so each holds its own value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Delete { get { return (bool)this["Delete"]; } set { this["Delete"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CalibrationNeeded { get { return (bool)this["CalibrationNeeded"]; } set { this["CalibrationNeeded"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ReplaceTemplate { get { return (bool)this["ReplaceTemplate"]; } set { this["ReplaceTemplate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NameExists { get { return (bool)this["NameExists"]; } set { this["NameExists"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ExceedsDimension { get { return (bool)this["ExceedsDimension"]; } set { this["ExceedsDimension"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool InvalidEntry { get { return (bool)this["InvalidEntry"]; } set { this["InvalidEntry"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ChangeFoil { get { return (bool)this["ChangeFoil"]; } set { this["ChangeFoil"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NextLayer { get { return (bool)this["NextLayer"]; } set { this["NextLayer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PrintingDone { get { return (bool)this["PrintingDone"]; } set { this["PrintingDone"] = value; } }

        /// <summary>
        /// This bool is unrelated to the Resources.PlaceObject image of the same name. It belongs
        /// to a different class and only switches a message.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PlaceObject { get { return (bool)this["PlaceObject"]; } set { this["PlaceObject"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool InsertFoil { get { return (bool)this["InsertFoil"]; } set { this["InsertFoil"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ReadyForPrint { get { return (bool)this["ReadyForPrint"]; } set { this["ReadyForPrint"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UnknownPrintCommand { get { return (bool)this["UnknownPrintCommand"]; } set { this["UnknownPrintCommand"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ThermalHeadTooHot { get { return (bool)this["ThermalHeadTooHot"]; } set { this["ThermalHeadTooHot"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PrintBufferOverflow { get { return (bool)this["PrintBufferOverflow"]; } set { this["PrintBufferOverflow"] = value; } }

        /// <summary>
        /// FirmwareUpdated and FirmwareInstallError are separate keys, so hiding the success
        /// message does not hide the error one.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FirmwareUpdated { get { return (bool)this["FirmwareUpdated"]; } set { this["FirmwareUpdated"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FirmwareInstallError { get { return (bool)this["FirmwareInstallError"]; } set { this["FirmwareInstallError"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool InternalServerError { get { return (bool)this["InternalServerError"]; } set { this["InternalServerError"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateFilesCorrupted { get { return (bool)this["UpdateFilesCorrupted"]; } set { this["UpdateFilesCorrupted"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoInternetConnection { get { return (bool)this["NoInternetConnection"]; } set { this["NoInternetConnection"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ServiceRequestSent { get { return (bool)this["ServiceRequestSent"]; } set { this["ServiceRequestSent"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DesignAlreadyOpen { get { return (bool)this["DesignAlreadyOpen"]; } set { this["DesignAlreadyOpen"] = value; } }

        /// <summary>
        /// HeadError and HeadUp are stored apart, each with its own true default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool HeadError { get { return (bool)this["HeadError"]; } set { this["HeadError"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool HeadUp { get { return (bool)this["HeadUp"]; } set { this["HeadUp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool TorqueSensorError { get { return (bool)this["TorqueSensorError"]; } set { this["TorqueSensorError"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NoResponseSlaveProcessor { get { return (bool)this["NoResponseSlaveProcessor"]; } set { this["NoResponseSlaveProcessor"] = value; } }

        /// <summary>
        /// The combined key is independent of PlaceObject, InsertFoil and ReadyForPrint. Turning it
        /// off changes none of the three single keys, and turning them off does not change it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PLACEOBJECTINSERTFOILREADYFORPRINT { get { return (bool)this["PLACEOBJECTINSERTFOILREADYFORPRINT"]; } set { this["PLACEOBJECTINSERTFOILREADYFORPRINT"] = value; } }
    }
}
