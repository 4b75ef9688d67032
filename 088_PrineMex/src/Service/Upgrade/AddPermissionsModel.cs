/*
 * Carries an identifier, a list of permission numbers and one integer array per action category
 * for the upgrade code that adds permissions. Each property reads and writes its field directly,
 * with no copying or validation, so the caller and this model share the same list and array
 * instances. Reference-typed members start null and Id starts at zero until set, so readers must
 * handle unset values.
 */
using System.Collections.Generic;

namespace Service.Upgrade
{
  public class AddPermissionsModel
  {
    private int id;
    /// <summary>
    /// A growable list, unlike the fixed-size arrays below, so entries can still be added after it
    /// is assigned.
    /// </summary>
    private List<int> permissions;
    /// <summary>
    /// From here on, each array holds integers for one named category; the class sets no rule on
    /// their content, order or duplicates.
    /// </summary>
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

    public AddPermissionsModel()
    {
    }

    public int Id
    {
      get
      {
        return this.id;
      }
      set
      {
        this.id = value;
      }
    }

    /// <summary>
    /// Returns the stored reference itself, so changing the returned list changes this model.
    /// </summary>
    public List<int> Permissions
    {
      get
      {
        return this.permissions;
      }
      set
      {
        this.permissions = value;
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

    /// <summary>
    /// GlobalTabs ends the set of category arrays, which matches the arrays in HandleWebrolesModel
    /// except that class's AgentRoles.
    /// </summary>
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
