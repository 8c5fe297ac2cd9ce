// Joins for the tessellator family (round 4): the combine callback's point is the tessellator's position.
global using ScriptEngine = TessellationData;
