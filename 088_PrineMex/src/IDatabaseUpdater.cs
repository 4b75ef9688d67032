/*
 * Applies database changes through the single connection the caller passes in.
 */
using System.Data;

internal interface IDatabaseUpdater
{
    void ApplyDatabaseChanges(IDbConnection connection);
}
