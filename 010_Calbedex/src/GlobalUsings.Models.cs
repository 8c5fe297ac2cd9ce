// Part 010: one class under several names (callers name these by their other names).
global using ElementDefinition = ProjectNode;
