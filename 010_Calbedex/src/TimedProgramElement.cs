/*
 * Extends ProgramElement with an optional framerate kept in milliseconds, a node-name check that
 * throws one of three exceptions for three resolved namespace values, and element building passed
 * through apm.lue.
 */
using System;
using System.Xml.Linq;

internal sealed class TimedProgramElement : ProgramElement
{
    public TimedProgramElement(string name, CadProgramEnum programName, string filePath, TimeSpan? framerate = null) :
        base(name, programName, filePath)
    {
        // A null, zero or negative span leaves gui unchanged; a span of 1.5 seconds sets it to
        // 1500.
        if (framerate.HasValue && framerate.Value.TotalMinutes > 0)
            gui = (int)framerate.Value.TotalMilliseconds;
    }

    public override bool ValidateNodeName(string xmlns, string xmlnsCheck, XElement xCadContext, string name,
        string programName, string filePath)
    {
        if (xmlns == StringResolver.ResolveString(194131424))
            throw new UnknownElementException(xmlnsCheck, xCadContext, name);
        if (xmlns == StringResolver.ResolveString(194131332))
            throw new DuplicateElementException(xmlnsCheck, xCadContext, name);
        if (xmlns == StringResolver.ResolveString(194131383))
            throw new ClashException(xmlnsCheck, xCadContext, name);

        // Any other xmlns value gets false.
        return false;
    }

    protected override XElement BuildElement(ImportErrors.SerializationContext processor)
    {
        return apm.lue(() => base.BuildElement(processor), 2);
    }
}
