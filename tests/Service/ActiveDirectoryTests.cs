/*
 * Runs two directory paths against the database that ServiceDatabase.Start sets up. The first is a
 * user-path import whose domain lookup fails; the second saves one user entry whose attributes are
 * placed in the entry by reflection. Each test builds its own service provider and starts the
 * database before resolving services or opening connections. The second test fills a
 * DirectoryEntry's property cache through non-public constructors and a private field, so ADObject
 * reads the attributes from the entry without a directory server being asked.
 */
using System;
using System.Collections;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.AD;
using PrineMex.DL.Infrastructure;
using PrineMex.Interfaces;
using Xunit;

namespace Tests.Service
{
    public class ActiveDirectoryTests
    {
        /// <summary>
        /// No domain controller answers here (stubs/ActiveDirectory): the import of a user path
        /// tells why on the schedule's error, saves no directory object and leaves the connection
        /// closed.
        /// </summary>
        [Fact]
        public void AUserPathImportWithoutDomainControllerReportsWhyAndSavesNothing()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                // Start runs before any DB.Instance use, so the tables queried below are in place.
                ServiceDatabase.Start(provider);
                IActiveDirectory activeDirectory = provider.GetRequiredService<IActiveDirectory>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    // The connection goes in unopened, and the assertion below finds it closed
                    // again after the failed import.
                    activeDirectory.EnqueueScheduleUserAdsiPath("OU=Staff,DC=corp,DC=local", "corp", connection, out string error);

                    // The DNS name in the message joins the path's DC parts: DC=corp,DC=local
                    // gives corp.local.
                    Assert.Equal("Could not retrieve NetBIOS domain from DNS corp.local", error);
                    Assert.Equal(ConnectionState.Closed, connection.State);
                    Assert.Equal(0, Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT COUNT(*) FROM tblADObjects")));
                }
            }
        }

        /// <summary>
        /// A directory user that the scan reads is stored with the address, organization and account
        /// columns that the web console's user tabs show (the entry as the LDAP client hands it, as no
        /// directory server answers here).
        /// </summary>
        [Fact]
        public void AScannedUserIsStoredWithItsAddressOrganizationAndAccountColumns()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
                var entry = new DirectoryEntry("LDAP://127.0.0.1/CN=John Doe,OU=Staff,DC=corp,DC=example");
                // PropertyCollection's non-public constructor takes the entry, and its IDictionary
                // side lets the test add values directly.
                var properties = (IDictionary)Activator.CreateInstance(typeof(System.DirectoryServices.PropertyCollection), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { entry }, null);
                // userAccountControl 0x10200 is 0x10000, password never expires, plus 0x200, a
                // normal account; with 0x20, password not required, clear, both flag columns read
                // true, and a lockoutTime of 0 is stored as no lockout.
                foreach (var attribute in new (string Name, object[] Values)[]
                {
                    ("objectClass", new object[] { "top", "person", "user" }), ("sAMAccountName", new object[] { "jdoe" }), ("distinguishedName", new object[] { "CN=John Doe,OU=Staff,DC=corp,DC=example" }),
                    ("st", new object[] { "Utah" }), ("postOfficeBox", new object[] { "PO 12", "PO 13" }), ("division", new object[] { "Retail" }), ("employeeID", new object[] { "E-042" }),
                    ("userAccountControl", new object[] { 0x10200 }), ("accountExpires", new object[] { new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToFileTimeUtc() }), ("lockoutTime", new object[] { 0L })
                })
                {
                    // Each attribute gets its own value collection bound to the same entry.
                    var values = (PropertyValueCollection)Activator.CreateInstance(typeof(PropertyValueCollection), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { entry }, null);
                    Array.ForEach(attribute.Values, value => values.Add(value));
                    // Names are added lower-cased, the form under which they are looked up.
                    properties.Add(attribute.Name.ToLowerInvariant(), values);
                }
                // With the private field filled, the entry's properties are this collection rather
                // than ones fetched from the server.
                typeof(DirectoryEntry).GetField("_Properties", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entry, properties);

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    bool missingAttributes = false;
                    // CORP is passed as the domain for the entry, and missingAttributes is filled
                    // by reference.
                    ADObject.CreateAdObject(entry, "CORP", null).WriteToDb(connection, DateTime.Now, ref missingAttributes);

                    DataRow user = DB.Instance.ExecuteDataset(connection, "SELECT State, PostOfficeBox, Division, EmployeeID, AccountExpires, LockoutTime, PasswordNeverExpires, PasswordRequired FROM tblADusers WHERE Username = 'jdoe'").Rows[0];
                    // The two values of postOfficeBox come back joined by CRLF; the Select turns
                    // long flag columns into booleans and keeps only the date of DateTime columns.
                    Assert.Equal(new object[] { "Utah", "PO 12\r\nPO 13", "Retail", "E-042", new DateTime(2030, 1, 1), DBNull.Value, true, true },
                        user.ItemArray.Select(value => value is long flag ? flag != 0 : value is DateTime date ? date.Date : value));
                }
            }
        }
    }
}
