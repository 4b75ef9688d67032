/*
 * Bundles what upgrade code needs to handle web roles: a database connection, a table of roles, a
 * list of user names, and integer arrays for agent roles and each action category. The properties
 * pass their fields through unchanged. The class does not implement IDisposable, so the connection
 * and table it is given are never disposed here, and whoever supplies them manages their lifetime.
 * Its category arrays are the same as those in AddPermissionsModel, plus AgentRoles, but nothing
 * here copies values between the two.
 */
using System.Collections.Generic;
using System.Data;

namespace Service.Upgrade
{
  public class HandleWebrolesModel
  {
    /// <summary>
    /// Typed as IDbConnection so any ADO.NET provider's connection can be supplied; the model never
    /// opens or closes it.
    /// </summary>
    private IDbConnection upgradeSqlConnection;
    /// <summary>
    /// An untyped DataTable: whoever fills it decides the column names and types, and nothing here
    /// checks them.
    /// </summary>
    private DataTable webRoles;
    /// <summary>
    /// User names as plain strings; duplicates and null entries are not rejected.
    /// </summary>
    private List<string> webUsers;
    /// <summary>
    /// Starts null, and an unset array is different from an empty one, so check for null before
    /// iterating.
    /// </summary>
    private int[] agentRoles;
    private int[] viewBasicActions;
    private int[] viewAdvancedActions;
    private int[] rescanComputers;
    private int[] editData;
    private int[] editReports;
    private int[] addComments;
    private int[] addDocs;
    private int[] editConfiguration;
    private int[] editLicenses;
    private int[] wakeOnLan;
    private int[] executeDatabasescripts;
    private int[] deployment;
    private int[] globalTabs;

    public HandleWebrolesModel()
    {
    }

    public IDbConnection UpgradeSqlConnection
    {
      get
      {
        return this.upgradeSqlConnection;
      }
      set
      {
        this.upgradeSqlConnection = value;
      }
    }

    /// <summary>
    /// The public name is Webroles, with a lowercase r, while the field is webRoles; callers
    /// outside the class see only the property name.
    /// </summary>
    public DataTable Webroles
    {
      get
      {
        return this.webRoles;
      }
      set
      {
        this.webRoles = value;
      }
    }

    public List<string> WebUsers
    {
      get
      {
        return this.webUsers;
      }
      set
      {
        this.webUsers = value;
      }
    }

    public int[] AgentRoles
    {
      get
      {
        return this.agentRoles;
      }
      set
      {
        this.agentRoles = value;
      }
    }

    public int[] ViewBasicActions
    {
      get
      {
        return this.viewBasicActions;
      }
      set
      {
        this.viewBasicActions = value;
      }
    }

    public int[] ViewAdvancedActions
    {
      get
      {
        return this.viewAdvancedActions;
      }
      set
      {
        this.viewAdvancedActions = value;
      }
    }

    public int[] RescanComputers
    {
      get
      {
        return this.rescanComputers;
      }
      set
      {
        this.rescanComputers = value;
      }
    }

    public int[] EditData
    {
      get
      {
        return this.editData;
      }
      set
      {
        this.editData = value;
      }
    }

    public int[] EditReports
    {
      get
      {
        return this.editReports;
      }
      set
      {
        this.editReports = value;
      }
    }

    public int[] AddComments
    {
      get
      {
        return this.addComments;
      }
      set
      {
        this.addComments = value;
      }
    }

    public int[] AddDocs
    {
      get
      {
        return this.addDocs;
      }
      set
      {
        this.addDocs = value;
      }
    }

    public int[] EditConfiguration
    {
      get
      {
        return this.editConfiguration;
      }
      set
      {
        this.editConfiguration = value;
      }
    }

    public int[] EditLicenses
    {
      get
      {
        return this.editLicenses;
      }
      set
      {
        this.editLicenses = value;
      }
    }

    public int[] WakeOnLan
    {
      get
      {
        return this.wakeOnLan;
      }
      set
      {
        this.wakeOnLan = value;
      }
    }

    public int[] ExecuteDatabasescripts
    {
      get
      {
        return this.executeDatabasescripts;
      }
      set
      {
        this.executeDatabasescripts = value;
      }
    }

    public int[] Deployment
    {
      get
      {
        return this.deployment;
      }
      set
      {
        this.deployment = value;
      }
    }

    public int[] GlobalTabs
    {
      get
      {
        return this.globalTabs;
      }
      set
      {
        this.globalTabs = value;
      }
    }
  }
}
