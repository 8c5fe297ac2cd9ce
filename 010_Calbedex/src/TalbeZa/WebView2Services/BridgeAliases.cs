// The command-set bases of the parts are one class (an abstract CommandsNamespace); they join
// CommandRegistryBase (010) here.
global using CommandsBase = CommandRegistryBase;
global using ServiceCommands = CommandRegistryBase;
global using CommandModule = CommandRegistryBase;
global using CommandBase = CommandRegistryBase;
global using CommandProviderBase = CommandRegistryBase;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Calbedex.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("NavisworksHost")]
