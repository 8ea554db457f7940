// Stand-in for the maker's update server, which these machines don't have. It serves the update
// service of Veldetro.UpdateSystem (its contract: VeldetroUpdateSvcRef/Reference.cs) over
// wsHttpBinding without security, at the client endpoint address of the program's config file,
// which must be on this machine. Everything comes from and goes to one folder:
//   Firmware/<name>_<version>.<ext>    firmware files; the newest version is offered
//   Application/<name>_<version>.zip   application packages; the newest version is offered
//   Compatibility.csv                  rows "application version,firmware version"
//   ServiceRequests/<time>/            written: Request.txt and the two log archives of a request
// Usage: mono UpdateServer.exe <program config file> [folder, default Packages beside this program]
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Text.RegularExpressions;
using System.Threading;
using Veldetro.UpdateSystem.VeldetroUpdateSvcRef;

class UpdateService : IVeldetroUpdateService
{
    internal static string Folder;

    static void Log(string text)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + text);
    }

    /// <summary>Version numbers of a version string ("2.05", "1.0.0+abc"); none for no digits.</summary>
    static int[] Numbers(string version)
    {
        Match m = Regex.Match(version ?? "", @"^\s*\d+(\.\d+)*");
        return m.Success ? m.Value.Trim().Split('.').Select(int.Parse).ToArray() : new int[0];
    }

    static int Compare(string a, string b)
    {
        int[] x = Numbers(a), y = Numbers(b);
        for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
        {
            int c = (i < x.Length ? x[i] : 0).CompareTo(i < y.Length ? y[i] : 0);
            if (c != 0) return c;
        }
        return 0;
    }

    static string VersionOf(string file)
    {
        string name = Path.GetFileNameWithoutExtension(file);
        return name.Substring(name.LastIndexOf('_') + 1);
    }

    /// <summary>The file of the newest version in a subfolder, or null when it holds none.</summary>
    static string Newest(string kind)
    {
        string dir = Path.Combine(Folder, kind);
        string newest = null;
        foreach (string file in Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0])
        {
            if (newest == null || Compare(VersionOf(file), VersionOf(newest)) > 0) newest = file;
        }
        return newest;
    }

    static CheckUpdateResult Check(string kind, string current)
    {
        CheckUpdateResult result = new CheckUpdateResult();
        try
        {
            string newest = Newest(kind);
            result.Version = newest == null ? null : VersionOf(newest);
            result.IsNewUpdateAvailable = newest != null && Compare(result.Version, current) > 0;
            Log(kind + " check: client has " + current + ", newest is " + result.Version);
        }
        catch (Exception e)
        {
            Log(e.ToString());
            result.Result = SvcRequestResult.INTERNALSERVERERROR;
        }
        return result;
    }

    public bool IsConnected()
    {
        return true;
    }

    public CheckUpdateResult IsNewFirmwareUpdateAvailable(ClientSystemSpecifications Info)
    {
        return Check("Firmware", Info.FirmwareVersion);
    }

    public CheckUpdateResult IsNewApplicationUpdateAvailable(ClientSystemSpecifications Info)
    {
        return Check("Application", Info.ApplicationVersion);
    }

    public FirmwareUpdateStream GetFirmwareUpdateStream(ClientSystemSpecifications Info)
    {
        FirmwareUpdateStream result = new FirmwareUpdateStream();
        try
        {
            string newest = Newest("Firmware");
            if (newest != null)
            {
                result.FirmwareFile = Path.GetFileName(newest);
                result.FirmwareVersion = VersionOf(newest);
                result.FirmwareStream = File.ReadAllBytes(newest);
            }
            Log("Firmware sent to printer " + Info.FirmwareID + ": " + result.FirmwareFile);
        }
        catch (Exception e)
        {
            Log(e.ToString());
            result.Result = SvcRequestResult.INTERNALSERVERERROR;
        }
        return result;
    }

    public ApplicationUpdateStream GetAppUpdateStream(ClientSystemSpecifications Info)
    {
        ApplicationUpdateStream result = new ApplicationUpdateStream();
        try
        {
            string newest = Newest("Application");
            if (newest != null)
            {
                result.ApplicationFile = Path.GetFileName(newest);
                result.ApplicationVersion = VersionOf(newest);
                result.ApplicationStream = File.ReadAllBytes(newest);
            }
            Log("Application package sent: " + result.ApplicationFile);
        }
        catch (Exception e)
        {
            Log(e.ToString());
            result.Result = SvcRequestResult.INTERNALSERVERERROR;
        }
        return result;
    }

    public CompatibleFirmwareList GetCompatibleFirmwareList(ClientSystemSpecifications Info, string CrntSoftwareVersion)
    {
        CompatibleFirmwareList result = new CompatibleFirmwareList();
        try
        {
            string list = Path.Combine(Folder, "Compatibility.csv");
            result.FirmwareList = (File.Exists(list) ? File.ReadAllLines(list) : new string[0])
                .Select(line => line.Split(','))
                .Where(row => row.Length > 1 && Numbers(row[0]).Length > 0 && Compare(row[0], CrntSoftwareVersion) == 0)
                .Select(row => row[1].Trim()).ToArray();
            Log("Compatible firmware of " + CrntSoftwareVersion + ": " + string.Join(" ", result.FirmwareList));
        }
        catch (Exception e)
        {
            Log(e.ToString());
            result.Result = SvcRequestResult.INTERNALSERVERERROR;
        }
        return result;
    }

    public ServiceRequestResponse UploadRequestForService(ClientSystemSpecifications Info, ServiceRequestStream Request)
    {
        ServiceRequestResponse result = new ServiceRequestResponse();
        try
        {
            string dir = Path.Combine(Folder, "ServiceRequests", DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "Request.txt"), new[] {
                "Name: " + Request.Name, "Address: " + Request.Address, "Email: " + Request.Email,
                "Phone: " + Request.PhoneNumber, "Printer serial number: " + Request.PrinterSerialNumber,
                "Issue: " + Request.Issue, "Application: " + Info.ApplicationVersion, "OS: " + Info.OSVersion,
                "Firmware: " + Info.FirmwareVersion, "Firmware ID: " + Info.FirmwareID });
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(Request.SoftwareLogName)), Request.SoftwareLogStream);
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(Request.PrinterLogName)), Request.PrinterLogStream);
            Log("Service request stored in " + dir);
        }
        catch (Exception e)
        {
            Log(e.ToString());
            result.Result = SvcRequestResult.INTERNALSERVERERROR;
        }
        return result;
    }

    static void Main(string[] args)
    {
        ExeConfigurationFileMap map = new ExeConfigurationFileMap();
        map.ExeConfigFilename = args[0];
        Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        Uri address = ((ClientSection)config.GetSectionGroup("system.serviceModel").Sections["client"]).Endpoints[0].Address;
        if (!address.IsLoopback)
        {
            throw new ArgumentException("The update server stand-in serves this machine only, not " + address);
        }
        Folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages");

        WSHttpBinding binding = new WSHttpBinding(SecurityMode.None);
        ServiceHost host = new ServiceHost(typeof(UpdateService));
        CustomBinding loopbackOnly = new CustomBinding(binding);
        loopbackOnly.Elements.Find<HttpTransportBindingElement>().HostNameComparisonMode = HostNameComparisonMode.Exact;
        host.AddServiceEndpoint(typeof(IVeldetroUpdateService), loopbackOnly, address);
        host.Open();
        Log("Update server listening on " + address + ", folder " + Path.GetFullPath(Folder));
        Thread.Sleep(Timeout.Infinite);
    }
}
