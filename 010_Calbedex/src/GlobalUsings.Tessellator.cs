// Joins for the tessellator family: the combine callback's point is the tessellator's position.
global using ScriptEngine = TessellationData;
