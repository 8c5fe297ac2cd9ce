/*
 * Two kinds, Class at 0 and Enum at 1, so a default TypeKind value is Class.
 */
using System;

internal enum TypeKind
{
    Class = 0,
    Enum = 1,
}
