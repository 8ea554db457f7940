// Stand-in for the updater program that an application package holds (AppUpdater/<APPNAME>.exe),
// which the program starts after unpacking an application update with the arguments
// "<program path>" <package file name>. The real updater is the maker's and replaces the program's
// files; this one only notes its start in AppUpdater.log beside itself and ends.
using System;
using System.IO;

class AppUpdater
{
    static void Main(string[] args)
    {
        string log = Path.Combine(Path.GetDirectoryName(typeof(AppUpdater).Assembly.Location), "AppUpdater.log");
        File.AppendAllText(log, DateTime.Now + " update of " + string.Join(" from ", args) + Environment.NewLine);
    }
}
