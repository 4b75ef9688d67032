// The tests reach the service's internal classes (ServiceStart, ConfigInitializer, ScanErrorRecorder).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
