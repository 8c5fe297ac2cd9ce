// One class under several names: callers in other parts name these by their other names.
global using Dispatcher2 = ServiceRegistry;
global using DocumentPanel = TextEventArgs;
global using DialogResult = System.Windows.Forms.DialogResult;
