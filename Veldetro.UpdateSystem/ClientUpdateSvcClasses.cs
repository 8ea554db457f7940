using System.ServiceProcess;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using Veldetro;
using Veldetro.UpdateSystem;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// This delegate gets called whenever checking for all new updates
    /// is carried out.
    /// </summary>
    /// <param name="NewUpdateCount">number of new updates found</param>
    public delegate void AutoUpdateCheckEvent(int NewUpdateCount);
}
