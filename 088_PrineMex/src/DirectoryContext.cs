/*
 * Carries the connection, credential and directory objects that one directory scan needs, so they
 * travel as a single object instead of many parameters. Every value is a plain field behind a get
 * and set pair with no checks. Getters return null or false until the matching setter runs,
 * setters accept null, and nothing ties the values together or orders the calls. The class neither
 * copies nor disposes what it holds, so reference values such as the directory entry and the
 * credential dictionary are shared with whoever set them.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Logging;
using PrineMex.Utilities.Credentials;
using PrineMex.AD;

/// <summary>
/// Groups the parameters shared during a directory scan to keep the code more readable
/// </summary>
internal sealed class DirectoryContext
{
    private ILdapConnectionCreator _ldapConnectionCreator;
    private ITsysASServersCachedRow _tsysAsServerRow;
    private LogSection _logSection;
    private KeyRing _keyRing;
    private DirectoryEntry _directoryEntry;
    private string _ldapPath;
    private string _bindUserName;
    private string _bindPassword;
    private Dictionary<string, ICredential> _credentialsByName;
    private ADObject _activeDirectoryObject;
    /// <summary>
    /// Starts false and changes only through SetIsInitialized; filling the other values doesn't set
    /// it.
    /// </summary>
    private bool _isInitialized;

    public ILdapConnectionCreator GetLdapConnectionCreator()
    {
        return _ldapConnectionCreator;
    }

    public void SetLdapConnectionCreator(ILdapConnectionCreator ldapConnectionCreator)
    {
        _ldapConnectionCreator = ldapConnectionCreator;
    }

    public ITsysASServersCachedRow GetTsysAsServerRow()
    {
        return _tsysAsServerRow;
    }

    public void SetTsysAsServerRow(ITsysASServersCachedRow tsysAsServerRow)
    {
        _tsysAsServerRow = tsysAsServerRow;
    }

    public LogSection GetLogSection()
    {
        return _logSection;
    }

    public void SetLogSection(LogSection logSection)
    {
        _logSection = logSection;
    }

    public KeyRing GetKeyRing()
    {
        return _keyRing;
    }

    public void SetKeyRing(KeyRing keyRing)
    {
        _keyRing = keyRing;
    }

    public DirectoryEntry GetDirectoryEntry()
    {
        return _directoryEntry;
    }

    public void SetDirectoryEntry(DirectoryEntry directoryEntry)
    {
        _directoryEntry = directoryEntry;
    }

    public string GetLdapPath()
    {
        return _ldapPath;
    }

    public void SetLdapPath(string ldapPath)
    {
        _ldapPath = ldapPath;
    }

    public string GetBindUserName()
    {
        return _bindUserName;
    }

    public void SetBindUserName(string bindUserName)
    {
        _bindUserName = bindUserName;
    }

    public string GetBindPassword()
    {
        return _bindPassword;
    }

    public void SetBindPassword(string bindPassword)
    {
        _bindPassword = bindPassword;
    }

    /// <summary>
    /// Returns the stored dictionary itself, so entries added or removed through it change what
    /// this context holds.
    /// </summary>
    public Dictionary<string, ICredential> GetCredentialsByName()
    {
        return _credentialsByName;
    }

    public void SetCredentialsByName(Dictionary<string, ICredential> credentialsByName)
    {
        _credentialsByName = credentialsByName;
    }

    public ADObject GetActiveDirectoryObject()
    {
        return _activeDirectoryObject;
    }

    public void SetActiveDirectoryObject(ADObject activeDirectoryObject)
    {
        _activeDirectoryObject = activeDirectoryObject;
    }

    public bool GetIsInitialized()
    {
        return _isInitialized;
    }

    public void SetIsInitialized(bool isInitialized)
    {
        _isInitialized = isInitialized;
    }
}
