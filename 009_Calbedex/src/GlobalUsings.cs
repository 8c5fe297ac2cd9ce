// One class under several names: callers in 009 name these by their other names.
global using Diagnostics2 = Logger;
