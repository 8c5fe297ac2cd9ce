/*
 * Describes one property entry through plain get/set properties with no logic: its definition ID,
 * its PropertyType, its name, a string value, a nullable date value and a list of dropdown values.
 * Nothing here ties the value fields to PropertyType. The object can therefore hold a string, a
 * date and dropdown entries at once, whichever type is set.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADProperty
    {
        #region Private Fields
        private int mPropertyDefinitionMasterID;
        /// <summary>
        /// An unset PropertyType holds the enum's zero value.
        /// </summary>
        private PropertyTypeEnum mPropertyType;
        private string mDummyString;
        private DateTime? mDummyDateTime;
        /// <summary>
        /// DropdownValues is null until assigned, and the getter returns the stored list, not a
        /// copy.
        /// </summary>
        private List<string> mDropdownValues;
        private string mPropertyName;


        #endregion

        #region Public Properties
        public int PropertyDefinitionMasterID
        {
            get
            {
                return mPropertyDefinitionMasterID;
            }
            set
            {
                mPropertyDefinitionMasterID = value;
            }
        }


        public PropertyTypeEnum PropertyType
        {
            get
            {
                return mPropertyType;
            }
            set
            {
                mPropertyType = value;
            }
        }

        public string DummyString
        {
            get
            {
                return mDummyString;
            }
            set
            {
                mDummyString = value;
            }
        }

        public DateTime? DummyDateTime
        {
            get
            {
                return mDummyDateTime;
            }
            set
            {
                mDummyDateTime = value;
            }
        }

        public List<string> DropdownValues
        {
            get
            {
                return mDropdownValues;
            }
            set
            {
                mDropdownValues = value;
            }
        }

        public string PropertyName
        {
            get
            {
                return mPropertyName;
            }
            set
            {
                mPropertyName = value;
            }
        }


        #endregion
    }


    
}
