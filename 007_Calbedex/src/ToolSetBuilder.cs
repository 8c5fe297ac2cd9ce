/*
 * Builds a tool set from BoxProperty entries: five base entries, three more when includeExtended
 * is true, and one final entry that is always added last.
 */
using System.Collections.Generic;

public class ToolSetBuilder : ToolBase
{
    public ToolSetBuilder(bool includeExtended)
    {
        this.jfi(new List<BoxProperty>
        {
            new ajv(),
            new qb(),
            new wx(),
            new aod(),
            new wa()
        });
        if (includeExtended)
        {
            this.jfh().Add(new sr());
            this.jfh().Add(new em());
            this.jfh().Add(new jd());
        }
        this.jfh().Add(new bed());
    }
}
