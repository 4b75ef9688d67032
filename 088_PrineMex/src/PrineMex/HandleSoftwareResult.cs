/*
 * Immutable record carrying three counts: rows added, updated and deleted.
 */
namespace PrineMex;

public record HandleSoftwareResult(int Added, int Updated, int Deleted);
