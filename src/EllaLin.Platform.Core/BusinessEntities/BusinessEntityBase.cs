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
            string Type = this.GetType().ToString();
            PropertyInfo[] Properties = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            int length = Properties.Length;
            List<string> values = new List<string>(length);

            foreach (PropertyInfo Property in Properties)
            {
                string name = Property.Name;
                object value = Property.GetValue(this, null);
                value = value != null ? value : "Null";
                values.Add(string.Format("{0} : {1} ", new object[] { name, value }));
            }
            string propertiesAsString = string.Join(" , ", values.ToArray());
            string formattedString = string.Format("[ {0} {{ {1} }} ]", new object[] { Type, propertiesAsString });
            return formattedString;
        }

    }
}
