// Lets the tests (tests/Registration) reach the tool's internal runtime classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
