// The tests and the stand-in host reach the plugin's internal classes as the host's loader would.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Calbedex.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("NavisworksHost")]
