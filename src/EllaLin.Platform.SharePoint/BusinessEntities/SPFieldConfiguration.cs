/*
 * Holds the settings of one field as plain properties that can be read and written, with no
 * checks. Strings start as null and flags start as false. SPColumnConfiguration derives from this
 * class and adds Order.
 */
using System;
using EllaLin.Platform.Core.BusinessEntities;

namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPFieldConfiguration : BusinessEntityBase
    {
        private string _DisplayName;
        string _Name;
        bool _PrimaryKey;
        bool _ReadOnly;
        string _Type;
     
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool PrimaryKey
        {
            get { return _PrimaryKey; }
            set { _PrimaryKey = value; }
        }

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
    }
}
