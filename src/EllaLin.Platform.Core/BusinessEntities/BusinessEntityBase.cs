/*
 * Gives derived entities an active flag, a Guid identifier and a string key, plus a ToString that
 * lists the object's public instance properties by reflection, so properties added by subclasses
 * appear without overriding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EllaLin.Platform.Core.BusinessEntities
{
    /// <summary>
    /// Base class of Buisness Entity, all Buisness Entity classes must be inherited of this class.
    /// </summary>
    public class BusinessEntityBase
    {
        private bool _active;

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        private Guid _id;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public override string ToString()
        {
            string typeName = this.GetType().ToString();
            // GetType returns the runtime type, so a subclass's own public properties are listed
            // along with these three.
            PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            List<string> values = new List<string>(properties.Length);

            foreach (PropertyInfo property in properties)
            {
                string name = property.Name;
                object value = property.GetValue(this, null);
                // A null value prints as the word Null, so an unset Key gives "Key : Null ".
                value = value != null ? value : "Null";
                values.Add(string.Format("{0} : {1} ", name, value));
            }
            string propertiesAsString = string.Join(" , ", values.ToArray());
            // Doubled braces are literal, giving for example "[ Ns.Type { Active : False  , ... }
            // ]", where each entry keeps its trailing space before the separator.
            return string.Format("[ {0} {{ {1} }} ]", typeName, propertiesAsString);
        }

    }
}
