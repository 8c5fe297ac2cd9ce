// Vector32 (005, 009, 010 callers) is the three-component double vector written as Vector33: one
// type under both names. Members the 005 callers name are in Vector33.MinMaxParse.cs.
global using Vector32 = Vector33;
