/*
 * Profile model built on ModelBase that holds a list of user groups; the list stays null until
 * assigned.
 */
using System.Collections.Generic;

internal sealed class UserProfile : ModelBase
{
    private List<IdentifiedName> userGroups;

    public List<IdentifiedName> UserGroups
    {
        get
        {
            return userGroups;
        }
        set
        {
            userGroups = value;
        }
    }
}
