/*
 * Holds the state of one software deployment as plain get and set pairs: the package, scan
 * configuration, time service, deployment logging, a WMI management class, and the target's name,
 * user and path. No setter checks its value, and every field stays null until set, so callers must
 * fill in whatever they later read.
 */
using PrineMex.BL;
using PrineMex.Domain.Deployment;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities;
using System.Management;
using PrineMex.Logging;
using PrineMex.Utilities.Strings;

internal sealed class DeploymentContext
{
    private DeploymentPackage _deploymentPackage;
    private IScanConfig _scanConfig;
    private IDateTimeService _dateTimeService;
    private DeploymentLogging _logging;
    /// <summary>
    /// The context stores the ManagementClass reference but never disposes it; whoever creates it
    /// keeps that duty.
    /// </summary>
    private ManagementClass _managementClass;
    /// <summary>
    /// Target name, user and path are independent strings; nothing here checks that they belong
    /// together.
    /// </summary>
    private string _targetName;
    private string _targetUser;
    private string _targetPath;

    public DeploymentPackage GetDeploymentPackage()
    {
        return _deploymentPackage;
    }

    public void SetDeploymentPackage(DeploymentPackage value)
    {
        _deploymentPackage = value;
    }

    public IScanConfig GetScanConfig()
    {
        return _scanConfig;
    }

    public void SetScanConfig(IScanConfig value)
    {
        _scanConfig = value;
    }

    public IDateTimeService GetDateTimeService()
    {
        return _dateTimeService;
    }

    public void SetDateTimeService(IDateTimeService value)
    {
        _dateTimeService = value;
    }

    public DeploymentLogging GetDeploymentLogging()
    {
        return _logging;
    }

    public void SetDeploymentLogging(DeploymentLogging value)
    {
        _logging = value;
    }

    public ManagementClass GetManagementClass()
    {
        return _managementClass;
    }

    public void SetManagementClass(ManagementClass value)
    {
        _managementClass = value;
    }

    public string GetTargetName()
    {
        return _targetName;
    }

    public void SetTargetName(string value)
    {
        _targetName = value;
    }

    public string GetTargetUser()
    {
        return _targetUser;
    }

    public void SetTargetUser(string value)
    {
        _targetUser = value;
    }

    public string GetTargetPath()
    {
        return _targetPath;
    }

    public void SetTargetPath(string value)
    {
        _targetPath = value;
    }
}
