/*
 * Writes timestamped log messages to text files under the local application data folder, in two
 * separate folders: one for application messages and one for firmware messages. Callers take the
 * shared instance and call AddMessageToLog or AddMessageToFirmwareLog. Both go through AddToLog,
 * which builds a header from the calling method found on the stack and passes the text to a writer
 * for its level. Each writer appends the message to a combined file and to a file for that level,
 * writing a banner first when a file is new. File names carry a time stamp fixed when the names
 * are generated, so the Reset methods start a fresh set of files.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace BraleZa
{
	/// <summary>
	/// Only INFO, WARNING and ERROR are distinct values, and every other member equals one of them,
	/// so comparisons and switch cases on the three base values also match the aliases.
	/// </summary>
	public enum LogType
	{
		INFO,
		WARNING,
		ERROR,
		// Names the other parts use, each written at the level it means.
		ConsoleDebugMode = INFO,
		ConsoleInfoMode = INFO,
		SYSTEM_EVENT = INFO,
		MESSAGE = INFO,
		Trace = INFO,
		Information = INFO,
		Info = INFO,
		INFO_MESSAGE = INFO,
		DEBUG_LOG = INFO,
		ConsoleErrorMode = ERROR,
		V_TIMEOUT = ERROR,
		Bug_Fix = ERROR,
		LOG_LEVEL_ERROR = ERROR,
		V_TCP_IP_ERROR = ERROR,
		LOG_ERROR = ERROR,
		ERROR_LOG = ERROR,
		Error = ERROR,
		/// <summary>
		/// DEBUG equals WARNING, so debug messages land in the warning files, not the info files.
		/// </summary>
		DEBUG = WARNING
	};
	public class VeldetroLogger
	{
		private static VeldetroLogger VeldetroLoggerInstance = null;
		/// <summary>
		/// Static lock that serialises refreshing LogTime and building and writing each message.
		/// </summary>
		private static object LogLock = new object();
		/// <summary>
		/// Stamp in the dd_MM_yyyy_HH_mm_ss format. It is used for file names when names are
		/// generated and is overwritten by every message for the message header.
		/// </summary>
		private string LogTime;
		public string LogPath;

		/// <summary>
		/// errLog, genLog and infoLog copy the application file names on each UpdateLogFileNames;
		/// the firmware names are not copied.
		/// </summary>
		public static string errLog;

		public static string genLog;

		public static string infoLog;

		private string LogFileName;
		private string InfoLogFileName;
		private string WarningLogFileName;
		public string ErrorLogFileName;

		public static string path;

		private string FirmwareLogPath;
		private string FirmwareLogFileName;
		private string FirmwareInfoLogFileName;
		private string FirmwareWarningLogFileName;
		private string FirmwareErrorLogFileName;

		/// <summary>
		/// Set together by AddToLog so that the writers pick the application or the firmware folder
		/// and file names.
		/// </summary>
		private bool IsApplicationLog;
		private bool IsFirmwareLog;

		public VeldetroLogger()
		{
			// The executing assembly must carry an AssemblyCompanyAttribute, because the cast
			// result's Company is read directly.
			LogPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" 
				+ ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), 
			    typeof(AssemblyCompanyAttribute))).Company + "\\FOILfastTTPrinter_AppLogs";

			if (!Directory.Exists(LogPath))
			{
				Directory.CreateDirectory(LogPath);
			}

			path = LogPath;

			// Sibling folder of the application logs, so both sets of files can use identical
			// names without clashing.
			FirmwareLogPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\"
				+ ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                typeof(AssemblyCompanyAttribute))).Company + "\\FOILfastTTPrinter_Logs";

			if (!Directory.Exists(FirmwareLogPath))
			{
				Directory.CreateDirectory(FirmwareLogPath);
			}

			// Each call takes its own stamp, so the application and firmware names can differ if
			// the second changes between them.
			UpdateLogFileNames();
			UpdateFirmwareLogFileNames();
		}

		private void UpdateLogTime()
		{
			lock (LogLock)
			{
				LogTime = DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss");
			}
		}

		private void UpdateLogFileNames()
		{
			UpdateLogTime();

			// All four names share one stamp and differ only by suffix, so the combined file and
			// each level file of one set sort together.
			LogFileName = "AlrezaLog_" + LogTime + ".log";
			InfoLogFileName = "AlrezaLog_" + LogTime + "_Info.log";
			WarningLogFileName = "AlrezaLog_" + LogTime + "_Warning.log";
			ErrorLogFileName = "AlrezaLog_" + LogTime + "_Error.log";

			genLog = LogFileName;
			infoLog = InfoLogFileName;
			errLog = ErrorLogFileName;
		}

		private void UpdateFirmwareLogFileNames()
		{
			UpdateLogTime();

			FirmwareLogFileName = "AlrezaLog_" + LogTime + ".log";
			FirmwareInfoLogFileName = "AlrezaLog_" + LogTime + "_Info.log";
			FirmwareWarningLogFileName = "AlrezaLog_" + LogTime + "_Warning.log";
			FirmwareErrorLogFileName = "AlrezaLog_" + LogTime + "_Error.log";
		}

		/// <summary>
		/// Writes the banner of a combined file. Frame 3 counts back through the level writer,
		/// AddToLog and the public AddMessage method, so the module named is that of the public
		/// entry point.
		/// </summary>
		private void CreateLogFiles(string CrntLogPath, string CrntLogFile)
		{
			string LogFilePath = CrntLogPath + "\\" + CrntLogFile;

			if (!Directory.Exists(CrntLogPath))
			{
				Directory.CreateDirectory(CrntLogPath);
			}

			// Each AppendAllText opens, creates if absent, writes and closes the file.
			File.AppendAllText(LogFilePath, "Created Log File: ");
			File.AppendAllText(LogFilePath, CrntLogFile);
			File.AppendAllText(LogFilePath, "\r\nApplication Name: ");
			File.AppendAllText(LogFilePath, AppDomain.CurrentDomain.FriendlyName);
			File.AppendAllText(LogFilePath, "\r\nModule Name: ");
			File.AppendAllText(LogFilePath, new StackTrace().GetFrame(3).GetMethod().Module.Name);
			File.AppendAllText(LogFilePath, "\r\n\r\n**********************************\r\n");
			File.AppendAllText(LogFilePath, "Alreza FOILfast TT Printer Log Messages\r\n");
			File.AppendAllText(LogFilePath, "**********************************\r\n\r\n");
		}

		/// <summary>
		/// Writes the banner of a level file. The file sits one call deeper than in CreateLogFiles,
		/// so frame 4 reaches the code that called the public AddMessage method.
		/// </summary>
		private void CreateLogFile(string CrntLogPath, string CrntLogFile, LogType Type)
		{
			string LogFilePath = CrntLogPath + "\\" + CrntLogFile;

			if (!Directory.Exists(CrntLogPath))
			{
				Directory.CreateDirectory(CrntLogPath);
			}

			File.AppendAllText(LogFilePath, "Created Log File: ");
			File.AppendAllText(LogFilePath, CrntLogFile);
			File.AppendAllText(LogFilePath, "\r\nApplication Name: ");
			File.AppendAllText(LogFilePath, AppDomain.CurrentDomain.FriendlyName);
			File.AppendAllText(LogFilePath, "\r\nModule Name: ");
			File.AppendAllText(LogFilePath, new StackTrace().GetFrame(4).GetMethod().Module.Name);
			File.AppendAllText(LogFilePath, "\r\n\r\n************************************************\r\n");

			File.AppendAllText(LogFilePath, "Alreza FOILfast TT Printer ");
			// Aliases hold the base values, so an alias such as V_TIMEOUT prints "Error ".
			if (Type == LogType.INFO)
			{
				File.AppendAllText(LogFilePath, "Info ");
			}
			else if (Type == LogType.WARNING)
			{
				File.AppendAllText(LogFilePath, "Warning ");
			}
			else if (Type == LogType.ERROR)
			{
				File.AppendAllText(LogFilePath, "Error ");
			}

			File.AppendAllText(LogFilePath, "Log Messages\r\n");
			File.AppendAllText(LogFilePath, "************************************************\r\n\r\n");
		}

		/// <summary>
		/// Frame 2 is the method that called AddMessageToLog or AddMessageToFirmwareLog. The header
		/// gives its module, the stamp, the level, then its full type name, method name and
		/// parameter types and names, for example "App.exe (stamp)====&gt;INFO", a line break,
		/// "Ns.Cls.Run( System.Int32 count )====&gt;text".
		/// </summary>
		private void AddToLog(LogType logType, string message, bool softwareLog)
		{
			string logMessage = null;

			// Refreshes the shared stamp so the header shows the time of this message.
			UpdateLogTime();

			lock (LogLock)
			{
				IsApplicationLog = softwareLog;
				IsFirmwareLog = !softwareLog;

				logMessage += new StackTrace().GetFrame(2).GetMethod().Module.Name;
				logMessage += " (" + LogTime + ")====>";

				// A value outside the three base levels adds no level word here, and below it is
				// handed to no writer.
				switch (logType)
				{
					case LogType.INFO:
						logMessage += "INFO\r\n";
						break;
					case LogType.WARNING:
						logMessage += "WARNING\r\n";
						break;
					case LogType.ERROR:
						logMessage += "ERROR\r\n";
						break;
				}

				logMessage += new StackTrace().GetFrame(2).GetMethod().DeclaringType.FullName + ".";
				logMessage += new StackTrace().GetFrame(2).GetMethod().Name + "( ";
				foreach (ParameterInfo param in new StackTrace().GetFrame(2).GetMethod().GetParameters())
				{
					logMessage += param.ParameterType + " " + param.Name + " ";
				}
				logMessage += ")====>";

				logMessage += message + "\r\n\r\n";

				switch (logType)
				{
					case LogType.INFO:
						AddToInfoLog(logMessage);
						break;
					case LogType.WARNING:
						AddToWarningLog(logMessage);
						break;
					case LogType.ERROR:
						AddToErrorLog(logMessage);
						break;
				}
			}
		}
		/// <summary>
		/// Combined file first, then the info file; each gets its banner before the first append.
		/// </summary>
		private void AddToInfoLog(string LogMessage)
		{
			string CrntLogPath = "";
			string CrntLogFile = "";
			string CrntInfoLogFile = "";

			if (IsApplicationLog == true)
			{
				CrntLogPath = LogPath;
				CrntLogFile = LogFileName;
				CrntInfoLogFile = InfoLogFileName;
			}
			else if (IsFirmwareLog == true)
			{
				CrntLogPath = FirmwareLogPath;
				CrntLogFile = FirmwareLogFileName;
				CrntInfoLogFile = FirmwareInfoLogFileName;
			}

			string CrntLogFilePath = CrntLogPath + "\\" + CrntLogFile;

			if (!File.Exists(CrntLogFilePath))
			{
				CreateLogFiles(CrntLogPath, CrntLogFile);
			}
			File.AppendAllText(CrntLogFilePath, LogMessage);

			CrntLogFilePath = CrntLogPath + "\\" + CrntInfoLogFile;
			if (!File.Exists(CrntLogFilePath))
			{
				CreateLogFile(CrntLogPath, CrntInfoLogFile, LogType.INFO);
			}
			File.AppendAllText(CrntLogFilePath, LogMessage);
		}
		/// <summary>
		/// Same steps as AddToInfoLog, writing to the warning file.
		/// </summary>
		private void AddToWarningLog(string LogMessage)
		{
			string CrntLogPath = "";
			string CrntLogFile = "";
			string CrntWarningLogFile = "";

			if (IsApplicationLog == true)
			{
				CrntLogPath = LogPath;
				CrntLogFile = LogFileName;
				CrntWarningLogFile = WarningLogFileName;
			}
			else if (IsFirmwareLog == true)
			{
				CrntLogPath = FirmwareLogPath;
				CrntLogFile = FirmwareLogFileName;
				CrntWarningLogFile = FirmwareWarningLogFileName;
			}

			string CrntLogFilePath = CrntLogPath + "\\" + CrntLogFile;

			if (!File.Exists(CrntLogFilePath))
			{
				CreateLogFiles(CrntLogPath, CrntLogFile);
			}
			File.AppendAllText(CrntLogFilePath, LogMessage);

			CrntLogFilePath = CrntLogPath + "\\" + CrntWarningLogFile;

			if (!File.Exists(CrntLogFilePath))
			{
				CreateLogFile(CrntLogPath, CrntWarningLogFile, LogType.WARNING);
			}
			File.AppendAllText(CrntLogFilePath, LogMessage);
		}
		/// <summary>
		/// Same steps as AddToInfoLog, writing to the error file.
		/// </summary>
		private void AddToErrorLog(string LogMessage)
		{
			string CrntLogPath = "";
			string CrntLogFile = "";
			string CrntErrorLogFile = "";

			if (IsApplicationLog == true)
			{
				CrntLogPath = LogPath;
				CrntLogFile = LogFileName;
				CrntErrorLogFile = ErrorLogFileName;
			}
			else if (IsFirmwareLog == true)
			{
				CrntLogPath = FirmwareLogPath;
				CrntLogFile = FirmwareLogFileName;
				CrntErrorLogFile = FirmwareErrorLogFileName;
			}

			string CrntLogFilePath = CrntLogPath + "\\" + CrntLogFile;

			if (!File.Exists(CrntLogFilePath))
			{
				CreateLogFiles(CrntLogPath, CrntLogFile);
			}
			File.AppendAllText(CrntLogFilePath, LogMessage);

			CrntLogFilePath = CrntLogPath + "\\" + CrntErrorLogFile;
			if (!File.Exists(CrntLogFilePath))
			{
				CreateLogFile(CrntLogPath, CrntErrorLogFile, LogType.ERROR);
			}
			File.AppendAllText(CrntLogFilePath, LogMessage);
		}

		/// <summary>
		/// Created on first access; the constructor makes both folders and the first set of names.
		/// </summary>
		public static VeldetroLogger Instance
		{
			get
			{
				if (VeldetroLoggerInstance == null)
				{
					VeldetroLoggerInstance = new VeldetroLogger();
				}

				return VeldetroLoggerInstance;
			}
		}

		/// <summary>
		/// Takes a new stamp for the application names only. The next message creates new files
		/// with banners and leaves earlier files as they are.
		/// </summary>
		public void ResetLogFiles()
		{
			UpdateLogFileNames();
		}
		/// <summary>
		/// Takes a new stamp for the firmware names only.
		/// </summary>
		public void ResetFirmwareLogFiles()
		{
			UpdateFirmwareLogFileNames();
		}

		/// <summary>
		/// Call this directly from the method being logged, since the stack frame counts in
		/// AddToLog and the banner writers depend on this depth.
		/// </summary>
		public void AddMessageToLog(LogType logType, string message)
		{
			AddToLog(logType, message, true);
		}
		public void AddMessageToFirmwareLog(LogType logType, string message)
		{
			AddToLog(logType, message, false);
		}
	}
}
