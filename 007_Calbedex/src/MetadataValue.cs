using System;
using System.Collections.Generic;

/// <summary>
/// Holds at most one of a string, a date or a list value. Setting a second kind while another is
/// set throws.
/// </summary>
internal sealed class MetadataValue
{
    #region Fields

    private string m_stringValue;
    private DateTime? m_dateValue;
    private ValueList m_listValue;
    private long m_metadataId;

    #endregion

    #region Public Properties

    public long MetadataId
    {
        get
        {
            return m_metadataId;
        }
        set
        {
            m_metadataId = value;
        }
    }

    public string StringValue
    {
        get
        {
            return m_stringValue;
        }
        set
        {
            // Assigning null is always allowed, so clear the current kind before setting another.
            if (m_dateValue == null && m_listValue == null || value == null)
            {
                m_stringValue = value;
            }
            else
            {
                throw new ArgumentException(Resources.CustomPropertiesArgumentExceptionMessage);
            }
        }
    }

    public DateTime? DateValue
    {
        get
        {
            return m_dateValue;
        }
        set
        {
            if (m_stringValue == null && m_listValue == null || value == null)
            {
                m_dateValue = value;
            }
            else
            {
                throw new ArgumentException(Resources.CustomPropertiesArgumentExceptionMessage);
            }
        }
    }

    public ValueList ListValue
    {
        get
        {
            return m_listValue;
        }
        set
        {
            if (m_dateValue == null && m_stringValue == null || value == null)
            {
                m_listValue = value;
            }
            else
            {
                throw new ArgumentException(Resources.CustomPropertiesArgumentExceptionMessage);
            }
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Precedence is string, then date, then list. With none set, the result is an empty string.
    /// </summary>
    public string GetDisplayValue()
    {
        if (m_stringValue != null)
        {
            return StringValue;
        }
        else if (m_dateValue != null)
        {
            // A date shows as its raw tick count, e.g. 0001-01-01 00:00:00.0000001 gives "1".
            return DateValue.Value.Ticks.ToString();
        }
        else if (m_listValue != null)
        {
            return ListValue.Value.ToString();
        }
        else
        {
            return string.Empty;
        }
    }

    #endregion
}
